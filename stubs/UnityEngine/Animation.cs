// Stand-in for the Unity engine: Animation, AnimationState and AnimationClip. A clip "plays" for its
// length (scaled by speed) in game time; Loop and PingPong play until stopped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }

    public class AnimationClip : Object
    {
        public float length = 1f, frameRate = 30f;
        public WrapMode wrapMode;
        public AnimationClip() { }
        public AnimationClip(string name, float length) { this.name = name; this.length = length; }
    }

    [Serializable] // so Instantiate copies the states with the animation
    public class AnimationState
    {
        internal Animation owner;
        internal bool playing;
        float startTime, pausedTime;
        public string name;
        public AnimationClip clip;
        public float speed = 1f, weight = 1f;
        public int layer;
        public WrapMode wrapMode;
        public AnimationBlendMode blendMode;
        public float length { get { return clip != null ? clip.length : 1f; } }
        WrapMode Wrap { get { return wrapMode != WrapMode.Default ? wrapMode : clip != null && clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode; } }
        bool Endless { get { var m = Wrap; return m == WrapMode.Loop || m == WrapMode.PingPong || m == WrapMode.ClampForever || speed == 0; } }
        /// Seconds into the clip: game time since it started, times speed.
        public float time
        {
            get { return playing ? (Time.time - startTime) * speed : pausedTime; }
            set { pausedTime = value; startTime = Time.time - (speed != 0 ? value / speed : 0); }
        }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
        public bool enabled { get { return IsPlaying; } set { if (value) Start(false); else playing = false; } }
        internal void Start(bool rewind) { if (rewind) time = 0; else time = time; playing = true; }
        internal bool IsPlaying
        {
            get
            {
                if (playing && !Endless && (speed > 0 ? time : -time) >= length) { playing = false; pausedTime = 0; }
                return playing;
            }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public bool playAutomatically = true, animatePhysics;
        public WrapMode wrapMode;
        List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] { get { return State(name, true); } }
        AnimationState State(string name, bool create)
        {
            var s = states.FirstOrDefault(a => a.name == name);
            if (s == null && create)
            {
                var c = clip != null && clip.name == name ? clip : new AnimationClip(name, 1f);
                s = new AnimationState { owner = this, name = name, clip = c };
                states.Add(s);
            }
            return s;
        }
        public int GetClipCount() { return states.Count; }
        public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
        public void AddClip(AnimationClip c, string name)
        {
            var s = State(name, true);
            s.clip = c;
        }
        public void RemoveClip(string name) { states.RemoveAll(s => s.name == name); }
        public AnimationClip GetClip(string name) { var s = State(name, false); return s != null ? s.clip : null; }

        public bool isPlaying { get { return states.Any(s => s.IsPlaying); } }
        public bool IsPlaying(string name) { var s = State(name, false); return s != null && s.IsPlaying; }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
        public bool Play(string name, PlayMode mode)
        {
            var s = State(name, true);
            foreach (var o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.enabled = false;
            s.Start(true);
            return true;
        }
        public void CrossFade(string name) { Play(name); }
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
        public void Blend(string name) { State(name, true).Start(false); }
        public void Blend(string name, float targetWeight) { var s = State(name, true); s.weight = targetWeight; s.Start(false); }
        public void Blend(string name, float targetWeight, float fadeLength) { Blend(name, targetWeight); }
        public AnimationState PlayQueued(string name) { return PlayQueued(name, QueueMode.CompleteOthers); }
        public AnimationState PlayQueued(string name, QueueMode mode)
        {
            // Queued after what plays now: starts once the longest running clip ends.
            float wait = mode == QueueMode.PlayNow ? 0 : states.Where(s => s.IsPlaying).Select(s => (s.length - s.time) / (s.speed != 0 ? s.speed : 1)).DefaultIfEmpty(0).Max();
            var q = State(name, true);
            q.Start(true);
            q.time = -wait * q.speed;
            return q;
        }
        public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { var s = State(name, false); if (s != null) { s.enabled = false; s.time = 0; } }
        public void Rewind() { foreach (var s in states) s.time = 0; }
        public void Rewind(string name) { var s = State(name, false); if (s != null) s.time = 0; }
        public void Sample() { }
    }
}
