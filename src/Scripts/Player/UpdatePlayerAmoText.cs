/*
 * Each frame, writes the linked weapon's ammo as loaded/size, for example 3/6. setPLayer must be
 * called before the first Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePlayerAmoText : MonoBehaviour 
{
	private Player mLinkedPlayer;

	public Text mTextView;

	private void Start () 
	{
	
	}

	public void setPLayer(Player pl)
	{
		mLinkedPlayer = pl;
	}

	private void Update () 
	{		
		
		mTextView.text = mLinkedPlayer.mWeaponMan.mCurrentWeapon.mLoaderBulletNumber+"/"+mLinkedPlayer.mWeaponMan.mCurrentWeapon.mLoaderSize;
	}

}
