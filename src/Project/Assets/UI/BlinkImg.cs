/*
 * Moves an Image's alpha back and forth between m_MinA and m_MaxA at m_Speed per second, starting
 * downward, and may pick a new random speed at each turn. Disabling it restores full opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlinkImg : MonoBehaviour
{
    bool m_GoUp;
    public float m_MaxA, m_MinA;

    public float m_Speed;
    public Vector2 m_MaxSpeed;

    // Update is called once per frame
    void Update()
    {
        Color original = GetComponent<Image>().color;

        if (m_GoUp)
        {
            original.a += m_Speed * Time.deltaTime;
            if (original.a >= m_MaxA)
            {
                original.a = m_MaxA;
                m_GoUp = false;

                // A new speed is drawn from m_MaxSpeed's range only when both bounds are nonzero;
                // otherwise m_Speed stays fixed. Going from 1 to 0.2 at speed 0.8 takes one
                // second.
                if (m_MaxSpeed.x != 0 && m_MaxSpeed.y != 0)
                    m_Speed = Random.Range(m_MaxSpeed.x, m_MaxSpeed.y);
            }
        }
        else
        {
            original.a -= m_Speed * Time.deltaTime;
            if (original.a <= m_MinA)
            {
                original.a = m_MinA;
                m_GoUp = true;

                if (m_MaxSpeed.x != 0 && m_MaxSpeed.y != 0)
                    m_Speed = Random.Range(m_MaxSpeed.x, m_MaxSpeed.y);
            }
        }

        GetComponent<Image>().color = original;
    }

    public void OnDisable()
    {
        Color original = GetComponent<Image>().color;
        original.a = 1.0f;
        GetComponent<Image>().color = original;
    }
}
