// Stand-in for the Unity engine: AudioSource and AudioClip (they keep what plays; nothing is heard).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public int priority { get; set; } = 128;
        public bool loop { get; set; }
        public float time { get; set; }
        public bool isPlaying => playing;

        public void Play() { playing = clip != null; time = 0f; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
    }
}
