/*
 * A continuous laser. While the button is held, Fire marks the beam as firing and spends one round
 * per mFireRate seconds; notFire clears the mark. Update widens the beam toward mMaxXScale while
 * firing and narrows it toward mMinXScale otherwise, and sets its length from a raycast.
 */
using UnityEngine;

public class Lasergun : Weapon
{
	// Champs

	private RaycastHit2D mRaycastHitInfo;
	public float mMaxRayLength = 100f;
	public float mMinXScale = 0.015f;
	public float mMaxXScale = 0.03f;
	public Transform mLaserTransform;
	private bool mIsFiring;
	private bool mEnabled;
	private float mCurrentXScale = 0.02f;
	public LaserDamage mDamageZone;
	public float mScaleLerpSpeed;
	private float mDestXScale;

	// Méthodes

	public override void Init()
	{
		base.Init();

		mEnabled = true;
	}

	private void Start()
	{
		mLaserTransform.localScale = Vector3.zero;
		mCurrentXScale = mMinXScale;
	}
	
	private void Update()
	{
		if(mIsReloading && mReloadStartTime + mReloadDuration <= Time.time)
		{
			DoReload();
			mIsReloading = false;
		}
		if (!mEnabled)
			return;
		// Shifting one bit per layer index and then inverting gives a mask of every layer except
		// COLLECTIBLES, BULLETS and DESK, so the ray passes through those layers.
		int mask = ~((1 << LayerMask.NameToLayer("COLLECTIBLES")) | (1 << LayerMask.NameToLayer("BULLETS")) | (1 << LayerMask.NameToLayer("DESK")));
		mRaycastHitInfo = Physics2D.Raycast(transform.position, transform.up+transform.up*0.1f , mMaxRayLength, mask);
		float length = mRaycastHitInfo.distance;
		if( length == 0f )
		{
			length = mMaxRayLength;
		}

		if(mIsFiring)
		{

			mDamageZone.enabled = true;
			mDestXScale = mMaxXScale;
		}
		else
		{
			mDamageZone.enabled = false;
			mDestXScale = mMinXScale;
		}
		
		mCurrentXScale = Mathf.Lerp(mCurrentXScale, mDestXScale, mScaleLerpSpeed*60.0f*Time.deltaTime);

		mLaserTransform.localScale = new Vector3(mCurrentXScale, length + 0.1f, 1f);
	}

	public override void Fire(Player currentOwner)
	{
		if (mIsReloading)
		{
			return;
		}

		// The flag is cleared first, so an empty loader keeps the beam off even while the button
		// is held.
		mIsFiring = false;

		if(mLoaderBulletNumber > 0)
		{
			mIsFiring = true;
			
			mDamageZone.setOwnerId(currentOwner.GetID());
			if (mLastFireTime + mFireRate <= Time.time)
			{
				mLastFireTime = Time.time;
				mLoaderBulletNumber --;
				currentOwner.mVelocityOverrider.overrideVelocity(0f,mFireRate,transform.right);
			}
		}
	}
	
	public override void notFire()
	{
		mIsFiring = false;
	}
}
