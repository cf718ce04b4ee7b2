/*
 * Destroys its GameObject once m_TimeMax seconds have passed; SetTimeMax changes the duration and
 * restarts the countdown from the new value.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {

    float m_TimeLeft;

    public float m_TimeMax = 3;
    void Awake()
    {
        m_TimeLeft = m_TimeMax;
    }

    public void SetTimeMax(float TimeMax)
    {
        m_TimeMax = TimeMax;
        m_TimeLeft = TimeMax;
    }
    void Update()
    {
        m_TimeLeft -= Time.deltaTime;

        if (m_TimeLeft <= 0)
            Destroy(gameObject);
    }

}
