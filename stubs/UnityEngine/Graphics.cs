// Stand-in for the engine's drawing API: Graphics.Blit copies pixels between textures, materials hold
// their shader's property values, renderers hold materials. No shader runs: a blit through a
// material stands in for a blur shader's pass.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Graphics
    {
        // Copies source into dest, resampled to dest's size: each dest pixel is the mean of the source
        // pixels it covers (the nearest one when enlarging). A null dest is the screen, which the
        // stand-in does not hold.
        public static void Blit(Texture source, RenderTexture dest)
        {
            if (source == null || dest == null)
            {
                return;
            }
            Color[] result = new Color[dest.width * dest.height];
            for (int y = 0; y < dest.height; y++)
            {
                int y0 = y * source.height / dest.height;
                int y1 = Math.Max(y0 + 1, (y + 1) * source.height / dest.height);
                for (int x = 0; x < dest.width; x++)
                {
                    int x0 = x * source.width / dest.width;
                    int x1 = Math.Max(x0 + 1, (x + 1) * source.width / dest.width);
                    Color sum = new Color(0, 0, 0, 0);
                    for (int sy = y0; sy < y1; sy++)
                    {
                        for (int sx = x0; sx < x1; sx++)
                        {
                            sum = Add(sum, source.PixelClamped(sx, sy), 1f);
                        }
                    }
                    result[y * dest.width + x] = Add(new Color(0, 0, 0, 0), sum, 1f / ((x1 - x0) * (y1 - y0)));
                }
            }
            dest.m_Pixels = result;
        }

        // One box blur pass (in place of the material's shader): source resampled to dest's size, then
        // each pixel becomes the mean of the 3x3 pixels around it, spaced by the material's _BlurSize
        // (1 when not set), edges clamped.
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            if (source == null || dest == null)
            {
                return;
            }
            Blit(source, dest);
            int step = Math.Max(1, (int)Math.Round(mat.GetFloat("_BlurSize", 1f)));
            Color[] result = new Color[dest.m_Pixels.Length];
            for (int y = 0; y < dest.height; y++)
            {
                for (int x = 0; x < dest.width; x++)
                {
                    Color sum = new Color(0, 0, 0, 0);
                    for (int dy = -1; dy <= 1; dy++)
                    {
                        for (int dx = -1; dx <= 1; dx++)
                        {
                            sum = Add(sum, dest.PixelClamped(x + dx * step, y + dy * step), 1f / 9f);
                        }
                    }
                    result[y * dest.width + x] = sum;
                }
            }
            dest.m_Pixels = result;
        }

        static Color Add(Color sum, Color c, float weight)
        {
            return new Color(sum.r + c.r * weight, sum.g + c.g * weight, sum.b + c.b * weight, sum.a + c.a * weight);
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> s_PropertyIDs = new Dictionary<string, int>();

        // No shader is compiled here: every shader the game names is taken to be in the build.
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }

        public static int PropertyToID(string name)
        {
            if (!s_PropertyIDs.TryGetValue(name, out int id))
            {
                id = s_PropertyIDs.Count + 1;
                s_PropertyIDs[name] = id;
            }
            return id;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();

        public Material(Shader shader)
        {
            name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            name = source.name;
            m_Values = new Dictionary<int, object>(source.m_Values);
        }

        public void SetFloat(string name, float value)
        {
            m_Values[Shader.PropertyToID(name)] = value;
        }

        internal float GetFloat(string name, float fallback)
        {
            return m_Values.TryGetValue(Shader.PropertyToID(name), out object value) ? (float)value : fallback;
        }

        public void SetVector(int nameID, Vector4 value)
        {
            m_Values[nameID] = value;
        }

        public Vector4 GetVector(string name)
        {
            return m_Values.TryGetValue(Shader.PropertyToID(name), out object value) ? (Vector4)value : new Vector4(0, 0, 0, 0);
        }

        public void SetTexture(string name, Texture value)
        {
            m_Values[Shader.PropertyToID(name)] = value;
        }
    }

    public class Renderer : Component
    {
        Material m_Material;
        bool m_OwnMaterial;

        public Material sharedMaterial
        {
            get { return m_Material; }
            set
            {
                m_Material = value;
                m_OwnMaterial = false;
            }
        }

        // The first read gives this renderer its own copy of the shared material, as the engine does.
        public Material material
        {
            get
            {
                if (!m_OwnMaterial && m_Material != null)
                {
                    m_Material = new Material(m_Material);
                    m_OwnMaterial = true;
                }
                return m_Material;
            }
            set
            {
                m_Material = value;
                m_OwnMaterial = true;
            }
        }
    }
}
