/*
 * Selection panel bound to the player whose id is m_ID. SetRegistered tints the indicator with
 * that player's color and shows either the indicator or the A button prompt, never both.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionPannel : MonoBehaviour {
    Player m_AssociatedPlayer;
    public int m_ID;
	// Use this for initialization
	void Start () {
        m_AssociatedPlayer = PlayerManager.INSTANCE.GetPlayer(m_ID);
	}
	
   public GameObject m_SelectedIndicator;
   public GameObject m_ButonA;
    public void SetRegistered(bool state)
    {
        Debug.Log(m_AssociatedPlayer.mColor);
       m_SelectedIndicator.GetComponent<Image>().color = m_AssociatedPlayer.mColor;
       Debug.Log("Gnéééé");
       m_SelectedIndicator.SetActive(state);
       m_ButonA.SetActive(!state);
    }


}
