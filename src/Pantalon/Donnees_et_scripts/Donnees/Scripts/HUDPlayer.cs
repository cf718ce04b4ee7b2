/*
 * Holds one player's ammo and lives Text fields and writes integer values into them as strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDPlayer : MonoBehaviour {

    public Text mAmoText;
    public Text mLivesText;

    public Canvas mGlobalCanvas;

	public void Awake () {

    }
	

    public void setAmo(int ammo)
    {
        mAmoText.text = ammo + "";
    }

    public void setLives (int lives)
    {
        mLivesText.text = lives + "";
    }


}
