using UnityEngine;

[System.Serializable]// hack not mandatory allows the type to be edited in the inspector

public class Weapon : MonoBehaviour
{
	public Bullet mBullet;
	
	public int mStockInitialSize;
	public int mStockBulletNumber;
	public int mLoaderSize =5; // strenght of the gun
	public int mLoaderBulletNumber;
	public float mFireRate; //cad temps mini entre chq tir
	public Transform mBulletExit; // lieu où sortent les bullets

	public float mReloadDuration; // temps de reload
	public float mReloadStartTime; // temps où on commence à reload
	
	protected float mLastFireTime; // temps où on tire pour/chq tir	

	public bool mHasUnlimitedAmmo;
    public bool mIsReloading = false;


	public GameObject m_Sound;
    public GameObject m_AnimFire;


	void Start ()
	{
		mLastFireTime = -100;				
	}
	
	void Update()
	{
		if(mIsReloading == true)
		{
			if(mReloadStartTime+mReloadDuration <= Time.time)
			{
				DoReload();
				mIsReloading = false;
			}
		}
	}
	


	public virtual void Init()
	{
		mLoaderBulletNumber = mLoaderSize;
		mStockBulletNumber = mStockInitialSize;
		DoReload();
	}

	
	
	public virtual void Fire (Player currentOwner ) 
	{	

		if(mIsReloading == false)
		{

			if( mLastFireTime + mFireRate <= Time.time && mLoaderBulletNumber > 0 )
			{

				if (m_Sound != null) {
					GameObject snd = Instantiate (m_Sound) as GameObject; //creates a sound!!!! :D
					snd.transform.position = transform.position;
				}


				mLastFireTime = Time.time;

				Bullet newBullet = Instantiate(mBullet,mBulletExit.position, Quaternion.identity) as Bullet;
				newBullet.init(-mBulletExit.right, currentOwner.GetID());
				mLoaderBulletNumber--;

			}
		}
	}
	
	public virtual void notFire () // feu continu
	{
		
	}
	
	public void DoReload()
	{
		if(mLoaderBulletNumber == mLoaderSize) // il a deja un loader full
			return;

		if(mHasUnlimitedAmmo == true)
			mLoaderBulletNumber = mLoaderSize;
		
		// calculate how many bullets we need
		int bulletNeeded = mLoaderSize - mLoaderBulletNumber;
		
		// We have no left bullet we already reload so just return
		if(mStockBulletNumber == 0)
			return;
		
		// we have not enought bullet we use the last one
		if(mStockBulletNumber <= bulletNeeded)
		{
			mLoaderBulletNumber += mStockBulletNumber;
			mStockBulletNumber = 0;
		}
		// we have enought bullet so we take only as much as we need
		else
		{
			// refill the loader
			mLoaderBulletNumber += bulletNeeded;
			mStockBulletNumber -= bulletNeeded;

		}
	}

	
	
	public void StopReload()
	{
		mIsReloading = false;
	}
	
	public virtual bool Reload()
	{
		// already loading just consum it
		if(mIsReloading == true)
			return true;

		if(mLoaderBulletNumber == mLoaderSize)
			return true;
		
		if(mHasUnlimitedAmmo == true)
		{
			mReloadStartTime = Time.time;
			mIsReloading = true;
			return true;
		}
		
		// calcul how many bullet we need
		int bulletNeeded = mLoaderSize-mLoaderBulletNumber;
		
		// we have no left bullet we already reload so just return
		if(mStockBulletNumber == 0)
			return false;
		
		// we have not enought bullet we use the last one
		if(mStockBulletNumber <= bulletNeeded)
		{
			mReloadStartTime = Time.time;
			mIsReloading = true;
			return true;
		}
		// we have enought bullet so we take only as much as we need
		else
		{
			mReloadStartTime = Time.time;
			mIsReloading = true;
			return true;
		}
		
	}

	public float getReloadingProgress()
	{
		if(!mIsReloading)
			return 0.0f;
		
		if(mReloadDuration == 0.0f)
			return 1.0f;
		
		return (Time.time - mReloadStartTime) / mReloadDuration;
	}
}
