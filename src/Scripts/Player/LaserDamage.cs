/*
 * A trigger zone damages living players other than its owner, both on first contact and on every
 * step while the contact lasts. Unlike Bullet, it is never destroyed.
 */
using UnityEngine;

public class LaserDamage : MonoBehaviour
{
	// Champs

	private int mOwnerId;

	// Méthodes

	public void setOwnerId(int playerId)
	{
		// Weapons set this on each shot, so the shooter is exempt from their own beam.
		mOwnerId = playerId;
	}

	private void Start()
	{
	}

	private void Update()
	{
		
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
	}
	
	private void OnTriggerStay2D(Collider2D other)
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
	}
}
