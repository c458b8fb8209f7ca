// Stand-in for the Unity engine's Texture2D: RGBA pixels, PNG through StbImageSharp and StbImageWriteSharp.
// ReadPixels reads the renderer's screen, which is not rebuilt here: it is blank.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Keeps four bytes per pixel whatever format is asked for, ignoring mipChain; LoadImage always
    /// returns true, where Unity returns false for data it cannot load.
    /// </summary>
    public sealed class Texture2D : Texture
    {
        private byte[] _pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            _pixels = new byte[width * height * 4];
        }

        public TextureFormat format { get; private set; }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int row = 0; row < (int)source.height && destY + row < height; row++)
            {
                int count = Math.Min((int)source.width, width - destX);
                Array.Clear(_pixels, ((destY + row) * width + destX) * 4, count * 4);
            }
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            using (var stream = new MemoryStream())
            {
                new StbImageWriteSharp.ImageWriter().WritePng(_pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }

        public bool LoadImage(byte[] data)
        {
            var image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            width = image.Width;
            height = image.Height;
            _pixels = image.Data;
            return true;
        }
    }
}
