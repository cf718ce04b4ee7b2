/*
 * Eases this object toward the followed transform's x and y on each physics step, keeping its own
 * z unchanged.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour {


	public Transform mTransformToFollow=null;
	public float mLerpSpeed = 0.15f;

		// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate()
	{
		if (mTransformToFollow != null) {
			// Scaled so that 0.15 moves 15% of the gap per 60 Hz frame; at a 0.02 s fixed step the
			// factor is 0.18.
			float calculatedLerpSpeed = mLerpSpeed * 60 * Time.deltaTime;
			Vector3 targetPosition = new Vector3 (mTransformToFollow.position.x, mTransformToFollow.position.y, transform.position.z);
			transform.position = Vector3.Lerp (transform.position, targetPosition, calculatedLerpSpeed);
		}
	}

	public void setTarget(Transform target){
		mTransformToFollow = target;
	}
}
