using System.Collections.Generic;
using UnityEngine;

namespace ET
{
    /// <summary>The music and sounds: every clip of MusicClipConfig by name, the BGM and battle sources.</summary>
    public class GlobalMusicComponent : Entity
    {
        public static GlobalMusicComponent Instance;

        public Dictionary<string, AudioClip> ClipDict;
        public AudioSource BGM;
        public AudioSource BattleSource;
        public int hurtcount;
        public int skillcount;
    }
}
