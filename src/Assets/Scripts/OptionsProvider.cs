/*
 * Stores typed game settings under string keys through the base GetValueOrDefault and Save. Each
 * getter supplies a default for an unset key and casts the returned object back to its type.
 */
using Assets.FenvilorLib.Unity3D.LocalStorage;
using Assets.Scripts.Pages.Drawing;

namespace Assets.Scripts
{
    public class OptionsProvider : OptionsProviderBase
    {
        private const string ThemeOption = "Theme";
        private const string TaskNumber = "TaskNumber";
        private const string ScreensFormat = "ScreenFormat";

        private const int TaskNumberDefault = 1;
        private const int ScreensFormatDefault = 0;

        public GameTheme CurrentTheme()
        {
            // Aircraft is the theme when none has been saved.
            return (GameTheme)GetValueOrDefault(ThemeOption, GameTheme.Aircraft);
        }


        public void SaveCurrentTheme(GameTheme theme)
        {
            // Stored as its int value, so renumbering GameTheme members changes which theme a
            // saved value maps to.
            Save(ThemeOption, (int)theme);
        }

        public int CurrentTaskNumber()
        {
            // Task numbering starts at 1 when nothing is saved.
            return (int)GetValueOrDefault(TaskNumber, TaskNumberDefault);
        }


        public void SaveCurrentTaskNumber(int taskNumber)
        {
            Save(TaskNumber, taskNumber);
        }

        public int ScreenFormat()
        {
            return (int)GetValueOrDefault(ScreensFormat, ScreensFormatDefault);
        }

        public void SaveScreenFormat(int screenFormat)
        {
            Save(ScreensFormat, screenFormat);
        }

        private const string EnableBackgroundMusicName = "EnableBackgroundMusic";
        public new bool EnableBackgroundMusic
        {
            // Background music defaults to on until a value is saved.
            get { return (bool)GetValueOrDefault(EnableBackgroundMusicName, true); }
            set { Save(EnableBackgroundMusicName, value); }
        }
    }
}
