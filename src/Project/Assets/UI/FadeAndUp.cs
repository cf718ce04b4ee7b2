/*
 * Moves its sprite up at m_SpeedUp units per second while lowering alpha by m_SpeedAlpha per
 * second, starting from the color Init set. With alpha 1 and an alpha speed of 1, the sprite is
 * transparent after one second.
 */
using UnityEngine;

public class FadeAndUp : MonoBehaviour {
    public float m_SpeedUp = 1.0f;
    public float m_SpeedAlpha = 1.0f;

	// Use this for initialization
	public void Init (Color color)
    {
        GetComponent<SpriteRenderer>().color = color;
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.position += new Vector3(0, m_SpeedUp * Time.deltaTime, 0);

        Color col = GetComponent<SpriteRenderer>().color;
        col.a -= m_SpeedAlpha * Time.deltaTime;
        GetComponent<SpriteRenderer>().color = col;

	}
}
