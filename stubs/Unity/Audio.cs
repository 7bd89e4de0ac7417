// Stand-in for UnityEngine.AudioSource and AudioClip (no sound here): a source keeps its clip, volume,
// loop flag and play state.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;

        public void Stop() => isPlaying = false;

        /// <summary>Plays the clip once over the current one; nothing is heard here.</summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
