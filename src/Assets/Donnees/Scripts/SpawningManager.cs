/*
 * Singleton that collects spawn points and hands them out either in rotation or at random. Points
 * register themselves from their own Start. On its first Update it spawns every playing player
 * once, at consecutive points.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawningManager : MonoBehaviour {

	static public SpawningManager INSTANCE;
	
	public List<SpawningPoint> mPoints;
	bool m_Init;
    int m_CurID;
	void Awake () {
		INSTANCE = this;
		mPoints = new List<SpawningPoint> ();


	}
	
	// Use this for initialization
	void Start () {



	
	}
	
	// Update is called once per frame
	void Update () {

        // Done in Update rather than Start so that the points, which register in their Start, are
        // all listed first.
        if (!m_Init)
        {
            foreach (Player player in PlayerManager.INSTANCE.GetPlayersPlaying())
            {
                player.m_PlayerLife.Spawn(GetSpawnOnLoad());
            }

            m_Init = true;
        }
	}

	public void registerSpawnPoint(SpawningPoint point)
	{
		mPoints.Add (point);
	}

	static public SpawningManager getInstance()
	{
		return INSTANCE;
	}


    /// <summary>
    /// Round-robin: with 3 points, successive calls return indexes 0, 1, 2, 0. At least one point
    /// must be registered.
    /// </summary>
    public SpawningPoint GetSpawnOnLoad()
    {
        SpawningPoint point = mPoints[m_CurID];
        m_CurID++;

        if (m_CurID >= mPoints.Count)
        {
            m_CurID = 0;
        }

        return point;
    }

    public SpawningPoint getRandomSpawnPoint()
	{
		if (mPoints.Count == 0) {
			return null;		
		}
		int rand = UnityEngine.Random.Range (0, mPoints.Count);
		return mPoints [rand];
	}
}
