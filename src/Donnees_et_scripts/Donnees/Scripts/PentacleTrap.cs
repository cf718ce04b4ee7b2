/*
 * Kills, through DieFromBoss, anything with a PlayerLife that enters its trigger.
 */
using UnityEngine;

public class PentacleTrap : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
    {
        PlayerLife life = col.GetComponent<PlayerLife>();
        if(life != null)
        {
            life.DieFromBoss();
        }
    }
}
