/*
 * Each frame, sets the end-of-game message from the alive count. It shows a fixed line when nobody
 * is alive, and the survivor's color name in that color when exactly one is. With two or more
 * alive, the text is left as it was.
 */
using UnityEngine;
using UnityEngine.UI;
public class GetScoreText : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        if (PlayerManager.INSTANCE.GetAliveCount() == 0)
        {
            GetComponent<Text>().text = "Nobody won, you suck.";
        }

        if (PlayerManager.INSTANCE.GetAliveCount() == 1)
        {
            foreach (Player p in PlayerManager.INSTANCE.GetPlayersPlaying())
            {
                if (p.m_PlayerLife.m_Lifes > 0)
                {
                    GetComponent<Text>().text = "Player " + p.m_ColorStr + ", you are less pitiful than the others...";
                    GetComponent<Text>().color = p.mColor;
                }
            }
        }
	}
}
