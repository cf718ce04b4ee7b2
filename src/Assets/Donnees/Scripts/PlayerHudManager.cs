/*
 * Shows one HUD panel per playing player and refreshes its ammo and lives text every frame. Panels
 * are matched to players by index, in the order in which PlayerManager returns playing players.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerHudManager : MonoBehaviour {

    public HUDPlayer[] mPlayersHUD;

    void Start () {
        List<Player> playersList = PlayerManager.INSTANCE.GetPlayersPlaying();

        for (int i = 0; i < mPlayersHUD.Length; i++)
        {
            if (i < playersList.Count)
                mPlayersHUD[i].gameObject.SetActive(true);
            else
                mPlayersHUD[i].gameObject.SetActive(false);
        }




    }
	
	void Update () {

        List<Player> playersList = PlayerManager.INSTANCE.GetPlayersPlaying();

        // Assumes mPlayersHUD has at least as many entries as there are playing players.
        for (int i = 0; i < playersList.Count; i++)
        {
            mPlayersHUD[i].setAmo(playersList[i].mWeaponMan.mCurrentWeapon.mLoaderBulletNumber);
            mPlayersHUD[i].setLives(playersList[i].m_PlayerLife.m_Lifes);
        }
    }
}
