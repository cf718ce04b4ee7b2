/*
 * Owns the player's current weapon instance, cloned from mBaseWeapon under the player's weapon
 * attachment. Each frame, unless a QTE is running, update shows the reload prompt when the loader
 * is empty and idle and passes the fire button to Fire or notFire. On the reload button it calls
 * Reload, and swaps to a fresh base weapon when Reload returns false. Reset, called on death, also
 * returns to a fresh base weapon.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PlayerWeaponManager
{
	
	public Weapon mBaseWeapon;
	public Weapon mCurrentWeapon;
	private Player mAttachedPlayer;
	public Transform mBulletExit;
	private bool m_Init;
	
	
	public void init(Player player)
	{
		Weapon grabbedweapon = GameObject.Instantiate(mBaseWeapon) as Weapon;
        player.mWeaponMan.setWeapon(grabbedweapon);
        grabbedweapon.transform.parent = player.m_WeaponAttachement;
        grabbedweapon.transform.localPosition = Vector3.zero;
        grabbedweapon.transform.localRotation = Quaternion.identity;

	
		mAttachedPlayer = player;

		if(mCurrentWeapon == null )
		{
			mCurrentWeapon = mBaseWeapon;
		}
		mCurrentWeapon.Init();

		m_Init = true;
        
       
	}

    public void Reset()
    {
		mCurrentWeapon.StopReload();
        DropCurrentWeapon();
        GrabBaseWeapon();
        mCurrentWeapon.DoReload();
    }
	public void DropCurrentWeapon()
	{
		if(mCurrentWeapon != null)
		{
			GameObject.Destroy(mCurrentWeapon.gameObject);
			mCurrentWeapon = null;
		}
	}

	public void update()
	{
		if(mCurrentWeapon != null)
		{
			if(!mAttachedPlayer.m_IsDoingQTE)
			{
				if( !mCurrentWeapon.mIsReloading && mCurrentWeapon.mLoaderBulletNumber == 0)
				{
					mAttachedPlayer.m_ButonReload.SetActive(true);
				}
				else if(mCurrentWeapon.mIsReloading || mCurrentWeapon.mLoaderBulletNumber != 0)
				{
					mAttachedPlayer.m_ButonReload.SetActive(false);
				}
				
				if (Input.GetButton("p"+mAttachedPlayer.GetID()+"BR"))
					mCurrentWeapon.Fire(mAttachedPlayer);
				else
					mCurrentWeapon.notFire();
				
				if(Input.GetButtonDown("p"+mAttachedPlayer.GetID()+"B"))
				{
					if(!mCurrentWeapon.Reload())
					{
						mAttachedPlayer.m_ButonReload.SetActive(false);
						DropCurrentWeapon();
						GrabBaseWeapon();
						mCurrentWeapon.Init();
					}
				}
			}
		}
		else if(m_Init)
		{
			GrabBaseWeapon();
		}
	}

	private void GrabBaseWeapon()
	{
		Weapon grabbedweapon = GameObject.Instantiate(mBaseWeapon) as Weapon;
        setWeapon(grabbedweapon);
        grabbedweapon.transform.parent = mAttachedPlayer.m_WeaponAttachement;
        grabbedweapon.transform.localPosition = Vector3.zero;
        grabbedweapon.transform.localRotation = Quaternion.identity;
    }
	
	public void setWeapon(Weapon weap)
	{
		// Dropping first destroys the old weapon's GameObject, so callers must not keep references
		// to it.
		DropCurrentWeapon();
		mCurrentWeapon = weap;
		mCurrentWeapon.Init();
		mCurrentWeapon.DoReload();
	}
}
