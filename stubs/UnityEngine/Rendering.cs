// Stands in for Unity's renderer, sound and UI: these hold their values and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;
        public int cullingMask = -1;
        public RenderTexture targetTexture;

        // On a 16:9 screen.
        public float aspect { get { return rect.width * 16 / (rect.height * 9); } }

        /// <summary>
        /// This stub draws nothing, unlike Unity, which renders the camera's view into the screen
        /// or into targetTexture.
        /// </summary>
        public void Render()
        {
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, RenderTexture> m_Textures = new Dictionary<string, RenderTexture>();

        public Material(Material source = null)
        {
            if (source != null)
                m_Textures = new Dictionary<string, RenderTexture>(source.m_Textures);
        }

        public void SetTexture(string name, RenderTexture texture) { m_Textures[name] = texture; }
        public RenderTexture GetTexture(string name) { return m_Textures[name]; }
    }

    public class RenderTexture : Object
    {
        public readonly int width;

        /// <summary>
        /// Height and depth are dropped in this stub, while Unity's render texture keeps both.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
        }
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }
}
