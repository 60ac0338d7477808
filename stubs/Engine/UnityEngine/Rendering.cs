// Stand-in for Unity's rendering types (Unity engine): Camera, the renderers, Material, Shader, Texture,
// Texture2D, Sprite, RenderSettings, QualitySettings and LayerMask. Nothing is drawn; they hold the state set.
namespace UnityEngine
{
    using System.Collections.Generic;
    using System.Linq;

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }

        public int cullingMask = -1;
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;
        public float nearClipPlane = 0.3f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public int pixelWidth
        {
            get { return (int)(Screen.width * rect.width); }
        }

        public int pixelHeight
        {
            get { return (int)(Screen.height * rect.height); }
        }

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = transform.InverseTransformPoint(position);
            float halfHeight = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Mathf.Max(local.z, 0.0001f);
            float halfWidth = halfHeight * aspect;
            return new Vector3(0.5f + local.x / (2f * halfWidth), 0.5f + local.y / (2f * halfHeight), local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
            float halfWidth = halfHeight * aspect;
            return transform.TransformPoint(new Vector3((position.x - 0.5f) * 2f * halfWidth, (position.y - 0.5f) * 2f * halfHeight, position.z));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            // For an orthographic camera this direction runs from the camera's position through
            // the point, so off-centre rays splay outward; Unity gives every orthographic ray the
            // camera's forward direction.
            return new Ray(origin, (origin - transform.position).normalized);
        }
    }

    public class Renderer : Component
    {
        private Material _material;
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public Material material
        {
            get { return _material ?? (_material = new Material((Shader)null)); }
            set { _material = value; }
        }

        public Material[] materials
        {
            get { return new[] { material }; }
            // Only the first material of an array is kept, so a renderer reads back a single
            // material; Unity keeps them all.
            set { _material = value != null && value.Length > 0 ? value[0] : null; }
        }

    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;

    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            color = Color.white;
        }

        public Shader shader { get; set; }

        public Color color { get; set; }

        public int renderQueue { get; set; }

        public void SetFloat(string name, float value)
        {
            _properties[name] = value;
        }

        public void SetTexture(string name, Texture value)
        {
            _properties[name] = value;
        }

        public void SetTextureOffset(string name, Vector2 offset)
        {
            _properties[name + "_ST"] = offset;
        }

        public void SetTextureScale(string name, Vector2 scale)
        {
            _properties[name + "_Scale"] = scale;
        }

    }

    public class Texture : Object
    {
        public virtual int width { get; set; }

        public virtual int height { get; set; }
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    /// <summary>A blank texture: its pixels are kept, but nothing decodes an image into them.</summary>
    public class Texture2D : Texture
    {
        private Color[] _pixels;

        public Texture2D() : this(2, 2)
        {
        }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            this.format = format;
            _pixels = new Color[width * height];
        }

        public TextureFormat format { get; private set; }

        public bool Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
            _pixels = new Color[width * height];
            return true;
        }

        /// <summary>No image decoder here: the texture stays blank, sized 8 by 8 as Unity leaves a failed load.</summary>
        public bool LoadImage(byte[] data)
        {
            Resize(8, 8);
            return data != null && data.Length > 0;
        }

        public byte[] EncodeToPNG()
        {
            // Gives an empty array rather than the PNG-encoded pixels Unity returns.
            return new byte[0];
        }
    }

    public class Sprite : Object
    {
    }

    public enum FogMode
    {
        Linear = 1,
        Exponential = 2,
        ExponentialSquared = 3
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static FogMode fogMode = FogMode.ExponentialSquared;
        public static Color fogColor = Color.gray;
        public static float fogDensity = 0.01f;
        public static float fogStartDistance;
        public static float fogEndDistance = 300f;
        public static Color ambientLight = Color.gray;
    }

    public static class QualitySettings
    {
        private static int _level = 2;

        public static int GetQualityLevel()
        {
            // Fixed at 2 here, with no setter; Unity returns the level set in the project's
            // quality settings or by SetQualityLevel.
            return _level;
        }

    }

    public struct LayerMask
    {
        private static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        private static readonly List<string> Extra = new List<string>();

        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int intVal)
        {
            return new LayerMask { value = intVal };
        }

        /// <summary>The built-in layers keep Unity's numbers; a project layer gets the next free one from 8 on.</summary>
        public static int NameToLayer(string layerName)
        {
            int builtIn = System.Array.IndexOf(Names, layerName);
            if (builtIn >= 0 && layerName.Length > 0) return builtIn;
            // An unknown name is given a new layer number here, where Unity returns -1 for a name
            // not defined in the project's layers.
            if (!Extra.Contains(layerName)) Extra.Add(layerName);
            return 8 + Extra.IndexOf(layerName);
        }

        public static string LayerToName(int layer)
        {
            if (layer >= 0 && layer < Names.Length) return Names[layer];
            return layer - 8 >= 0 && layer - 8 < Extra.Count ? Extra[layer - 8] : "";
        }

    }

    public static class Caching
    {
        public static bool CleanCache()
        {
            // Clears nothing and reports success; Unity's can return false while the cache is in
            // use.
            return true;
        }
    }
}
