/*
 * A spread weapon. Fire acts only when not reloading, past the fire-rate delay and with a round
 * loaded. It spawns one bullet per start point, aimed along that point's negative right axis,
 * pushes the owner along the gun's right axis, and spends one round for the whole spread.
 */
using UnityEngine;

public class Shotgun : Weapon
{
	public Transform[] mBulletStartPoints;
	
	public float mRecoilStrength = 3f;
    public float mRecoilDuration = 0.2f;
	
	public Shotgun()
	{
	}

	public override void Fire(Player currentOwner)
	{
		if (mIsReloading)
		{
			return;
		}

        if(mLastFireTime + mFireRate <= Time.time && mLoaderBulletNumber>0)
        {
            foreach (Transform t in mBulletStartPoints)
            {
                mLastFireTime = Time.time;
                Bullet newBullet = (Bullet)Instantiate(mBullet, t.position, Quaternion.identity);
                newBullet.init(-t.right, currentOwner.GetID());
            }
				
			PlayerVelocityOverrider velOve = currentOwner.GetComponent<PlayerVelocityOverrider>();
			if(velOve != null)
			{
				velOve.overrideVelocity(mRecoilStrength, mRecoilDuration, transform.right);
			}
            mLoaderBulletNumber--;
        }
	}
	
	public override void notFire()
	{
		
	}
}
