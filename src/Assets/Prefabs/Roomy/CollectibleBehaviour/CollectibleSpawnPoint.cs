/*
 * Marks a place where a collectible can appear and adds itself to the spawning manager's list when
 * it wakes.
 */
using UnityEngine;

public class CollectibleSpawnPoint : MonoBehaviour {

    public Collectible mCurrentCollectible;

    // Use this for initialization
    void Awake() {
        CollectibleSpawningManager.getInstance().registerSpawnPoint(this);
    }
	
	void Start ()
    {
	
	}

    void Update()
    {

    }
}
