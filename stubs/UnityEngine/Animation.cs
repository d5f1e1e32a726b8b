// Stand-in for the Unity engine: Animation, AnimationClip, Animator (they keep what plays; nothing moves) and AnimationCurve (evaluated for real).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        /// <summary>
        /// The length is settable here, but Unity's AnimationClip.length is read-only.
        /// </summary>
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        public AnimationClip clip;
        public string name;
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public float length => clip != null ? clip.length : 0f;
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        AnimationState playing;

        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        /// <summary>
        /// Time never advances here, so a non-looping clip of positive length counts as playing
        /// until Stop is called. In Unity it ends after its length.
        /// </summary>
        public bool isPlaying => playing != null && (playing.wrapMode == WrapMode.Loop || playing.wrapMode == WrapMode.PingPong || playing.time < playing.length);

        public AnimationState this[string name] => states.Find(s => s.name == name);
        public void AddClip(AnimationClip c, string name) => states.Add(new AnimationState { clip = c, name = name, wrapMode = c.wrapMode });
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public bool IsPlaying(string name) => isPlaying && playing.name == name;

        public bool Play() => clip != null ? Play(clip.name) : false;
        public bool Play(PlayMode mode) => Play();
        public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
        /// <summary>
        /// The mode argument is ignored here; the named state simply becomes the current one. Unity
        /// stops the other states on the same layer, or all of them for StopAll.
        /// </summary>
        public bool Play(string name, PlayMode mode)
        {
            AnimationState s = this[name];
            if (s == null) return false;
            s.time = 0f; s.enabled = true;
            playing = s;
            return true;
        }
        /// <summary>
        /// The clip starts only when nothing is playing; otherwise nothing is queued. Unity plays
        /// it after the current clip ends.
        /// </summary>
        public AnimationState PlayQueued(string name)
        {
            if (playing == null) Play(name);
            return this[name];
        }
        public void Stop() { foreach (AnimationState s in states) s.enabled = false; playing = null; }
        public void Stop(string name) { if (playing != null && playing.name == name) Stop(); }
        /// <summary>
        /// The empty body poses nothing, unlike Unity, which samples the current state onto the
        /// object.
        /// </summary>
        public void Sample() { }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The Animator methods do nothing here; Unity switches the controller to the named state.
        /// </summary>
        public void Play(string stateName) { }
        public void Play(int stateNameHash) { }
        public void Stop() { }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    // A curve of keyframes evaluated with Hermite interpolation between them, clamped outside.
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public AnimationCurve() : this(new Keyframe[0]) { }

        public int length => keys.Length;

        public float Evaluate(float t)
        {
            if (keys.Length == 0) return 0f;
            if (t <= keys[0].time) return keys[0].value;
            Keyframe last = keys[keys.Length - 1];
            if (t >= last.time) return last.value;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                Keyframe a = keys[i], b = keys[i + 1];
                if (t > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
                return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
            }
            return last.value;
        }
    }
}
