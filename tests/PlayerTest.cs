/*
 * The base of the page tests. Each test gets a new data folder and a rebuilt scene, sends the
 * player text commands and reads back the lines that show prints. Engine, Application, Screen and
 * the culture are static, so the assembly runs tests one at a time and Dispose puts back what
 * tests change.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Starts the Player's scene on a fresh data folder, as a new user would, in the given UI language.
    public abstract class PlayerTest : IDisposable
    {
        /// <summary>
        /// The runner's culture is read before the constructor switches cultures, so Dispose can
        /// restore it.
        /// </summary>
        private readonly CultureInfo _culture = CultureInfo.CurrentUICulture;
        protected readonly string DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected bool Quit;

        protected PlayerTest()
        {
            // Set before the first Start, so the scene reads and writes under this test's folder.
            UnityEngine.Application.persistentDataPath = DataPath;
            UnityEngine.Application.quitting += OnQuit;
            Start("en-GB");
        }

        protected string CapturePath
        {
            get { return Path.Combine(DataPath, "capture"); }
        }

        protected void Start(string culture)
        {
            // The culture is set before the scene is rebuilt, so the build already sees it.
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            Engine.Clear();
            Player.Scene.Build();
        }

        protected string Run(params string[] lines)
        {
            // Each line goes to the player in order, and their outputs are joined.
            return string.Concat(lines.Select(Player.Program.Execute));
        }

        // The line that `show` prints for the object, or null when it is not on screen.
        protected string Shown(string name)
        {
            // The trailing space stops Thumb_1 from matching Thumb_10, while Shown("UISprite")
            // still matches figure lines, which start "UISprite Drawing/".
            return Run("show").Split('\n').FirstOrDefault(line => line.StartsWith(name + " "));
        }

        protected void AddCaptures(int count)
        {
            Directory.CreateDirectory(CapturePath);
            for (int i = 0; i < count; i++)
            {
                // Names run screenshot1000000000, screenshot1000000001 and so on, each a 4 by 3
                // PNG.
                File.WriteAllBytes(Path.Combine(CapturePath, "screenshot100000000" + i + ".png"), new Texture2D(4, 3).EncodeToPNG());
            }
        }

        private void OnQuit()
        {
            Quit = true;
        }

        public void Dispose()
        {
            UnityEngine.Application.quitting -= OnQuit;
            Engine.Clear();
            CultureInfo.CurrentUICulture = _culture;
            UnityEngine.Application.platform = RuntimePlatform.Android;
            Screen.width = 1280;
            Screen.height = 960;
            // The folder may not exist if nothing was written to it.
            if (Directory.Exists(DataPath))
            {
                Directory.Delete(DataPath, true);
            }
        }
    }
}
