// Stand-in for the Unity engine, not the engine: audio clocks, no sound output. The log tells of each play,
// pause and stop, by the clip's name.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1, time;
        public bool isPlaying { get; private set; }

        string Name => clip?.name ?? gameObject.name;

        // Plays on from the current time; the delay is not kept.
        public void Play()
        {
            if (!isPlaying)
                Host.Log($"play {Name}");
            isPlaying = true;
        }

        public void Play(ulong delay) => Play();

        public void Pause()
        {
            if (isPlaying)
                Host.Log($"pause {Name}");
            isPlaying = false;
        }

        public void Stop()
        {
            if (isPlaying || time != 0)
                Host.Log($"stop {Name}");
            isPlaying = false;
            time = 0;
        }

        // Once a frame: advances by deltaTime × pitch and stops at either end of the clip.
        internal void Tick()
        {
            if (!isPlaying || clip == null)
                return;
            time += Time.deltaTime * pitch;
            if (time >= clip.length || time < 0)
                Stop();
        }
    }

    public sealed class AudioLowPassFilter : Behaviour
    {
    }
}
