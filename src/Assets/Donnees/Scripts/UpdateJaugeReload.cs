/*
 * Shows the reload gauge while the player's current weapon reloads, scaling the bar's x by the
 * reload progress. It hides the gauge while dashing or when not reloading.
 */
using UnityEngine;

public class UpdateJaugeReload : MonoBehaviour {

	public Player m_Player;
	public Transform m_BarToScale;
	public GameObject m_ItemToDisable;

	void Update () {
		if (m_Player.mWeaponMan.mCurrentWeapon != null && m_Player.mWeaponMan.mCurrentWeapon.mIsReloading) 
		{
			if(m_Player.mDash.mIsDashing)
			{
				m_ItemToDisable.SetActive(false);
			}
			else
			{
				if (!m_ItemToDisable.active)
					m_ItemToDisable.SetActive(true);

				m_BarToScale.transform.localScale = new Vector3 (m_Player.mWeaponMan.mCurrentWeapon.getReloadingProgress(), 1, 1);

			}
		} 
		else if (m_ItemToDisable.active)
		{
			m_ItemToDisable.SetActive(false);
		}
	}
}
