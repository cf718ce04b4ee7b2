/*
 * Tracks which players stand inside this desk's 2D trigger and, each frame, marks a player as
 * confirmed on the desk only when exactly one living player is inside. Entering resets that
 * player's m_DeskConfirmedTime, every frame inside adds to it, and leaving clears the
 * confirmation. When the desk is destroyed it leaves an m_DespawnSprite copy at m_SpawnTransform.
 */
using UnityEngine;
using System.Collections.Generic;

public class Desk : MonoBehaviour {

	Player m_PlayerConfirmed;
	List <Player> m_PlayerColliding = new List<Player>();

	public Transform m_SpawnTransform;
	public GameObject m_DespawnSprite;


	void OnDestroy()
	{
		GameObject.Instantiate (m_DespawnSprite).transform.position = m_SpawnTransform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Shortcut for a lone living occupant; the else branch reaches the same outcome in every
		// case. For example, two living players inside leaves both unconfirmed, and one living
		// plus one dead confirms the living one.
		if (m_PlayerColliding.Count == 1 && m_PlayerColliding [0].GetComponent<PlayerLife>().mIsAlive) 
		{
			m_PlayerColliding[0].m_DeskConfirmed = true;
			m_PlayerColliding[0].m_DeskConfirmedTime+=Time.deltaTime;
		}
		else 
		{
			int aliveCount = 0;
			Player playerConfirmed = null;

			foreach (Player player in m_PlayerColliding)
			{
				if(player.GetComponent<PlayerLife>().mIsAlive)
				{
					aliveCount++;
					playerConfirmed = player;
				}
				player.m_DeskConfirmedTime+=Time.deltaTime;
				player.m_DeskConfirmed = false;
			}

			if (aliveCount == 1)
			{
				playerConfirmed.m_DeskConfirmed = true;
			}

		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		Debug.Log(col.gameObject.name + " entered desk");
		if (col.GetComponent<Player>() != null && !m_PlayerColliding.Contains(col.GetComponent<Player>()))
		{

			m_PlayerColliding.Add(col.GetComponent<Player>());

			col.GetComponent<Player>().m_DeskConfirmedTime = 0;


	}
	}

	void OnTriggerExit2D (Collider2D col)
	{
		if (col.GetComponent<Player>() != null && m_PlayerColliding.Contains(col.GetComponent<Player>()))
		{
			m_PlayerColliding.Remove(col.GetComponent<Player>());
			col.GetComponent<Player>().m_DeskConfirmed = false;


		}
	}


	void OnTriggerStay (Collider col)
	{
		if (col.GetComponent<PlayerLife>() && !col.GetComponent<PlayerLife>().mIsAlive)
		{
			m_PlayerColliding.Remove(col.GetComponent<Player>());
		}
	}
}
