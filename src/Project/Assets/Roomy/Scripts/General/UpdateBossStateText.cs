/*
 * Shows a status line for the boss's current state every frame, and the text stays as it was
 * during ENTERING and KILLING_QTE. The victim id is read only in KILLING, after a victim has been
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateBossStateText : MonoBehaviour {
   

	// Update is called once per frame
	void Update ()
    {
        if (Boss.INSTANCE.GetState() == Boss.State.LOADING)
        {
            GetComponent<Text>().text = "Boss doin' some shit and stuff";
        }
        else if (Boss.INSTANCE.GetState() == Boss.State.CHECKING_VICTIM)
        {
            GetComponent<Text>().text = "Boss checking for a victim...";
        }
        else if (Boss.INSTANCE.GetState() == Boss.State.KILLING)
        {
            GetComponent<Text>().text = "Boss kicking p" + Boss.INSTANCE.GetVictimID() + "'s ass !";
        }
	}
}
