// Stand-in for the Unity engine: audio (AudioClip, AudioSource, AudioListener); nothing is heard, plays are recorded.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name) { this.name = name; }

        public static AudioClip Create(string name) { return new AudioClip(name); }
    }

    public class AudioSource : Behaviour
    {
        public static readonly List<AudioClip> Played = new List<AudioClip>();

        static AudioSource()
        {
            EngineHost.Resetting += () => Played.Clear();
        }

        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        private bool playing;

        /// <summary>
        /// Stays true until Stop or disable, since nothing ends the clip, unlike Unity, where it
        /// turns false when a non-looping clip finishes.
        /// </summary>
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            playing = true;
            if (clip != null) Played.Add(clip);
        }

        public void Stop() { playing = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            if (clip != null) Played.Add(clip);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            if (clip != null) Played.Add(clip);
        }

        private void OnDisable() { playing = false; }
    }

    public class AudioListener : Behaviour
    {
        static AudioListener()
        {
            EngineHost.Resetting += () => volume = 1f;
        }

        public static float volume = 1f;
    }
}
