// Stand-in for the Unity engine's AudioClip: a sound, by name.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }
}
