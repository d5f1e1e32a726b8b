// Stand-in for the Unity engine: ParticleSystem (it keeps whether it plays; no particle is made).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        bool playing;
        public bool loop { get; set; }
        public float duration { get; set; } = 5f;
        public float time { get; set; }
        public bool isPlaying => playing;

        public void Play() => Play(true);
        /// <summary>
        /// Always restarts at time 0, unlike Unity, where Play on a paused system resumes from its
        /// time.
        /// </summary>
        public void Play(bool withChildren) { playing = true; time = 0f; if (withChildren) Each(p => p.Play(false)); }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { playing = false; if (withChildren) Each(p => p.Stop(false)); }
        public void Pause() { playing = false; }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { time = 0f; }

        void Each(System.Action<ParticleSystem> a)
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) a(p);
        }
    }
}
