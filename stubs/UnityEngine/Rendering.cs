// Stand-in for the engine's rendering side: Camera (Camera.main, field of view, far plane,
// ScreenPointToRay through a plain perspective), Screen, the legacy screen GUI (GUI.color,
// GUITexture, GUIText with rectangles in pixels), Texture2D, Material, Mesh, MeshFilter,
// Renderer, RenderSettings, QualitySettings and Terrain (flat). Nothing is drawn; each keeps
// what the game set so that the host can show it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;

        // The enabled camera of an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Component c in Host.sceneComponents)
                    if (c is Camera cam && cam.enabled && !cam.destroyed && cam.gameObject.activeInHierarchy && cam.tag == "MainCamera")
                        return cam;
                return null;
            }
        }

        // From the camera's position through the screen point; the screen centre gives the
        // camera's forward.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tanHalf = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float nx = Screen.width > 0 ? position.x / Screen.width * 2f - 1f : 0f;
            float ny = Screen.height > 0 ? position.y / Screen.height * 2f - 1f : 0f;
            Transform t = transform;
            float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
            Vector3 dir = t.forward + t.right * (nx * tanHalf * aspect) + t.up * (ny * tanHalf);
            return new Ray(t.position, dir);
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static bool lockCursor;
        internal static void ResetState() { width = 1280; height = 720; lockCursor = false; }
    }

    public static class GUI
    {
        public static Color color = Color.white;
    }

    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect() => new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0);
        public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
    }

    // The transform's x and y place the texture in the viewport (0 to 1); pixelInset offsets
    // and sizes it in pixels.
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public override Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { name = "Default-Material"; }
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Mesh : Object
    {
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    }

    public class MeshFilter : Component
    {
        Mesh shared;
        public Mesh mesh { get => shared ??= new Mesh(); set => shared = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared = new Material();
        bool ownMaterial;

        // The first read makes this renderer's own copy, so a tint touches only it.
        public Material material
        {
            get
            {
                if (!ownMaterial) { shared = shared != null ? new Material(shared) : new Material(); ownMaterial = true; }
                return shared;
            }
            set { shared = value; ownMaterial = true; }
        }
        internal override void AfterCopy() => ownMaterial = false;

        // World box around the mesh's bounds (or, with no mesh, the transform's scale).
        public Bounds bounds
        {
            get
            {
                MeshFilter mf = GetComponent<MeshFilter>();
                Bounds local = mf != null ? mf.mesh.bounds : new Bounds(Vector3.zero, Vector3.one);
                Vector3 lo = local.min, hi = local.max;
                var b = new Bounds(transform.TransformPoint(lo), Vector3.zero);
                for (int i = 1; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) != 0 ? hi.x : lo.x, (i & 2) != 0 ? hi.y : lo.y, (i & 4) != 0 ? hi.z : lo.z)));
                return b;
            }
        }
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        internal static void ResetState() => level = 0;
    }

    // A flat terrain at its transform's height.
    public class Terrain : Behaviour
    {
        public float detailObjectDensity = 1f;

        public static Terrain activeTerrain { get { Terrain[] all = activeTerrains; return all.Length > 0 ? all[0] : null; } }
        public static Terrain[] activeTerrains
        {
            get
            {
                var l = new List<Terrain>();
                foreach (Component c in Host.sceneComponents)
                    if (c is Terrain t && t.enabled && !t.destroyed && t.gameObject.activeInHierarchy) l.Add(t);
                return l.ToArray();
            }
        }

        public float SampleHeight(Vector3 worldPosition) => transform.position.y;
    }
}
