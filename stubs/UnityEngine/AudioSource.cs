// Stand-in for the Unity engine's AudioSource: the sound device is not rebuilt; it keeps its clip, loop and playing
// state, and nothing is heard.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Never turns false when the clip would end, unlike Unity.
            isPlaying = clip != null;
        }
    }
}
