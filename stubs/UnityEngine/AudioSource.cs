// Stands in for Unity's AudioSource: a played clip prints "Sound <clip name>" unless muted.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null && !mute && isActiveAndEnabled)
            {
                Console.WriteLine("Sound " + clip.name);
            }
        }
    }
}
