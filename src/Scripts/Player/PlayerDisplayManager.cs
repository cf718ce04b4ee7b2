/*
 * Chooses which player sprite is shown and spawns effect prefabs. Each frame while the player is
 * alive, Update picks WORKING, RELOADING, MOVING or IDLE from the Player's desk, weapon and motion
 * state. It toggles sprite objects only when that state changes, but mirrors the visible sprite
 * every frame. Die, DieFromBoss, Dash and Spawn hide the main sprite container for a given time
 * through a coroutine, and place an effect whose DestroyAfterTime, if present, gets the same time.
 */
using UnityEngine;
using System.Collections;

public class PlayerDisplayManager : MonoBehaviour 
{
	// Champs

	public GameObject m_MainSpriteContainer;
	public GameObject m_SpriteIdle;
	public GameObject m_SpriteRuning;
	public GameObject m_SpriteReload;
	public GameObject m_InstantiateDash;
	public GameObject m_InstantiateSpawn;
	public GameObject m_InstantiateOnBossDeath;
	public GameObject m_InstantiateOnNormalDeath;
	public GameObject m_SpriteWorking;
	private State m_State = State.IDLE;

	public enum State
	{
		MOVING,
		IDLE,
		DYING,
		RELOADING,
		SPAWNING,
		DASHING,
		WORKING
	}

	// Méthodes

	private void Update()
	{
		if(GetComponent<PlayerLife>().mIsAlive)
		{
			if(GetComponent<Player>().GetDeskConfirmed())
			{
				// The working state shows the reload sprite object.
				if(m_State != State.WORKING)
				{
					m_State = State.WORKING;
					m_SpriteIdle.SetActive(false);
					m_SpriteRuning.SetActive(false);
					m_SpriteReload.SetActive(true);
				}
			}
			else
			{
				if(GetComponent<Player>().mWeaponMan.mCurrentWeapon.mIsReloading)
				{
					if(m_State != State.RELOADING)
					{
						m_State = State.RELOADING;
						m_SpriteIdle.SetActive(false);
						m_SpriteRuning.SetActive(false);
						m_SpriteReload.SetActive(true);
						m_SpriteWorking.SetActive(false);
					}
				}
				else
				{
					// GetMovingAmplitude is the absolute value of the summed velocity components;
					// anything above 0.2 counts as moving.
					if(GetComponent<Player>().mMotion.GetMovingAmplitude() > 0.2f)
					{
						if(m_State != State.MOVING)
						{
							m_State = State.MOVING;
							m_SpriteIdle.SetActive(false);
							m_SpriteRuning.SetActive(true);
							m_SpriteReload.SetActive(false);
							m_SpriteWorking.SetActive(false);
						}
						
						if(!GetComponent<Player>().mMotion.GetLookingLeft())
						{
							// The sprite is mirrored with an x scale of -1 when the player is not
							// looking left, and uses scale 1 when looking left.
							m_SpriteRuning.transform.localScale = new Vector3(-1,1,1);
						}
						else
						{
							m_SpriteRuning.transform.localScale = new Vector3(1,1,1);
						}
					}
					else
					{
						if(m_State != State.IDLE)
						{
							m_State = State.IDLE;
							m_SpriteIdle.SetActive(true);
							m_SpriteRuning.SetActive(false);
							m_SpriteReload.SetActive(false);
							m_SpriteWorking.SetActive(false);
						}
						
						if(!GetComponent<Player>().mMotion.GetLookingLeft())
						{
							m_SpriteIdle.transform.localScale = new Vector3(-1,1,1);
						}
						else
						{
							m_SpriteIdle.transform.localScale = new Vector3(1,1,1);
						}
					}
				}
			}
		}
	}

	public void Die(float RespawnTime)
	{
		HideMainSpriteForTime(RespawnTime, false);
		GameObject deathEffect = Instantiate(m_InstantiateOnNormalDeath) as GameObject;
		deathEffect.transform.position = m_MainSpriteContainer.transform.position;
		if (deathEffect.GetComponent<DestroyAfterTime>())
		{
			deathEffect.GetComponent<DestroyAfterTime>().SetTimeMax(RespawnTime);
		}	
	}
	public void DieFromBoss(float RespawnTime)
	{
		HideMainSpriteForTime(RespawnTime, false);
		GameObject deathEffect = Instantiate(m_InstantiateOnBossDeath) as GameObject;
		deathEffect.transform.position = m_MainSpriteContainer.transform.position;
		if (deathEffect.GetComponent<DestroyAfterTime>())
		{
			deathEffect.GetComponent<DestroyAfterTime>().SetTimeMax(RespawnTime);
		}
	}

	public void Dash(float timeDuration)
	{
		// No Update branch ever sets DASHING, so the next Update sees a changed state and
		// reapplies its sprite activation.
		m_State = State.DASHING;
		
		HideMainSpriteForTime(timeDuration);
		GameObject dashEffect = Instantiate(m_InstantiateDash) as GameObject;
		dashEffect.transform.SetParent(transform);
        dashEffect.transform.position = m_MainSpriteContainer.transform.position;
        if (GetComponent<Player>().mDash.mCurrentDashDir.x > 0.0f)
        {
            dashEffect.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            dashEffect.transform.localScale = new Vector3(1, 1, 1);
        }
        
        if (dashEffect.GetComponent<DestroyAfterTime>())
        {
            dashEffect.GetComponent<DestroyAfterTime>().SetTimeMax(timeDuration);
        }	

		
	}
	public void Spawn(float timeDuration, bool Left = true)
	{
		// Spawn uses the same DASHING marker, so the sprite state is refreshed once the player is
		// alive.
		m_State = State.DASHING;
		
		HideMainSpriteForTime(timeDuration);
		GameObject dashEffect = Instantiate(m_InstantiateSpawn) as GameObject;
		dashEffect.transform.SetParent(transform);
        // Zero local position after parenting puts the effect at the player's origin rather than
        // at the sprite container.
        dashEffect.transform.localPosition = Vector3.zero;
        if (Left)
        {
            dashEffect.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            dashEffect.transform.localScale = new Vector3(1, 1, 1);
        }
        
        if (dashEffect.GetComponent<DestroyAfterTime>())
        {
            dashEffect.GetComponent<DestroyAfterTime>().SetTimeMax(timeDuration);
        }
	}

	public void HideMainSpriteForTime(float time,bool reapear = true)
	{
		StartCoroutine(CR_HideMainSpriteForTime(time,reapear));
	}

	IEnumerator CR_HideMainSpriteForTime(float time, bool reapear = true)
	{
		// Calls can overlap: each coroutine hides the container when it starts, and whichever one
		// finishes first may show it again.
		m_MainSpriteContainer.SetActive(false);
		
		yield return new WaitForSeconds(time);
		
		if(reapear)
		{
			// Death calls pass reapear false, so the container stays hidden until a later call
			// shows it again, such as the spawn effect at respawn. That call shows it only while
			// the player is alive and has lives left.
			if(GetComponent<PlayerLife>().mIsAlive && GetComponent<PlayerLife>().m_Lifes >0 )
			{
				m_MainSpriteContainer.SetActive(true);
			}
		}
	}
}
