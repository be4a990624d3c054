// Part of the Unity engine stand-in (headless): cameras, renderers, sprites, textures, meshes and line
// renderers. Nothing is drawn; they keep the state the code reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        [SerializeField] internal int m_Width;
        [SerializeField] internal int m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public class Texture2D : Texture
    {
        Color32[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        /// <summary>
        /// The textureFormat and mipChain arguments are ignored, and pixels are always stored as
        /// Color32. Unity creates the texture in the requested format, with or without mipmaps.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color32[Math.Max(0, width * height)];
        }

        internal Texture2D() : this(2, 2) { }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            m_Pixels[y * m_Width + x] = color;
        }

        /// <summary>Reads from RenderTexture.active; nothing is rendered, so the pixels come out clear.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, Color.clear);
        }

        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        /// <summary>
        /// The depth argument is ignored, so no depth buffer size is kept. Unity allocates a depth
        /// buffer of that many bits.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
        }

        internal RenderTexture() : this(256, 256, 24) { }
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] float m_WidthMultiplier = 1f;

        public float widthMultiplier { get { return m_WidthMultiplier; } set { m_WidthMultiplier = value; } }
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
        readonly List<int[]> m_SubMeshes = new List<int[]> { new int[0] };

        public Mesh() { }

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_UV.Clone(); } set { m_UV = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }

        public int subMeshCount
        {
            get { return m_SubMeshes.Count; }
            set
            {
                while (m_SubMeshes.Count < value) m_SubMeshes.Add(new int[0]);
                while (m_SubMeshes.Count > Math.Max(1, value)) m_SubMeshes.RemoveAt(m_SubMeshes.Count - 1);
            }
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            if (submesh >= m_SubMeshes.Count) subMeshCount = submesh + 1;
            m_SubMeshes[submesh] = (int[])triangles.Clone();
        }

        /// <summary>Nothing reads the bounds.</summary>
        public void RecalculateBounds() { }

        /// <summary>
        /// Only vertices, the first UV channel and triangles are combined, since this mesh keeps no
        /// other data. Unity also combines normals, colours, tangents and the other UV channels.
        /// </summary>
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
            m_SubMeshes.Clear();
            if (mergeSubMeshes) m_SubMeshes.Add(merged.ToArray());
            else if (subs.Count == 0) m_SubMeshes.Add(new int[0]);
            else m_SubMeshes.AddRange(subs);
        }
    }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
    }

    public class Camera : Behaviour
    {
        static readonly List<Camera> s_Cameras = new List<Camera>();

        /// <summary>
        /// A camera here starts orthographic with size 1. A camera that Unity adds starts in
        /// perspective mode, with an orthographic size of 5.
        /// </summary>
        [SerializeField] bool m_Orthographic = true;
        [SerializeField] float m_OrthographicSize = 1f;
        [SerializeField] float m_FieldOfView = 60f;
        [SerializeField] Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
        [SerializeField] RenderTexture m_TargetTexture;

        public Camera() { s_Cameras.Add(this); }

        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }

        public int pixelWidth { get { return m_TargetTexture != null ? m_TargetTexture.width : (int)(Screen.width * m_Rect.width); } }
        public int pixelHeight { get { return m_TargetTexture != null ? m_TargetTexture.height : (int)(Screen.height * m_Rect.height); } }
        /// <summary>
        /// The aspect setter is empty, so assigning aspect has no effect and the value is always
        /// derived from pixelWidth and pixelHeight. In Unity the assigned value overrides that
        /// ratio until ResetAspect is called.
        /// </summary>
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

        /// <summary>Nothing is drawn.</summary>
        public void Render() { }
    }
}
