/*
 * Watches a trigger object, and on the first frame its z position is exactly 0, shakes the camera
 * for 0.25 seconds and spawns the dust prefab once.
 */
using UnityEngine;

public class CamShakeIntro : MonoBehaviour {

    public Transform m_ItemTrigger;
    public CamShake m_Shake;
    public GameObject m_Dust;

    bool m_Done = false;
	// Update is called once per frame
	void Update () {
        if (!m_Done)
        {
            if (m_ItemTrigger.position.z == 0)
            {
                m_Shake.Shake(0.25f);
                GameObject.Instantiate(m_Dust);
                m_Done = true;
            }
        }
	}
}
