/*
 * Fades the alpha of the attached SpriteRenderer back and forth between m_MinA and m_MaxA at
 * m_Speed units per second, reading and writing the color each frame. At each bound the direction
 * flips, and if both m_MaxSpeed components are non-zero a new speed is drawn between them.
 * Disabling the component sets alpha back to 1.
 */
using UnityEngine;

public class Blink : MonoBehaviour {

    /// <summary>
    /// Starts false, so the first pass fades down toward m_MinA.
    /// </summary>
    private bool m_GoUp;

    public float m_MaxA;
    public float m_MinA;
    

    public float m_Speed;
    public Vector2 m_MaxSpeed;

    void Update()
    { 
        Color col = GetComponent<SpriteRenderer>().color;


        if(m_GoUp)
        {
            // Example: an m_Speed of 2 and a 0.05 s frame raise alpha by 0.1.
            col.a += m_Speed * Time.deltaTime;

            if(col.a >= m_MaxA)
            {
                col.a = m_MaxA;
                m_GoUp = false;

                if (m_MaxSpeed.x != 0 && m_MaxSpeed.y != 0)
                {
                    m_Speed = Random.Range(m_MaxSpeed.x, m_MaxSpeed.y);
                }
            }
        }
        else
        {
            col.a -= m_Speed * Time.deltaTime;

            if (col.a <= m_MinA)
            {
                col.a = m_MinA;
                m_GoUp = true;

                if (m_MaxSpeed.x != 0 && m_MaxSpeed.y != 0)
                {
                    m_Speed = Random.Range(m_MaxSpeed.x, m_MaxSpeed.y);
                }
            }
        }

        GetComponent<SpriteRenderer>().color = col;
    }

    public void OnDisable()
    {
        Color col = GetComponent<SpriteRenderer>().color;
        col.a = 1;
        GetComponent<SpriteRenderer>().color = col;
    }
}
