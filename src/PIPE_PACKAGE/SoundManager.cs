using UnityEngine;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// Plays the menus' sounds once each on the AudioSource beside it.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager instance;
        public AudioClip buttonClick;

        void Awake()
        {
            instance = this;
        }

        public void Play(AudioClip clip)
        {
            GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }
}
