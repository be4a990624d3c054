// Part of the Unity engine stand-in (headless): cameras, renderers, sprites, textures, meshes, line
// renderers, particle systems and colliders. Nothing is drawn; they keep the state the code reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, BGRA32 = 14 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

    public class Texture : Object
    {
        [SerializeField] internal int m_Width;
        [SerializeField] internal int m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
    }

    public class Texture2D : Texture
    {
        Color32[] m_Pixels;
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            format = textureFormat;
            m_Pixels = new Color32[Math.Max(0, width * height)];
        }

        internal Texture2D() : this(2, 2) { }

        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.SetPixels32(Fill(16, new Color32(255, 255, 255, 255))); return t; } }
        public static Texture2D blackTexture { get { var t = new Texture2D(4, 4); t.SetPixels32(Fill(16, new Color32(0, 0, 0, 255))); return t; } }

        static Color32[] Fill(int n, Color32 c) { var a = new Color32[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }

        public Color GetPixel(int x, int y)
        {
            if (m_Pixels.Length == 0) return Color.clear;
            x = Mathf.Clamp(x, 0, m_Width - 1); y = Mathf.Clamp(y, 0, m_Height - 1);
            return m_Pixels[y * m_Width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            m_Pixels[y * m_Width + x] = color;
        }

        public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
        public void SetPixels32(Color32[] colors) { if (colors.Length == m_Pixels.Length) m_Pixels = (Color32[])colors.Clone(); }

        public Color[] GetPixels()
        {
            var result = new Color[m_Pixels.Length];
            for (int i = 0; i < result.Length; i++) result[i] = m_Pixels[i];
            return result;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != m_Pixels.Length) return;
            for (int i = 0; i < colors.Length; i++) m_Pixels[i] = colors[i];
        }

        /// <summary>Reads from RenderTexture.active; nothing is rendered, so the pixels come out clear.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, Color.clear);
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { ReadPixels(source, destX, destY); }

        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        public bool Resize(int width, int height)
        {
            m_Width = width; m_Height = height;
            m_Pixels = new Color32[Math.Max(0, width * height)];
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }

        internal RenderTexture() : this(256, 256, 24) { }

        public bool Create() { return true; }
        public void Release() { }
        public bool IsCreated() { return true; }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static int PropertyToID(string name) { return Animator.StringToHash(name); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            mainTexture = source.mainTexture;
            foreach (var kv in source.m_Properties) m_Properties[kv.Key] = kv.Value;
        }
        internal Material() { }

        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;

        public void SetFloat(string name, float value) { m_Properties[name] = value; }
        public float GetFloat(string name) { object v; return m_Properties.TryGetValue(name, out v) && v is float f ? f : 0f; }
        public void SetColor(string name, Color value) { m_Properties[name] = value; }
        public Color GetColor(string name) { object v; return m_Properties.TryGetValue(name, out v) && v is Color c ? c : Color.clear; }
        public void SetTexture(string name, Texture value) { m_Properties[name] = value; }
        public Texture GetTexture(string name) { object v; return m_Properties.TryGetValue(name, out v) ? v as Texture : null; }
        public void SetVector(string name, Vector4 value) { m_Properties[name] = value; }
        public bool HasProperty(string name) { return m_Properties.ContainsKey(name); }
    }

    public class Sprite : Object
    {
        [SerializeField] internal Rect m_Rect = new Rect(0f, 0f, 100f, 100f);
        [SerializeField] internal Texture2D m_Texture;
        [SerializeField] internal float m_PixelsPerUnit = 100f;

        public Rect rect { get { return m_Rect; } }
        public Rect textureRect { get { return m_Rect; } }
        public Texture2D texture { get { return m_Texture; } }
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
        public Vector2 pivot { get { return new Vector2(m_Rect.width / 2f, m_Rect.height / 2f); } }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(m_Rect.width / m_PixelsPerUnit, m_Rect.height / m_PixelsPerUnit, 0f)); } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { m_Texture = texture, m_Rect = rect, m_PixelsPerUnit = pixelsPerUnit };
        }
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material m_Material;
        [SerializeField] int m_SortingOrder;
        [SerializeField] string m_SortingLayerName = "Default";

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }
        public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
        public Material sharedMaterial { get { return m_Material; } set { m_Material = value; } }
        public Material[] materials { get { return new[] { material }; } set { m_Material = value != null && value.Length > 0 ? value[0] : null; } }
        public Material[] sharedMaterials { get { return m_Material == null ? new Material[0] : new[] { m_Material }; } set { m_Material = value != null && value.Length > 0 ? value[0] : null; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }
        public int sortingLayerID { get; set; }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_FlipX;
        [SerializeField] bool m_FlipY;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
        public bool flipY { get { return m_FlipY; } set { m_FlipY = value; } }
        public Vector2 size { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        [SerializeField] float m_WidthMultiplier = 1f;
        [SerializeField] Vector3[] m_Positions = new Vector3[0];
        [SerializeField] Color m_StartColor = Color.white;
        [SerializeField] Color m_EndColor = Color.white;

        public float widthMultiplier { get { return m_WidthMultiplier; } set { m_WidthMultiplier = value; } }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get { return m_StartColor; } set { m_StartColor = value; } }
        public Color endColor { get { return m_EndColor; } set { m_EndColor = value; } }
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { Array.Resize(ref m_Positions, Math.Max(0, value)); }
        }

        [Obsolete("Use positionCount")]
        public int numPositions { get { return positionCount; } set { positionCount = value; } }

        public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < m_Positions.Length) m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return index >= 0 && index < m_Positions.Length ? m_Positions[index] : Vector3.zero; }
        public void SetPositions(Vector3[] positions) { m_Positions = (Vector3[])positions.Clone(); }
        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, m_Positions.Length);
            Array.Copy(m_Positions, positions, n);
            return n;
        }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { m_StartColor = start; m_EndColor = end; }
        public void SetVertexCount(int count) { positionCount = count; }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector2[] m_UV = new Vector2[0];
        Color[] m_Colors = new Color[0];
        Vector3[] m_Normals = new Vector3[0];
        readonly List<int[]> m_SubMeshes = new List<int[]> { new int[0] };
        Bounds m_Bounds;

        public Mesh() { }

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_UV.Clone(); } set { m_UV = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
        public Color[] colors { get { return (Color[])m_Colors.Clone(); } set { m_Colors = value == null ? new Color[0] : (Color[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
        public int vertexCount { get { return m_Vertices.Length; } }
        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }

        public int subMeshCount
        {
            get { return m_SubMeshes.Count; }
            set
            {
                while (m_SubMeshes.Count < value) m_SubMeshes.Add(new int[0]);
                while (m_SubMeshes.Count > Math.Max(1, value)) m_SubMeshes.RemoveAt(m_SubMeshes.Count - 1);
            }
        }

        public int[] triangles
        {
            get
            {
                var all = new List<int>();
                foreach (var s in m_SubMeshes) all.AddRange(s);
                return all.ToArray();
            }
            set
            {
                m_SubMeshes.Clear();
                m_SubMeshes.Add(value == null ? new int[0] : (int[])value.Clone());
            }
        }

        public int[] GetTriangles(int submesh) { return (int[])m_SubMeshes[submesh].Clone(); }

        public void SetTriangles(int[] triangles, int submesh)
        {
            if (submesh >= m_SubMeshes.Count) subMeshCount = submesh + 1;
            m_SubMeshes[submesh] = (int[])triangles.Clone();
        }

        public void SetTriangles(List<int> triangles, int submesh) { SetTriangles(triangles.ToArray(), submesh); }
        public void SetVertices(List<Vector3> inVertices) { vertices = inVertices.ToArray(); }
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); }

        public void Clear()
        {
            m_Vertices = new Vector3[0]; m_UV = new Vector2[0]; m_Colors = new Color[0]; m_Normals = new Vector3[0];
            m_SubMeshes.Clear(); m_SubMeshes.Add(new int[0]);
            m_Bounds = new Bounds();
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { m_Bounds = new Bounds(); return; }
            Vector3 min = m_Vertices[0], max = m_Vertices[0];
            foreach (var v in m_Vertices) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
            var b = new Bounds();
            b.SetMinMax(min, max);
            m_Bounds = b;
        }

        public void RecalculateNormals()
        {
            m_Normals = new Vector3[m_Vertices.Length];
            for (int i = 0; i < m_Normals.Length; i++) m_Normals[i] = Vector3.back;
        }

        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }

        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }

        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var verts = new List<Vector3>();
            var uvs = new List<Vector2>();
            var subs = new List<int[]>();
            var merged = new List<int>();
            foreach (var ci in combine)
            {
                if (ci.mesh == null) continue;
                int offset = verts.Count;
                Matrix4x4 m = ci.transform;
                foreach (var v in ci.mesh.m_Vertices) verts.Add(useMatrices ? m.MultiplyPoint3x4(v) : v);
                var meshUv = ci.mesh.m_UV;
                for (int i = 0; i < ci.mesh.m_Vertices.Length; i++) uvs.Add(i < meshUv.Length ? meshUv[i] : Vector2.zero);
                int[] tris = ci.mesh.m_SubMeshes[Mathf.Clamp(ci.subMeshIndex, 0, ci.mesh.m_SubMeshes.Count - 1)];
                var shifted = new int[tris.Length];
                for (int i = 0; i < tris.Length; i++) shifted[i] = tris[i] + offset;
                if (mergeSubMeshes) merged.AddRange(shifted); else subs.Add(shifted);
            }
            m_Vertices = verts.ToArray();
            m_UV = uvs.ToArray();
            m_Colors = new Color[0];
            m_Normals = new Vector3[0];
            m_SubMeshes.Clear();
            if (mergeSubMeshes) m_SubMeshes.Add(merged.ToArray());
            else if (subs.Count == 0) m_SubMeshes.Add(new int[0]);
            else m_SubMeshes.AddRange(subs);
            RecalculateBounds();
        }
    }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }

    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;
        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }
        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }

    public class Camera : Behaviour
    {
        static readonly List<Camera> s_Cameras = new List<Camera>();

        [SerializeField] bool m_Orthographic = true;
        [SerializeField] float m_OrthographicSize = 1f;
        [SerializeField] float m_FieldOfView = 60f;
        [SerializeField] float m_NearClipPlane = 0.3f;
        [SerializeField] float m_FarClipPlane = 1000f;
        [SerializeField] float m_Depth;
        [SerializeField] int m_CullingMask = -1;
        [SerializeField] Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        [SerializeField] CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        [SerializeField] Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
        [SerializeField] RenderTexture m_TargetTexture;

        public Camera() { s_Cameras.Add(this); }

        public static Camera main
        {
            get
            {
                foreach (var c in allCameras) if (c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        public static Camera current { get { return allCameras.Length > 0 ? allCameras[0] : null; } }

        public static Camera[] allCameras
        {
            get
            {
                s_Cameras.RemoveAll(c => c.destroyed);
                var list = new List<Camera>();
                foreach (var c in s_Cameras)
                    if (c.gameObject != null && c.enabled && c.gameObject.activeInHierarchy) list.Add(c);
                return list.ToArray();
            }
        }

        public static int allCamerasCount { get { return allCameras.Length; } }

        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
        public float depth { get { return m_Depth; } set { m_Depth = value; } }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
        public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }
        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }
        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
        public bool useOcclusionCulling { get; set; } = true;

        public int pixelWidth { get { return m_TargetTexture != null ? m_TargetTexture.width : (int)(Screen.width * m_Rect.width); } }
        public int pixelHeight { get { return m_TargetTexture != null ? m_TargetTexture.height : (int)(Screen.height * m_Rect.height); } }
        public Rect pixelRect { get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, pixelWidth, pixelHeight); } }
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } set { } }

        float HalfHeightAt(float distance)
        {
            return m_Orthographic ? m_OrthographicSize : distance * (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfH = HalfHeightAt(local.z);
            float halfW = halfH * aspect;
            if (halfH == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / halfW * 0.5f + 0.5f, local.y / halfH * 0.5f + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfH = HalfHeightAt(position.z);
            float halfW = halfH * aspect;
            var local = new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth + m_Rect.x * Screen.width, v.y * pixelHeight + m_Rect.y * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var v = new Vector3((position.x - m_Rect.x * Screen.width) / Math.Max(1, pixelWidth), (position.y - m_Rect.y * Screen.height) / Math.Max(1, pixelHeight), position.z);
            return ViewportToWorldPoint(v);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / Math.Max(1, pixelWidth), position.y / Math.Max(1, pixelHeight), position.z); }
        public Vector3 ViewportToScreenPoint(Vector3 position) { return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z); }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane + 1f));
            return new Ray(near, far - near);
        }

        public Ray ViewportPointToRay(Vector3 position) { return ScreenPointToRay(ViewportToScreenPoint(position)); }

        /// <summary>Nothing is drawn.</summary>
        public void Render() { }
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;
        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(m_Center), Vector3.Scale(m_Size, transform.lossyScale)); } }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = Vector2.one;
        public Vector2 size { get { return m_Size; } set { m_Size = value; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public float gravityScale { get; set; } = 1f;
        public Vector2 velocity { get; set; }
    }
}
