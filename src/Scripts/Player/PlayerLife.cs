/*
 * Tracks a player's alive state, lives, spawn lock and invincibility. DoDamage, unless the player
 * is invincible, moves one life from the victim to the shooter and calls Die. Die resets the dash,
 * desk and weapon, freezes the body and disables Player; a boss death also costs a life. After
 * mDelayBeforeRespawn, Update respawns the player at a random spawn point with blinking
 * invincibility while lives remain, and ends invincibility and the spawn lock when their times run
 * out.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerLife : MonoBehaviour
{
	public int m_Lifes = 2;
	public int life = 100;
	public bool mIsAlive = true;
	private float m_CurSpawnLockTime;
	private float m_SpawnLockTime = 1.0f;
	public bool m_IsSpawning;
	public float mDelayBeforeRespawn;
	private float mLastDieTime;
	public bool mIsInvincible;
	private float mInvicibilityStartTime;
	private float mCurrentInvicibilityDuration;
	public float mInvicibilityDurationOnRespawn;

	public Blink[] mBlinkers;

	
	// Méthodes

	public void Die(bool fromBoss = false)
	{
		// Repeated calls while dead do nothing, so the reset and the effects happen once per
		// death.
		if(!mIsAlive)
			return;

		GetComponent<Player>().mDash.StopDash();
        GetComponent<Player>().m_DeskConfirmed = false;
        GetComponent<Player>().mWeaponMan.Reset();

        mLastDieTime = Time.time;
		mIsAlive = false;

		GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0, 0);

		// A zero-speed override for 0.2 s keeps the body still through the overrider's FixedUpdate
		// as well.
		GetComponent<PlayerVelocityOverrider>().overrideVelocity(0.0f,0.2f,Vector3.zero);
		
		GetComponent<Player>().enabled = false;		
        if(fromBoss)
		{
			GetComponent<PlayerDisplayManager>().DieFromBoss(mDelayBeforeRespawn);
			GetComponent<Player>().DieFromColor(new Color(1f,1f,1f,1f));
			m_Lifes --;
		}
		else
		{
			GetComponent<PlayerDisplayManager>().Die(mDelayBeforeRespawn);
		}
		if(m_Lifes <= 0)
		{
			Debug.Log("PLAYER : "+GetComponent<Player>().GetID()+" is out of lives...");
		}
		
	}

	public void DieFromBoss()
	{
		if(!mIsAlive)
			return;
		Die(true);
	}

	private void Update()
	{

		
		if(m_IsSpawning)
		{
			m_CurSpawnLockTime -= Time.deltaTime;
			if(m_CurSpawnLockTime <=0)
			{
				m_IsSpawning = false;
			}
		}
		if(!mIsAlive)
		{
			if(mLastDieTime + mDelayBeforeRespawn <= Time.time)
			{
				Respawn();
			}
		}
		if(mIsInvincible)
		{
			if(mInvicibilityStartTime + mCurrentInvicibilityDuration <= Time.time)
			{
				mIsInvincible = false;
				foreach(Blink blinker in mBlinkers)
				{
					blinker.enabled = false;
				}
			}
		}
	}

	public void Spawn(SpawningPoint point)
	{
		if(point != null)
			transform.position = point.transform.position;
		GetComponent<PlayerDisplayManager>().Spawn(m_SpawnLockTime, point.m_Left);

		m_CurSpawnLockTime = m_SpawnLockTime;
		m_IsSpawning = true;

	}

	private void Respawn()
	{
		// With no lives left, Update calls this every frame and the player stays dead.
		if(m_Lifes <= 0)
		{
			return;
		}
		mIsAlive = true;
		GetComponent<Player>().enabled = true;

		SpawningPoint point = SpawningManager.getInstance().getRandomSpawnPoint();
		Spawn(point);
		setInvicible(mInvicibilityDurationOnRespawn, true);

	}

	public void DoDamage(int ownerid)
	{
        if(mIsInvincible)
        {
            return;
        }
		life=0;
		if(life == 0)
		{
			// The killer is found through PlayerManager. The victim receives the killer's color
			// through loseLife, and the killer receives the victim's color through gainLife.
			loseLife(PlayerManager.INSTANCE.GetPlayer(ownerid).mColor);
			PlayerManager.INSTANCE.GetPlayer(ownerid).m_PlayerLife.gainLife(GetComponent<Player>().mColor);
			Die(false);
		}
	}

	public void setInvicible(float duration, bool doBlink)
	{
		mInvicibilityStartTime = Time.time;
		mCurrentInvicibilityDuration = duration;
		mIsInvincible = true;
		if(doBlink)
		{
			foreach(Blink blinker in mBlinkers)
			{
				blinker.enabled = true;
			}
		}
	}


	public void gainLife(Color color)
	{
		GetComponent<Player>().KilledColor(color);
		m_Lifes ++;
	}
	
	public void loseLife(Color color)
	{
		GetComponent<Player>().DieFromColor(color);
		m_Lifes --;
	}
}
