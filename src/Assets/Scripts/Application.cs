/*
 * Sets up the shared application services in Awake: one OptionsProvider serves as the app options,
 * the base Options and the notification options, and a MediaPlayer reads from "Sounds/".
 */
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.FullVersionHelper;
using Assets.FenvilorLib.Unity3D.Popup;

namespace Assets.Scripts
{
    public class Application : ApplicationBase
    {
        public static OptionsProvider AppOptions;
        public static MediaPlayer AppMediaPlayer;

        protected override void Awake()
        {
            Current = this;

            AppOptions = new OptionsProvider();
            Options = AppOptions;

            AppMediaPlayer = new MediaPlayer(gameObject, "Sounds/");

            FullVersionHelper = new FullVersionHelperBase();

            NotificationBase.Options = AppOptions;

            // Called last, after every shared field has been assigned.
            base.Awake();
        }
    }
}
