// Stand-in for UnityEngine.AudioSource and AudioClip (no sound here): a source keeps its clip, volume
// and loop flag.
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

        /// <summary>Plays the clip; nothing is heard here.</summary>
        public void Play()
        {
        }

        /// <summary>Plays the clip once over the current one; nothing is heard here.</summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
