// Stand-in for the Unity engine's Resources: loads from the Resources folder beside the program: path.png as a
// Texture2D, path.wav as an AudioClip, and a UIAtlas as the PNGs in the folder that holds path, one a sprite.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var folder = Path.GetDirectoryName(file);
            if (systemTypeInstance == typeof(UIAtlas))
            {
                if (!Directory.Exists(folder))
                {
                    return null;
                }
                var atlas = new UIAtlas { name = Path.GetFileName(path) };
                foreach (var png in Directory.GetFiles(folder, "*.png"))
                {
                    var texture = LoadTexture(png);
                    atlas.spriteList.Add(new UISpriteData { name = texture.name, width = texture.width, height = texture.height });
                }
                return atlas;
            }
            if (File.Exists(file + ".png"))
            {
                return LoadTexture(file + ".png");
            }
            return File.Exists(file + ".wav") ? new AudioClip { name = Path.GetFileName(path) } : null;
        }

        private static Texture2D LoadTexture(string file)
        {
            var texture = new Texture2D(0, 0) { name = Path.GetFileNameWithoutExtension(file) };
            texture.LoadImage(File.ReadAllBytes(file));
            return texture;
        }
    }
}
