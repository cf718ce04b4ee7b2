/*
 * A burst laser. Fire, when idle with a round loaded, spends the round, gives the owner ID to the
 * damage zone, plays a sound and pushes the owner along the gun's right axis. Update widens the
 * beam for mLaserDuration seconds, narrows it until the burst ends and keeps it at zero width
 * between bursts; it also finishes a reload that is due. Reload returns true during a burst, so
 * the weapon manager keeps this weapon.
 */
using UnityEngine;

public class LaserGun2 : Weapon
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

	public float mRecoilStrength = 3f;
    public float mRecoilDuration = 0.05f;
	public float mLaserDuration;
	private float mLaserStart;

	public GameObject m_SoundL;
	
	private bool mDecreaseLaser;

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
		if(!mIsReloading)
		{
			if(mIsFiring)
			{	
				if(!mDecreaseLaser)
				{
					// Multiplying the lerp factor by 60 × deltaTime keeps the rate roughly
					// frame-rate independent. At 60 fps with mScaleLerpSpeed 0.1, each frame
					// closes 10% of the gap.
					mCurrentXScale = Mathf.Lerp(mCurrentXScale, mMaxXScale, mScaleLerpSpeed * 60.0f * Time.deltaTime);
					mDamageZone.enabled = true;
					
					if(mLaserStart + mLaserDuration <= Time.time)
					{
						mDecreaseLaser = true;
					}
				}
				else
				{
					mCurrentXScale = Mathf.Lerp(mCurrentXScale, mMinXScale, mScaleLerpSpeed * 60.0f * Time.deltaTime);
					// Lerp only approaches its target, so the burst ends once the width is within
					// 20% of mMinXScale: with the default 0.015, at 0.018 or below.
					if(mCurrentXScale <= 1.2*mMinXScale)
					{
						mCurrentXScale = mMinXScale;
						mIsFiring = false;
					}
				}
			}
			else
			{
				mCurrentXScale = 0f;
				mDamageZone.enabled = false;
			}
		}
		else if(mReloadStartTime + mReloadDuration <= Time.time)
		{
			DoReload();
			mIsReloading = false;
		}
		
		mRaycastHitInfo = Physics2D.Raycast(mBulletExit.position, transform.up+transform.up*0.1f , mMaxRayLength);
		float length = mRaycastHitInfo.distance;
		if( length == 0f )
		{
			length = mMaxRayLength;
		}
		mLaserTransform.localScale = new Vector3(mCurrentXScale, length + 0.1f, 1f);
	}
	
	public override void Fire(Player currentOwner)
	{
		if (mIsReloading || mIsFiring)
		{
			return;
		}
		if(mLoaderBulletNumber>0)
		{
			mDamageZone.setOwnerId(currentOwner.GetID());
			mIsFiring = true;

			mDecreaseLaser = false;
			mLaserStart = Time.time;
			mLoaderBulletNumber --;
			if(m_SoundL!=null)
			{
				GameObject instantiatedSound = Instantiate (m_SoundL) as GameObject;
				instantiatedSound.transform.position = transform.position;
			}
			currentOwner.mVelocityOverrider.overrideVelocity(mRecoilStrength, mRecoilDuration, transform.right);
		}
	}

	public override bool Reload()
	{
		if(mIsFiring)
		{
			return true;
		}
		else
		{
			return base.Reload();
		}
	}
	
	public override void notFire()
	{
		// The manager calls this on every frame the fire button is up, so releasing the button
		// ends a burst at once.
		mIsFiring = false;
	}
}
