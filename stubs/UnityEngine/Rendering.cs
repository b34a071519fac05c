// Stand-in for the Unity engine: textures, sprites, sprite renderers and the camera. Nothing is
// drawn; the start shows their state as text.
namespace UnityEngine
{
    public class Texture2D
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public int width { get; }
        public int height { get; }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public Color GetPixel(int x, int y) => pixels[y * width + x];

        /// <summary>Would upload the pixels to the graphics card; there is none.</summary>
        public void Apply() { }
    }

    public class Sprite
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Camera : Component
    {
        /// <summary>The camera made last.</summary>
        public static Camera main { get; private set; }

        public Camera() => main = this;

        public float orthographicSize { get; set; }
        public int pixelWidth { get; set; }
        public int pixelHeight { get; set; }

        /// <summary>Maps the orthographic view to pixels: (0, 0) at its bottom-left, (pixelWidth, pixelHeight) at its top-right.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            float halfWidth = orthographicSize * pixelWidth / pixelHeight;
            return new Vector3((d.x / halfWidth + 1f) * pixelWidth / 2f, (d.y / orthographicSize + 1f) * pixelHeight / 2f, d.z);
        }
    }
}
