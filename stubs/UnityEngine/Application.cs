// Stand-in for the Unity engine's Application: the data folder and the platform (settable; the Player is an Android
// device), the system language from the machine's UI culture, OpenURL (printed: no browser or store here) and Quit
// (raises quitting, on which the host ends).
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");
        public static string identifier = "Program";
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static event Action quitting;

        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                while (!culture.Parent.Equals(CultureInfo.InvariantCulture))
                {
                    culture = culture.Parent;
                }
                // Languages missing from this short enum give Unknown; Unity's enum names many
                // more.
                return Enum.TryParse(culture.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}
