/*
 * A weapon whose shot spends one loaded round and calls the boss's GoToEnter.
 */
using UnityEngine;

public class Megaphone : Weapon
{
	public Megaphone()
	{
	}
	public override void Fire(Player currentOwner)
	{
		if (mIsReloading)
		{
			return;
		}
        // Fires only once mFireRate seconds have passed since the last shot and a round remains.
        if(mLastFireTime + mFireRate <= Time.time && mLoaderBulletNumber>0)
        {
			mLastFireTime = Time.time;
			mLoaderBulletNumber--;
			Boss.INSTANCE.GoToEnter(true);
        }
	}
}
