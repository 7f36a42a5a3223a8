// The engine's plain stand-in: the built-in components and assets that the game's scripts use.
// Nothing is drawn, simulated or played; each keeps the values that the scripts set and read.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// A plain field: reading it returns the very material assigned, unlike Unity, whose
        /// renderer.material gives the renderer its own copy on first access.
        /// </summary>
        public Material material;

        internal override Component Copy(GameObject to)
        {
            Renderer r = (Renderer)base.Copy(to);
            if (material != null) r.material = new Material(material);
            return r;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        public Vector3 position { get => transform.position; set => transform.position = value; }

        public void AddForce(float x, float y, float z)
        {
            if (!isKinematic) velocity = velocity + new Vector3(x, y, z) * Time.fixedDeltaTime;
        }

        internal override Component Copy(GameObject to)
        {
            Rigidbody r = (Rigidbody)base.Copy(to);
            r.velocity = new Vector3(0, 0, 0);
            return r;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public float volume = 1;
        public float pitch = 1;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }

        internal override Component Copy(GameObject to)
        {
            AudioSource a = (AudioSource)base.Copy(to);
            a.isPlaying = false;
            return a;
        }
    }

    public class GUIText : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// The view is 20 world units high, centred on the camera, with world x to the right.
        /// </summary>
        public Ray ScreenPointToRay(Vector2 point)
        {
            float x = (point.x - Screen.width / 2f) / Screen.height * 20;
            float y = (point.y - Screen.height / 2f) / Screen.height * 20;
            return new Ray { origin = transform.position + new Vector3(x, y, 0) };
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = new Vector2(1, 1);

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
        }

        /// <summary>
        /// The property name is ignored and the main offset is always set, unlike Unity, which sets
        /// only the named property.
        /// </summary>
        public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;
        public void SetTextureScale(string propertyName, Vector2 scale) => mainTextureScale = scale;
    }

    public enum FilterMode { Point, Bilinear, Trilinear }

    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public int width;
        public int height;
        public FilterMode filterMode = FilterMode.Bilinear;
        public int anisoLevel = 1;
        public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
        public float mipMapBias;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }

        /// <summary>
        /// Only the normal text colour is copied, unlike Unity, which copies the whole style.
        /// </summary>
        public GUIStyle(GUIStyle other) { normal.textColor = other.normal.textColor; }
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }
}
