// Stand-in for Unity's AudioSource (the engine can't run here): no sound, it keeps what is played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;

        /// <summary>
        /// The clips given to PlayOneShot, in order, for a host or test to read back.
        /// </summary>
        public readonly List<AudioClip> _oneShots = new List<AudioClip>();

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip _clip, float _volumeScale)
        {
            _oneShots.Add(_clip);
        }
    }
}
