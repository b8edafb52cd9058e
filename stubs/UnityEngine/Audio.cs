// Stand-in for the Unity engine: AudioSource, AudioClip, AudioListener. Nothing is heard; a source
// records the names of the clips it played and "plays" a clip for its length in game time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f;
        public int frequency = 44100, channels = 1;
        public AudioClip() { }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
        public int samples { get { return (int)(length * frequency); } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, minDistance = 1f, maxDistance = 500f, panLevel = 1f;
        public bool loop, mute, playOnAwake = true, ignoreListenerVolume, ignoreListenerPause;
        public int priority = 128;
        /// Names of the clips played (Play and PlayOneShot), oldest first.
        public List<string> Played = new List<string>();
        bool playing, paused;
        float startTime, pausedAt;

        public float time
        {
            get { return paused ? pausedAt : playing ? (Time.time - startTime) * pitch : 0f; }
            set { startTime = Time.time - (pitch != 0 ? value / pitch : 0); pausedAt = value; }
        }
        public bool isPlaying
        {
            get
            {
                if (playing && !paused && !loop && clip != null && time >= clip.length) playing = false;
                return playing && !paused;
            }
        }
        public void Play()
        {
            if (clip == null) return;
            Played.Add(clip.name);
            playing = true; paused = false; time = 0;
        }
        /// <summary>
        /// The delay is ignored and the clip starts at once, unlike Unity, which waits that many
        /// samples first.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
        public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) Played.Add(c.name); }
        public void Stop() { playing = paused = false; }
        public void Pause() { if (isPlaying) { pausedAt = time; paused = true; } }
        /// <summary>
        /// Does nothing in this stub, and the clip is not even added to Played, unlike Unity, which
        /// plays it from a temporary source at that point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
