/*
 * Singleton holding the selection panels; SetRegistered takes a player id counted from 1, so id 1
 * updates m_Pannels[0].
 */
using UnityEngine;

public class PlayerSelectionPannelManager : MonoBehaviour {

    public static PlayerSelectionPannelManager INSTANCE;

    public PlayerSelectionPannel[] m_Pannels;

	// Use this for initialization
	void Awake () {
	    INSTANCE = this;
	}

    public void SetRegistered(int id, bool state)
    {
        m_Pannels[id -1].SetRegistered(state);
    }
}
