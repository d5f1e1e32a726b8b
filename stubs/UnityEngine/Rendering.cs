// Stand-in for the Unity engine: renderers, meshes, materials and shaders (they hold state; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] mats;

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Always false here; in Unity it is true while some camera sees the renderer.
        /// </summary>
        public bool isVisible => false;
        public bool receiveShadows { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public Material sharedMaterial { get { return sharedMaterials[0]; } set { mats = new[] { value }; } }
        public Material[] sharedMaterials { get { return mats ??= new[] { new Material((Shader)null) }; } set { mats = value; } }
        /// <summary>
        /// Returns the shared material, unlike Unity, which copies it for this renderer on first
        /// access.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class MeshFilter : Component
    {
        Mesh m;
        /// <summary>
        /// Returns the shared mesh, unlike Unity, which copies a shared mesh for this filter on
        /// first access.
        /// </summary>
        public Mesh mesh { get { return m ??= new Mesh(); } set { m = value; } }
        public Mesh sharedMesh { get { return m; } set { m = value; } }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public int[] triangles { get; set; } = new int[0];

        /// <summary>
        /// mergeSubMeshes is ignored, and uv and colors are not combined.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
        {
            List<Vector3> v = new List<Vector3>();
            List<int> t = new List<int>();
            foreach (CombineInstance c in combine)
            {
                if (c.mesh == null) continue;
                int start = v.Count;
                foreach (Vector3 p in c.mesh.vertices) v.Add(c.transform.MultiplyPoint3x4(p));
                foreach (int i in c.mesh.triangles) t.Add(start + i);
            }
            vertices = v.ToArray();
            triangles = t.ToArray();
        }
        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; uv2 = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public string[] shaderKeywords { get; set; } = new string[0];
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        Material() : this((Shader)null) { }
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { shader = source.shader; CopyPropertiesFromMaterial(source); name = source.name; }

        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => props.TryGetValue(n, out object v) && v is float f ? f : 0f;
        public void SetInt(string n, int v) => props[n] = (float)v;
        public void SetColor(string n, Color v) => props[n] = v;
        public Color GetColor(string n) => props.TryGetValue(n, out object v) && v is Color c ? c : Color.white;
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public void SetTexture(string n, Texture v) => props[n] = v;
        public void SetTextureOffset(string n, Vector2 v) => props[n + "_ST_Offset"] = v;
        public Texture GetTexture(string n) => props.TryGetValue(n, out object v) ? v as Texture : null;
        public void CopyPropertiesFromMaterial(Material m) { foreach (KeyValuePair<string, object> kv in m.props) props[kv.Key] = kv.Value; renderQueue = m.renderQueue; }
        public void EnableKeyword(string k) { List<string> l = new List<string>(shaderKeywords); if (!l.Contains(k)) l.Add(k); shaderKeywords = l.ToArray(); }
    }

    public sealed class Shader : Object
    {
        public bool isSupported => true;
        /// <summary>
        /// Never null here, even for an unknown name; Unity returns null then.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
