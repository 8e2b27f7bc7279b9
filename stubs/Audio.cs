// Stand-in for Unity's audio (a host this machine lacks; no sound device is rebuilt): Play only
// marks the source playing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
