using UnityEngine;

public class MirrorSprite : MonoBehaviour {

    SpriteRenderer mSpriteRenderer;

    // Use this for initialization
    void Start()
    {
        mSpriteRenderer = GetComponent<SpriteRenderer>();


    }

    // Update is called once per frame
    void Update()
    {
        Vector3 scale = transform.localScale;
        if (transform.right.x < 0)
        {
            scale.y = -1;
        }
        else
        {
            scale.y = 1;
        }

        transform.localScale = scale;
    }

}
