/*
 * Adds two AudioSources to the root, the first for background music and the second for effects,
 * and loads clips from Resources at soundsPath plus name. Asking for the music already playing
 * leaves it running; an effect always restarts, cutting off the previous one.
 */
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Media
{
    public class MediaPlayerBase
    {
        private readonly AudioSource _music;
        private readonly AudioSource _effects;
        private readonly string _soundsPath;

        public MediaPlayerBase(GameObject root, string soundsPath)
        {
            _soundsPath = soundsPath;
            _music = root.AddComponent<AudioSource>();
            _effects = root.AddComponent<AudioSource>();
        }

        public void PlaySound(string name, bool loop, bool background = false)
        {
            var source = background ? _music : _effects;
            if (background && source.isPlaying && source.clip.name == name)
            {
                return;
            }
            source.clip = (AudioClip)Resources.Load(_soundsPath + name);
            source.loop = loop;
            source.Play();
        }
    }
}
