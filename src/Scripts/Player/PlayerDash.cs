/*
 * Dash controller for a Player. update runs each frame: it starts a dash on button A or BL in the
 * direction of the move stick, then counts through DASHING for mDashDuration and RECOVERING for
 * mRecoveryDelay. applyMotion drives the body at a decaying speed while dashing and holds it still
 * while recovering. Starting a dash also hides the sprite, delays any reload and grants brief
 * invincibility.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerDash
{
	public Vector3 VelocityIwa;
    public Vector2 mCurrentDashDir;

	private Player mAttachedPlayer;

	public float mDashVelocity = 15f;
	public float mDashDuration = 0.2f;
	public float mRecoveryDelay = 0.3f;

	public bool mIsDashing;
	private float mDashStartTime;
	private float m_CurSpeed;
	private float mRecoverStartTime;
	private dashState mCurrentDashState;

	enum dashState
	{
		DASHING,
		RECOVERING
	}

	// Méthodes

	public void init(Player player)
	{
		mAttachedPlayer = player;
	}

	public void update()
	{
		if(!mIsDashing)
		{
			if( Input.GetButtonDown("p"+mAttachedPlayer.GetID()+"A")||Input.GetButtonDown("p"+mAttachedPlayer.GetID()+"BL"))
			{
				m_CurSpeed = mDashVelocity;
				mIsDashing = true;
				mCurrentDashState = dashState.DASHING;

				mCurrentDashDir.y = Input.GetAxis("p"+mAttachedPlayer.GetID()+"V");
				mCurrentDashDir.x = Input.GetAxis("p"+mAttachedPlayer.GetID()+"H");
				mDashStartTime = Time.time;
				mAttachedPlayer.GetComponent<PlayerDisplayManager>().Dash(mDashDuration);
				if(mAttachedPlayer.mWeaponMan.mCurrentWeapon.mIsReloading)
				{
					mAttachedPlayer.mWeaponMan.mCurrentWeapon.mReloadStartTime += mDashDuration;
				}
				// Invincibility lasts a quarter of dash plus recovery, with no blinking. With the
				// defaults, (0.2 + 0.3) / 4 = 0.125 s.
				mAttachedPlayer.m_PlayerLife.setInvicible((mDashDuration+mRecoveryDelay)/4f, false);
				return;
			}
		}
		if(mCurrentDashState == dashState.DASHING)
		{
			// Speed falls by 15 per second, so from the default 15 it reaches zero after one
			// second, well after the 0.2 s dash has ended.
			m_CurSpeed -= Time.deltaTime*15f;
			if(m_CurSpeed<=0)
			{
				m_CurSpeed =0;
			}
			if(mDashStartTime + mDashDuration <= Time.time)
			{
				mCurrentDashState = dashState.RECOVERING;
				mRecoverStartTime = Time.time;
			}
		}
		else if(mRecoverStartTime + mRecoveryDelay <= Time.time)
		{
			mIsDashing = false;
		}
	}
	public void StopDash()
	{
		mIsDashing = false;
	}


	public void applyMotion(Rigidbody2D body)
	{
		if(mIsDashing)
		{
			VelocityIwa = body.velocity;
			
			if(mCurrentDashState == dashState.DASHING)
			{
				VelocityIwa.x = m_CurSpeed * mCurrentDashDir.normalized.x;
				VelocityIwa.y = m_CurSpeed * mCurrentDashDir.normalized.y;
			}
			else
			{
				VelocityIwa = Vector3.zero;
			}
			body.velocity = VelocityIwa;
		}
	}
}
