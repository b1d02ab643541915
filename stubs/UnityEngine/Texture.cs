// Stand-in for the engine's textures: a texture holds its pixels (rows from the bottom up, as the
// engine orders them) and nothing is uploaded to a graphics device. Render textures come from a pool
// of temporaries; EncodeToPNG writes a real PNG of a texture's pixels.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
    }

    public class Texture : Object
    {
        internal Color[] m_Pixels;

        internal Texture(int width, int height)
        {
            this.width = Math.Max(1, width);
            this.height = Math.Max(1, height);
            m_Pixels = new Color[this.width * this.height];
        }

        public int width { get; }

        public int height { get; }

        // The pixel at (x, y), the coordinates clamped to the edges.
        internal Color PixelClamped(int x, int y)
        {
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return m_Pixels[y * width + x];
        }
    }

    public class Texture2D : Texture
    {
        readonly TextureFormat m_Format;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height)
        {
            m_Format = textureFormat;
        }

        public Color[] GetPixels()
        {
            return (Color[])m_Pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
        }

        // Copies the source rectangle of the active render texture to (destX, destY) of this texture.
        // The screen itself is not held, so with no active render texture nothing is read.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture from = RenderTexture.active;
            if (from == null)
            {
                return;
            }
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
                    if (sx >= 0 && sy >= 0 && sx < from.width && sy < from.height && dx < width && dy < height)
                    {
                        m_Pixels[dy * width + dx] = from.m_Pixels[sy * from.width + sx];
                    }
                }
            }
        }

        // Uploads the pixels to the graphics device: there is none, the pixels are already held.
        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            bool alpha = m_Format != TextureFormat.RGB24;
            int channels = alpha ? 4 : 3;
            MemoryStream raw = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[1 + width * channels];
                // PNG rows go top down, with filter type 0 (none) in front of each.
                for (int y = height - 1; y >= 0; y--)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Color c = m_Pixels[y * width + x];
                        int i = 1 + x * channels;
                        row[i] = ToByte(c.r);
                        row[i + 1] = ToByte(c.g);
                        row[i + 2] = ToByte(c.b);
                        if (alpha)
                        {
                            row[i + 3] = ToByte(c.a);
                        }
                    }
                    zlib.Write(row, 0, row.Length);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = (byte)(alpha ? 6 : 2);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte ToByte(float value)
        {
            return (byte)Math.Clamp((int)Math.Round(value * 255f), 0, 255);
        }

        static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] typed = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, typed, 0);
            Array.Copy(data, 0, typed, 4, data.Length);
            byte[] word = new byte[4];
            WriteBigEndian(word, 0, (uint)data.Length);
            stream.Write(word, 0, 4);
            stream.Write(typed, 0, typed.Length);
            WriteBigEndian(word, 0, Crc32(typed));
            stream.Write(word, 0, 4);
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }

    public class RenderTexture : Texture
    {
        static readonly List<RenderTexture> s_Free = new List<RenderTexture>();

        RenderTexture(int width, int height) : base(width, height)
        {
        }

        // The render texture that ReadPixels reads from; null is the screen.
        public static RenderTexture active { get; set; }

        // A free temporary of that size if one was released, else a new one; its pixels are left as
        // they were.
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.ARGB32)
        {
            RenderTexture found = s_Free.Find(rt => rt.width == Math.Max(1, width) && rt.height == Math.Max(1, height));
            if (found == null)
            {
                return new RenderTexture(width, height);
            }
            s_Free.Remove(found);
            return found;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null && !s_Free.Contains(temp))
            {
                s_Free.Add(temp);
            }
        }
    }
}
