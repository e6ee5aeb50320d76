// Stand-in for the Unity engine: the built-in components and assets the scripts touch. They keep
// their state (text, colour, line points, played flags, constraints...) and draw nothing; the 2D
// colliders compute their bounds from the transform, and Physics2D.Raycast does the real geometry.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    // ---------------------------------------------------------------- rendering

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    /// <summary>Keeps its points: GetPosition reads back what SetPosition stored.</summary>
    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return m_Positions[index];
        }
    }

    /// <summary>Records that it was played (PlayCount).</summary>
    public class ParticleSystem : Component
    {
        public int PlayCount;

        public void Play()
        {
            PlayCount++;
        }
    }

    /// <summary>Keeps the triggers set.</summary>
    public class Animator : Behaviour
    {
        public List<string> Triggers = new List<string>();

        public void SetTrigger(string name)
        {
            Triggers.Add(name);
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture;
        public int RenderCount;

        /// <summary>Renders nothing: a target texture stays blank. Counts the calls.</summary>
        public void Render()
        {
            // Unlike Unity, where Render draws the scene into the camera's target texture or onto
            // the screen, this only increments RenderCount, so a target texture is never drawn
            // into.
            RenderCount++;
        }
    }

    // ---------------------------------------------------------------- assets

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }

    /// <summary>Holds RGBA pixels; ReadPixels copies the active render target (blank), EncodeToPNG writes a real PNG.</summary>
    public class Texture2D : Texture
    {
        Color[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false)
        {
        }

        /// <summary>
        /// Format and mipChain are ignored here: pixels are always kept as Color values and
        /// EncodeToPNG always writes 8-bit RGBA, whereas Unity stores the texture in the format
        /// asked for.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            // With no active render texture Unity reads from the screen, but this stub writes
            // black instead; from an active one it writes Color.clear, since nothing is ever drawn
            // into it.
            RenderTexture rt = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    int tx = destX + x, ty = destY + y;
                    if (tx < width && ty < height)
                        m_Pixels[ty * width + tx] = (object)rt == null ? Color.black : rt.GetPixel((int)source.x + x, (int)source.y + y);
                }
            }
        }

        /// <summary>
        /// This body is empty: Unity's Apply uploads the changed pixels to the GPU, but here the
        /// pixels are only ever read back from m_Pixels, so nothing needs uploading.
        /// </summary>
        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color c = m_Pixels[y * width + x];
                    raw.WriteByte(ToByte(c.r));
                    raw.WriteByte(ToByte(c.g));
                    raw.WriteByte(ToByte(c.b));
                    raw.WriteByte(ToByte(c.a));
                }
            }
            MemoryStream zipped = new MemoryStream();
            using (ZLibStream z = new ZLibStream(zipped, CompressionLevel.Fastest, true))
                raw.WriteTo(z);

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            WriteBE(header, 0, (uint)width);
            WriteBE(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", zipped.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte ToByte(float f)
        {
            return (byte)Math.Round(Mathf.Clamp01(f) * 255f);
        }

        static void WriteBE(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] len = new byte[4];
            WriteBE(len, 0, (uint)data.Length);
            s.Write(len, 0, 4);
            byte[] body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++)
                body[i] = (byte)type[i];
            Array.Copy(data, 0, body, 4, data.Length);
            s.Write(body, 0, body.Length);
            byte[] crc = new byte[4];
            WriteBE(crc, 0, Crc32(body));
            s.Write(crc, 0, 4);
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }

    /// <summary>A render target; nothing draws into it, so its pixels stay clear.</summary>
    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        internal Color GetPixel(int x, int y)
        {
            return Color.clear;
        }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // Texture, rect and pivot are ignored and a bare Sprite comes back, unlike Unity,
            // whose sprite keeps that texture and rectangle.
            return new Sprite();
        }
    }

    public class TextAsset : Object
    {
        string m_Text;

        internal TextAsset(byte[] bytes)
        {
            m_Text = System.Text.Encoding.UTF8.GetString(bytes);
        }

        public string text { get { return m_Text; } }
    }

    // ---------------------------------------------------------------- 2D physics (no solver)

    [Flags]
    public enum RigidbodyConstraints2D
    {
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezePosition = 3
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
        /// <summary>
        /// The velocity is only stored: nothing applies velocity or gravityScale to the transform,
        /// unlike Unity's physics step, which moves a dynamic body.
        /// </summary>
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1f;
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class AnchoredJoint2D : Joint2D
    {
    }

    public class HingeJoint2D : AnchoredJoint2D
    {
    }

    public class Collider : Component
    {
        /// <summary>A zero-size box at the transform's world position.</summary>
        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset = Vector2.zero;

        /// <summary>A zero-size box at the offset from the transform (BoxCollider2D gives a size).</summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(offset), Vector3.zero); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        /// <summary>Centre at the offset from the transform, size scaled by the world scale (rotation ignored).</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(offset), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
            }
        }
    }

    public class Collision2D
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
    }

    public struct RaycastHit2D
    {
        internal Collider2D m_Collider;

        public Vector2 point;

        public Collider2D collider { get { return m_Collider; } }
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled collider on an active object of the masked layers whose box the
        /// ray crosses within distance. A ray that starts inside a box hits it at the origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D();
            Vector2 dir = direction.normalized;
            if (dir.sqrMagnitude == 0f)
                return best;
            float bestT = float.PositiveInfinity;
            foreach (Object o in Engine.FindObjects(typeof(Collider2D)))
            {
                Collider2D col = (Collider2D)o;
                if (!col.enabled || (layerMask & (1 << col.gameObject.layer)) == 0)
                    continue;
                Bounds b = col.bounds;
                float t;
                if (!RayBox(origin, dir, b.min, b.max, out t))
                    continue;
                if (t <= distance && t < bestT)
                {
                    bestT = t;
                    best.m_Collider = col;
                    best.point = origin + dir * t;
                }
            }
            return best;
        }

        /// <summary>Slab test of a ray against an axis-aligned box in x and y.</summary>
        static bool RayBox(Vector2 o, Vector2 d, Vector2 min, Vector2 max, out float tHit)
        {
            float tNear = 0f, tFar = float.PositiveInfinity;
            tHit = 0f;
            for (int axis = 0; axis < 2; axis++)
            {
                float oa = axis == 0 ? o.x : o.y;
                float da = axis == 0 ? d.x : d.y;
                float lo = axis == 0 ? min.x : min.y;
                float hi = axis == 0 ? max.x : max.y;
                if (Math.Abs(da) < 1e-9f)
                {
                    if (oa < lo || oa > hi)
                        return false;
                    continue;
                }
                float t1 = (lo - oa) / da;
                float t2 = (hi - oa) / da;
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                }
                if (t1 > tNear)
                    tNear = t1;
                if (t2 < tFar)
                    tFar = t2;
                if (tNear > tFar)
                    return false;
            }
            tHit = tNear;
            return true;
        }
    }
}
