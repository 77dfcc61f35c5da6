// Stands in for Unity's AudioSource: a played clip prints "Sound <clip name>" unless muted.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null && !mute && enabled && gameObject.activeInHierarchy)
            {
                Console.WriteLine("Sound " + clip.name);
            }
        }
    }
}
