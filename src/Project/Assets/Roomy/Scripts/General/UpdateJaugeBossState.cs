/*
 * At Start, hides this gauge object when m_H is set and fewer than three players are playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateJaugeBossState : MonoBehaviour
{
    void Start()
    {
        if (m_H && PlayerManager.INSTANCE.GetPlayingCount() < 3)
        {
            gameObject.SetActive(false);
        }
    }
	
    public bool m_H = true;
	// Update is called once per frame
	void Update ()
    {
	}
}
