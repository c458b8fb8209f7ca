/*
 * Extends the base media player with sound name constants and a background music flag. The flag
 * reads and writes through the application's OptionsProvider, so it is stored with the other
 * options.
 */
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Media;
using UnityEngine;

namespace Assets.Scripts
{
    public class MediaPlayer : MediaPlayerBase
    {
        public const string MainMenuSound = "main_activity_bg_sound";
        public const string MenuModeSound = "menu_activity_bg_sound";
        public const string SliderSound = "menu_slider_sound";
        public const string PlaceShapeSound = "place_shape_sound";
        public const string EraseSound = "erase_sound";

        public MediaPlayer(GameObject root, string soundsPath)
            : base(root, soundsPath)
        {
        }

        /// <summary>
        /// Declared with new, so a caller holding a MediaPlayerBase reference reaches the base
        /// member, not this one.
        /// </summary>
        public new bool EnableBackgroundMusic
        {
            get
            {
                // The cast needs ApplicationBase.Options to hold an OptionsProvider, which
                // Application.Awake assigns.
                return ((OptionsProvider)ApplicationBase.Options).EnableBackgroundMusic;
            }
            private set
            {
                ((OptionsProvider)ApplicationBase.Options).EnableBackgroundMusic = value;
            }
        }

        /// <summary>
        /// The only outside way to change the flag, because the setter is private.
        /// </summary>
        public void SwitchEnableBackgroundMusic()
        {
            EnableBackgroundMusic = !EnableBackgroundMusic;
        }
    }
}
