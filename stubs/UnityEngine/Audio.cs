// Stand-in for the Unity engine's AudioClip and AudioSource, and for the device that would sound them:
// playing prints the clip's name.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { Console.WriteLine("[music] " + (clip ? clip.name : "none")); }

        public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("[sound] " + oneShot.name); }
    }
}
