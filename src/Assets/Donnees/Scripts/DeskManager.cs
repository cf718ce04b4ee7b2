/*
 * Singleton that places desks at random free spawn points, one fewer than the players still alive,
 * and removes them again. DeskSpawn components add themselves to m_SpawnsPoints in Start. m_Used
 * marks taken points, and m_SpawnsUsed remembers them so DeleteDesks frees exactly those.
 */
using UnityEngine;
using System.Collections.Generic;
public class DeskManager : MonoBehaviour {
	public List<DeskSpawn> m_SpawnsPoints = new List<DeskSpawn>();
	public GameObject m_DeskPrefab;
	public static DeskManager INSTANCE;

	List<GameObject> m_DesksList = new List<GameObject>();
	List<Transform> m_SpawnsUsed = new List<Transform> ();


	void Awake()
	{
		INSTANCE = this;
	}

	public void GenerateDesks()
	{
		// Example: 4 alive players give 3 desks.
		for (int i = 0; i < PlayerManager.INSTANCE.GetAliveCount() - 1; i++) {
			GameObject desk = GameObject.Instantiate (m_DeskPrefab);
			m_DesksList.Add (desk);
			DeskSpawn spawn = m_SpawnsPoints [Random.RandomRange (0, m_SpawnsPoints.Count)];

			while (spawn.m_Used) {
				spawn = m_SpawnsPoints [Random.RandomRange (0, m_SpawnsPoints.Count)];
			}

			desk.transform.position = spawn.transform.position;
			spawn.m_Used = true;
			m_SpawnsUsed.Add (spawn.transform);
		}
	}

	public void DeleteDesks()
	{
		foreach(GameObject desk in m_DesksList)
		{
			// Each destroyed desk runs Desk.OnDestroy, which leaves its despawn sprite behind.
			GameObject.Destroy(desk);
		}

		m_DesksList.Clear ();

		foreach(Transform spawn in m_SpawnsUsed)
		{
			spawn.GetComponent<DeskSpawn>().m_Used = false;
		}

		m_SpawnsUsed.Clear ();
	}
}
