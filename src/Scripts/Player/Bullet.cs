/*
 * A projectile keeps its shooter's ID from init and, on any trigger contact, damages a living
 * player other than the shooter and then destroys itself. It passes through dead players and its
 * own shooter.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Bullet : MonoBehaviour
{
	public float mVelocity;
	private int mOwnerId;

	// Méthodes

	private void Start()
	{
	}


	private void Update()
	{
	
	}

	public void init(Vector3 direction, int ownerId)
	{
		transform.up = direction;
		mOwnerId = ownerId;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		Player p = other.GetComponent<Player>();
		if (p != null)
		{
			if(!p.GetComponent<PlayerLife>().mIsAlive)
				return;
			if (p.GetID() == mOwnerId)
				return;
			p.m_PlayerLife.DoDamage(mOwnerId);
		}
		Destroy(gameObject);
	}
}
