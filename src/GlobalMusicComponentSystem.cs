/*
 * Loads every music clip in the config table into a name-keyed dictionary and plays background
 * music and random one-shot battle sounds from it. Awake finds the BGM and battle audio sources
 * under Entrance/Music, loads the clips, then sets the main panel's music button from the saved
 * switch and binds it and the battle-speed button. Turning music off only sets both sources'
 * volume to zero, and OpenAudio restores fixed volumes. Awake needs the game record and main panel
 * components to exist first.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

namespace ET
{
    public static class GlobalMusicComponentSystem
    {
        public static void LoadMusicAsset(this GlobalMusicComponent self)
        {
            foreach (var configRow in MusicClipConfigCategory.Instance.GetAll())
            {
                var config = configRow.Value;
                var clip = XAssetLoader.LoadAsset<AudioClip>(CommonValue.GetMusicAssetPath(config.ClipName));
                // Dictionary.Add throws if two rows share a ClipName.
                self.ClipDict.Add(config.ClipName, clip);
                // Ids below 2000 count as hurt clips and ids above as skill clips; id 2000 itself
                // counts as neither. The random players rely on these counts.
                if (config.Id < 2000)
                {
                    self.hurtcount++;
                }
                else if (config.Id > 2000)
                {
                    self.skillcount++;
                }
            }
        }

        public static void PlayBGM(this GlobalMusicComponent self)
        {
            // Needs a clip named bgm in the table; the source plays it looping.
            AudioHelper.Instance.SetClip(self.BGM, self.ClipDict["bgm"]);
            AudioHelper.Instance.PlayAudio(self.BGM, true);
        }

        public static void PlayHurtRandom(this GlobalMusicComponent self)
        {
            // The index is drawn starting at 1 and turned into a name like hurt3, so the hurt
            // clips must be named hurt1 upward without gaps.
            var index = RandomHelper.RandomNumber(1, self.hurtcount);
            PlayOneShot(self, "hurt" + index);
        }
        public static void PlaySkillRandom(this GlobalMusicComponent self)
        {
            var index = RandomHelper.RandomNumber(1, self.skillcount);
            PlayOneShot(self, "skill" + index);
        }
        public static void PlayOneShot(this GlobalMusicComponent self, string clipName)
        {
            // An unknown clip name makes the dictionary indexer throw KeyNotFoundException.
            AudioHelper.Instance.PlayOneShot(self.BattleSource, self.ClipDict[clipName]);
        }

        public static void OpenAudio(this GlobalMusicComponent self)
        {
            AudioHelper.Instance.SetSourceVolume(self.BGM, 0.2f);
            AudioHelper.Instance.SetSourceVolume(self.BattleSource, 0.3f);
        }

        public static void CloseAudio(this GlobalMusicComponent self)
        {
            AudioHelper.Instance.SetSourceVolume(self.BGM, 0f);
            AudioHelper.Instance.SetSourceVolume(self.BattleSource, 0f);
        }

        public class AwakeSystem : AwakeSystem<GlobalMusicComponent>
        {
            public override void Awake(GlobalMusicComponent self)
            {
                GlobalMusicComponent.Instance = self;
                self.ClipDict = new Dictionary<string, AudioClip>();
                var musicRef = GameObject.Find("Entrance/Music");
                self.BGM = GameObjectHelper.Get<GameObject>(musicRef, "BGM").GetComponent<AudioSource>();
                self.BattleSource = GameObjectHelper.Get<GameObject>(musicRef, "Excute").GetComponent<AudioSource>();
                self.ClipDict = new Dictionary<string, AudioClip>();
                // ClipDict must exist before the clips are loaded into it.
                LoadMusicAsset(self);
                if (GameRecordComponent.Instance.FlagRecord.musicSwitch)
                {
                    FUI_MainPanelComponent.Instance.mainPanel.m_ConfigCom.m_MusicBtn.self.grayed = false;
                    FUI_MainPanelComponent.Instance.mainPanel.m_ConfigCom.m_MusicBtn.m_title.text = "音乐:开";
                    OpenAudio(self);
                }
                else
                {
                    FUI_MainPanelComponent.Instance.mainPanel.m_ConfigCom.m_MusicBtn.self.grayed = true;
                    FUI_MainPanelComponent.Instance.mainPanel.m_ConfigCom.m_MusicBtn.m_title.text = "音乐:关";
                    CloseAudio(self);
                }
                FUI_MainPanelComponent.Instance.mainPanel.m_ConfigCom.m_MusicBtn.self.onClick.Set(() =>
                {
                    // The button and volume follow the old value, then the flag is flipped and
                    // saved: a true flag greys the button and mutes, a false one does the
                    // opposite.
                    if (GameRecordComponent.Instance.FlagRecord.musicSwitch)
                    {
                        FUI_MainPanelComponent.Instance.mainPanel.m_ConfigCom.m_MusicBtn.self.grayed = true;
                        FUI_MainPanelComponent.Instance.mainPanel.m_ConfigCom.m_MusicBtn.m_title.text = "音乐:关";
                        CloseAudio(self);
                    }
                    else
                    {
                        FUI_MainPanelComponent.Instance.mainPanel.m_ConfigCom.m_MusicBtn.self.grayed = false;
                        FUI_MainPanelComponent.Instance.mainPanel.m_ConfigCom.m_MusicBtn.m_title.text = "音乐:开";
                        OpenAudio(self);
                    }
                    GameRecordComponent.Instance.FlagRecord.musicSwitch = !GameRecordComponent.Instance.FlagRecord.musicSwitch;
                    GameRecordComponent.Instance.SaveFlagRecord();
                });
                FUI_MainPanelComponent.Instance.mainPanel.m_SpeedBtn.m_title.text = "战斗速度x" + (GameRecordComponent.Instance.FlagRecord.battleSpeed + 1).ToString();
                FUI_MainPanelComponent.Instance.mainPanel.m_SpeedBtn.self.onClick.Set(() =>
                  {
                      // Speed changes only while the hero is free.
                      if (!WJSSHeroCardComponentSystem.IsFreeState(WJSSHeroCardComponent.Instance)) return;
                      GameRecordComponent.Instance.FlagRecord.battleSpeed++;
                      // The speed index cycles through BattleSpeedArr and is shown one higher:
                      // with three entries, index 2 reads x3, then wraps to 0 and the label reads
                      // x1.
                      GameRecordComponent.Instance.FlagRecord.battleSpeed %= CommonValue.BattleSpeedArr.Length;
                      FUI_MainPanelComponent.Instance.mainPanel.m_SpeedBtn.m_title.text = "战斗速度x" + (GameRecordComponent.Instance.FlagRecord.battleSpeed + 1).ToString();
                      GameRecordComponent.Instance.SaveFlagRecord();
                  });
            }
        }

        public class DestroySystem : DestroyBeforeSystem<GlobalMusicComponent>
        {
            public override void Destroy(GlobalMusicComponent self)
            {
            }
        }
    }
}
