// Stand-ins for the Unity engine's enums that the scripts name.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }

    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended, Canceled
    }

    public enum TextureFormat
    {
        RGBA32 = 4
    }

    public enum RuntimePlatform
    {
        /// <summary>
        /// Values differ from Unity's numbering.
        /// </summary>
        Android, LinuxPlayer
    }

    public enum SystemLanguage
    {
        Chinese, English, French, German, Hebrew, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown
    }
}
