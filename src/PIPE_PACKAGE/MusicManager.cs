using UnityEngine;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// Plays the background music, looping, on the AudioSource beside it.
    /// </summary>
    public class MusicManager : MonoBehaviour
    {
        public static MusicManager instance;
        public AudioClip[] musicList;

        void Awake()
        {
            instance = this;
        }

        public void Play(AudioClip clip)
        {
            AudioSource source = GetComponent<AudioSource>();
            source.clip = clip;
            source.loop = true;
            source.Play();
        }
    }
}
