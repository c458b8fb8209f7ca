/*
 * Holds only one static options provider, shared across the program.
 */
using Assets.FenvilorLib.Unity3D.LocalStorage;

namespace Assets.FenvilorLib.Unity3D.Popup
{
    public class NotificationBase
    {
        public static OptionsProviderBase Options;
    }
}
