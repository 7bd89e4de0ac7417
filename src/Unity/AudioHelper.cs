/*
 * Thin wrappers over Unity AudioSource calls, reached through the one shared Instance; SetClip
 * must run before PlayAudio, which plays whatever clip the source holds, while PlayOneShot takes
 * its own clip.
 */
using UnityEngine;

namespace ET
{
    /// <summary>Plays the game's clips on its audio sources.</summary>
    public class AudioHelper
    {
        public static AudioHelper Instance { get; } = new AudioHelper();

        public void SetClip(AudioSource source, AudioClip clip)
        {
            source.clip = clip;
        }

        public void PlayAudio(AudioSource source, bool loop)
        {
            source.loop = loop;
            source.Play();
        }

        public void PlayOneShot(AudioSource source, AudioClip clip)
        {
            source.PlayOneShot(clip);
        }

        public void SetSourceVolume(AudioSource source, float volume)
        {
            source.volume = volume;
        }
    }
}
