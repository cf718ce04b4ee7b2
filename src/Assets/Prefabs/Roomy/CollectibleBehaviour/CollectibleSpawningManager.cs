/*
 * Spawn points add themselves to a list, and the manager fills them with collectibles. On Start,
 * and on each later spawnCollectibles call, it puts one random prefab from mCollectiblesPool at
 * every point that does not hold one yet. A point counts as occupied while its mCurrentCollectible
 * reference is non-null.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectibleSpawningManager : MonoBehaviour
{
    public List<CollectibleSpawnPoint> mPoints;

    public static CollectibleSpawningManager INSTANCE;

    public Collectible[] mCollectiblesPool;

    // Use this for initialization
    void Awake()
    {
        // Points register in their own Awake through INSTANCE, so this Awake must run before
        // theirs. Replacing mPoints would drop any earlier registrations.
        INSTANCE = this;
        mPoints = new List<CollectibleSpawnPoint>();
    }

    void Start()
    {
        spawnCollectibles();
    }

    void Update()
    {

    }

    public static CollectibleSpawningManager getInstance()
    {
        return INSTANCE;
    }

    public void instanciateCollectible(CollectibleSpawnPoint point)
    {
        if (point.mCurrentCollectible != null)
        {
            // collectible already spawned at this point
            return;
        }

        // Integer Random.Range excludes the upper bound, so the index lies in 0..Length-1. The
        // pool needs at least one prefab.
        int randomIndex = Random.Range(0, mCollectiblesPool.Length);

        Collectible collectibleSpawned = (Collectible)GameObject.Instantiate(mCollectiblesPool[randomIndex]);

        collectibleSpawned.transform.position = point.transform.position;
        point.mCurrentCollectible = collectibleSpawned;
    }

    public void spawnCollectibles()
    {
        foreach (CollectibleSpawnPoint point in mPoints)
        {
            instanciateCollectible(point);
        }
    }

    public void registerSpawnPoint(CollectibleSpawnPoint point)
    {
        mPoints.Add(point);
    }

}
