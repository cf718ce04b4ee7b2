/*
 * Each frame, the linked camera renders into a small texture, 128 pixels high with its width
 * scaled by this camera's aspect. This camera's image is then blitted through a copy of the
 * material, which reads that texture as _LightTex.
 */
using UnityEngine;

public class LightShader_script : MonoBehaviour
{
    public Camera cam;
    public Material mat;

    private RenderTexture text;
    private float rat;

    // Use this for initialization
    void Start()
    {
        createTex();
        // The copy keeps the texture createTex just set, and later rebuilds change only the copy.
        mat = new Material(mat);
    }

    void createTex()
    {
        text = new RenderTexture((int)(128f * GetComponent<Camera>().aspect), 128, 1);
        mat.SetTexture("_LightTex", text);
    }

    // Update is called once per frame
    void Update()
    {
        // rat starts at 0, so the first frame rebuilds the texture. At a 16:9 aspect its width
        // comes out as 227.
        if (GetComponent<Camera>().aspect != rat)
        {
            rat = GetComponent<Camera>().aspect;
            createTex();
        }
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {

        cam.targetTexture = text;
        cam.Render();

        Graphics.Blit(source, destination, mat);

    }


}
