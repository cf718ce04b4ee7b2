/*
 * Loads scene 1 after 4 seconds, or sooner when the p0START or p0A button is pressed.
 */
using UnityEngine;

public class LoadSceneOnKeyPress : MonoBehaviour {

    float m_CurTimeLoad;
    float m_TimeLoad = 4;

    void Update()
    {
        m_CurTimeLoad += Time.deltaTime;
        if (m_CurTimeLoad >= m_TimeLoad || Input.GetButtonDown("p0START") || Input.GetButtonDown("p0A"))
        {
            Application.LoadLevel(1);
        }
    }
}
