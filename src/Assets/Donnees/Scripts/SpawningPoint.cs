using UnityEngine;

public class SpawningPoint : MonoBehaviour {

    public bool m_Left;
	// Use this for initialization
	void Start () {
		SpawningManager.getInstance ().registerSpawnPoint (this);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
