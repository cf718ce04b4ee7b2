/*
 * While an override is active, each physics step sets x and y velocity to the given speed along
 * the normalized direction; Update ends the override once its duration has passed. A new call
 * replaces any running override.
 */
using UnityEngine;

public class PlayerVelocityOverrider : MonoBehaviour
{
	private Rigidbody2D mBody;
	private Vector3 mCurrentDir;
	private float mVelocityOverrideValue;
	private bool mOverrideMotion;
	private float mOverrideStartTime;
	private float mOverrideDuration;

	
	// Méthodes

	private void Start()
	{
		mBody = GetComponent<Rigidbody2D>();
	}

	private void Update()
	{
		if(mOverrideMotion)
		{
			if(mOverrideStartTime + mOverrideDuration <= Time.time)
			{
				mOverrideMotion = false;
			}
		}
	}
	
	public bool isActive()
	{
		return mOverrideMotion;
	}
	
	public void FixedUpdate()
	{
		if(mOverrideMotion)
		{
			Vector3 overrideVelocity = mBody.velocity;
			// A zero speed or a zero direction gives zero velocity, which is how Die holds the
			// body still.
			overrideVelocity.x = mVelocityOverrideValue * mCurrentDir.normalized.x;
			overrideVelocity.y = mVelocityOverrideValue * mCurrentDir.normalized.y;
			mBody.velocity = overrideVelocity;
		}
	}
	
	public void overrideVelocity(float velocity, float duration, Vector3 dir)
	{
		mOverrideStartTime = Time.time;
		mOverrideDuration = duration;
		mOverrideMotion = true;
		mVelocityOverrideValue = velocity;
		mCurrentDir = dir;
	}
}
