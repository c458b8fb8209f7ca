// The host's part of Unity's player: runs the frames, passes the user's touches, keys and clicks in, one command a
// line of standard input, each followed by a frame, and shows the screen as text.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Pages;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        /// <summary>
        /// Builds the scene once, then runs one command for each non-blank line until input ends or
        /// the quitting handler sets the flag, which is checked before each read. A failing
        /// command, such as one with a missing argument or a number that will not parse, prints its
        /// message and the loop goes on.
        /// </summary>
        public static void Main()
        {
            bool quit = false;
            UnityEngine.Application.quitting += () => quit = true;
            Scene.Build();
            string line;
            while (!quit && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                if (Console.IsInputRedirected)
                {
                    Console.WriteLine("> " + line);
                }
                try
                {
                    Console.Write(Execute(line));
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            if (quit)
            {
                Console.WriteLine("the application quit");
            }
        }

        /// <summary>
        /// Splits on spaces, acts on the first word, then runs one frame so the engine sees the
        /// injected input. Only show returns text. An unknown command or a missing click target
        /// returns at once, with no frame.
        /// </summary>
        public static string Execute(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var output = "";
            switch (words[0])
            {
                case "open":
                    // Any second word other than drawing or gallery opens the buy-full page. A
                    // third word, if present, is passed to the page as an int argument.
                    PageBase page = words[1] == "drawing" ? Scene.DrawingPage : words[1] == "gallery" ? Scene.GalleryPage : Scene.BuyFullPage;
                    ApplicationBase.NavigationController.Navigate(page, words.Length > 2 ? int.Parse(words[2]) : (object)null);
                    break;
                // A tap is finger 0 beginning and then ending at one point. Each inner Execute
                // runs its own frame, so this return skips a third.
                case "tap":
                    Execute("touch 0 began " + words[1] + " " + words[2]);
                    Execute("touch 0 ended " + words[1] + " " + words[2]);
                    return "";
                case "touch":
                    // Each four words after the command make one touch: finger, phase (any case),
                    // x and y. With words.Length / 4, a partial group is dropped; "touch 0 began
                    // 10 20" has 5 words and gives 5 / 4 = 1 touch. Frame clears the touches
                    // afterwards.
                    Input.touches = Enumerable.Range(0, words.Length / 4).Select(i => new Touch
                    {
                        fingerId = int.Parse(words[4 * i + 1]),
                        phase = Enum.Parse<TouchPhase>(words[4 * i + 2], true),
                        position = new Vector2(Number(words[4 * i + 3]), Number(words[4 * i + 4]))
                    }).ToArray();
                    break;
                case "click":
                    var target = GameObject.Find(words[1]);
                    if (target == null)
                    {
                        return "no active object " + words[1] + "\n";
                    }
                    target.SendMessage("OnClick");
                    break;
                case "key":
                    // Frame clears keysDown at its end, so a key counts as pressed only during the
                    // frame that follows.
                    Input.keysDown.Add(Enum.Parse<KeyCode>(words[1], true));
                    break;
                case "wait":
                    // The count starts at 1 because Execute adds one frame at the end. With 1/60 s
                    // frames, "wait 0.5" gives a quotient of about 30: 29 frames here plus the
                    // final one.
                    for (int frame = 1; frame < Number(words[1]) / Time.deltaTime; frame++)
                    {
                        Engine.Frame();
                    }
                    break;
                case "show":
                    output = Show();
                    break;
                default:
                    return "unknown command " + words[0] + "\n";
            }
            Engine.Frame();
            return output;
        }

        private static float Number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        private static string Show()
        {
            var screen = new StringBuilder();
            foreach (var widget in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<UIWidget>()).Where(w => w != null))
            {
                var sprite = widget as UISprite;
                var texture = (widget as UITexture)?.mainTexture;
                // A sprite with no atlas shows "-" before the slash. A texture widget with no
                // texture, or a widget that is neither sprite nor texture, shows "texture none".
                var image = sprite != null ? (sprite.atlas?.name ?? "-") + "/" + sprite.spriteName : "texture " + (texture == null ? "none" : texture.name ?? "-");
                var scale = widget.transform.lossyScale;
                var at = Camera.main.WorldToScreenPoint(widget.transform.position);
                screen.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2}x{3} at ({4:0.#}, {5:0.#})\n", widget.name, image, widget.width * scale.x, widget.height * scale.y, at.x, at.y);
            }
            // Find returns null once the Application object is inactive or destroyed. The
            // resulting NullReferenceException then appears as an error line printed by Main.
            var music = GameObject.Find("Application").GetComponent<AudioSource>();
            screen.AppendLine("music: " + (music.isPlaying ? music.clip.name : "none"));
            return screen.ToString();
        }
    }
}
