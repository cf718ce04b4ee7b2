using UnityEngine;

public class DeskSpawn : MonoBehaviour {


	public bool m_Used;

	// Use this for initialization
	void Start () {

		DeskManager.INSTANCE.m_SpawnsPoints.Add (this);
	}
}
