// Stand-in for the Unity engine (not Unity): renderers, materials, textures, text and lights only hold their
// state so it can be read; nothing is drawn. New assets (Material, Texture2D, Sprite) are blank placeholders.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] mats = new Material[0];

        // Seen by an enabled camera: its position is in front of it and on the screen.
        public bool isVisible
        {
            get
            {
                // Only the transform's position is tested against each camera's screen, so a
                // renderer whose bounds reach into view while its position is off screen reads
                // false here; Unity tests the renderer's bounds.
                if (!enabled || !gameObject.activeInHierarchy) return false;
                foreach (Camera c in Camera.allCameras)
                {
                    Vector3 s = c.WorldToScreenPoint(transform.position);
                    if (s.z > 0 && s.x >= 0 && s.x <= c.pixelWidth && s.y >= 0 && s.y <= c.pixelHeight) return true;
                }
                return false;
            }
        }

        public Material sharedMaterial
        {
            get { return mats.Length > 0 ? mats[0] : null; }
            set { mats = mats.Length > 0 ? (Material[])mats.Clone() : new Material[1]; mats[0] = value; }
        }
        // As in Unity, reading material gives this renderer its own copy of the shared one.
        public Material material
        {
            get { if (mats.Length == 0) mats = new[] { new Material() }; return Own(0); }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < mats.Length; i++) Own(i); return (Material[])mats.Clone(); }
            set { mats = value == null ? new Material[0] : (Material[])value.Clone(); }
        }
        Material Own(int i)
        {
            if (mats[i] == null || mats[i].owner == this) return mats[i];
            mats = (Material[])mats.Clone();
            mats[i] = new Material(mats[i]) { owner = this };
            return mats[i];
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        float startWidth = 1f, endWidth = 1f;
        public void SetVertexCount(int count) { System.Array.Resize(ref points, count); }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class Material : Object
    {
        internal Renderer owner;
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Material() { }
        public Material(Material source)
        {
            name = source.name; color = source.color; mainTexture = source.mainTexture; mainTextureScale = source.mainTextureScale;
        }
        // The blank placeholder shader has a main color and a main texture.
        public bool HasProperty(string propertyName) { return propertyName == "_Color" || propertyName == "_MainTex"; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        /// <summary>
        /// Width and height are ignored and no size is kept, where Unity creates a texture of that
        /// size.
        /// </summary>
        public Texture2D(int width, int height) { }
        // A blank placeholder: white everywhere.
        public Color GetPixel(int x, int y) { return Color.white; }
    }

    public class Sprite : Object { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public float characterSize = 1f;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
        public static FogMode fogMode;
        public static Material skybox;

        static RenderSettings() { Engine.ResetHooks.Add(typeof(RenderSettings).GetMethod("ResetState", BindingFlags.Static | BindingFlags.NonPublic)); ResetState(); }
        static void ResetState()
        {
            fog = false; fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); fogDensity = 0.01f; fogMode = FogMode.ExponentialSquared; skybox = null;
        }
    }

    public static class QualitySettings
    {
        static int level;
        /// <summary>
        /// The names are a fixed list of six levels, where Unity returns the quality levels set up
        /// for the project.
        /// </summary>
        public static string[] names { get { return new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" }; } }

        static QualitySettings() { Engine.ResetHooks.Add(typeof(QualitySettings).GetMethod("ResetState", BindingFlags.Static | BindingFlags.NonPublic)); }
        static void ResetState() { level = 0; }

        public static int GetQualityLevel() { return level; }
        /// <summary>
        /// applyExpensiveChanges is ignored and nothing but the stored level number changes, where
        /// Unity applies the level's settings.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = Mathf.Clamp(index, 0, names.Length - 1); }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public class Gradient
    {
        GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = (GradientColorKey[])colorKeys.Clone();
            this.alphaKeys = (GradientAlphaKey[])alphaKeys.Clone();
            System.Array.Sort(this.colorKeys, (a, b) => a.time.CompareTo(b.time));
            System.Array.Sort(this.alphaKeys, (a, b) => a.time.CompareTo(b.time));
        }

        // Colour and alpha each blend linearly between the keys around time.
        public Color Evaluate(float time)
        {
            Color c = Blend(colorKeys.Length, i => colorKeys[i].time, i => colorKeys[i].color, time);
            c.a = Blend(alphaKeys.Length, i => alphaKeys[i].time, i => new Color(0, 0, 0, alphaKeys[i].alpha), time).a;
            return c;
        }
        static Color Blend(int n, System.Func<int, float> at, System.Func<int, Color> value, float t)
        {
            if (n == 0) return Color.white;
            if (t <= at(0)) return value(0);
            for (int i = 1; i < n; i++)
                if (t <= at(i)) return Color.Lerp(value(i - 1), value(i), (t - at(i - 1)) / System.Math.Max(at(i) - at(i - 1), 1e-6f));
            return value(n - 1);
        }
    }
}
