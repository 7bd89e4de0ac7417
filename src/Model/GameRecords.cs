/*
 * Plain data classes with public fields for the saved game. They hold global settings and sign-in
 * state, flags, used codes, and one run's bag, map progress and hero. JsonHelper registers
 * importers for the Dictionary<int,int> and Dictionary<int,long> types these fields use.
 */
using System.Collections.Generic;

namespace ET
{
    // The player's saved records (JSON files under the record folder) and the run data they hold.

    public class GlobalLocalRecord
    {
        /// <summary>
        /// InitSignIn parses this as yyyy-MM-dd HH:mm:ss with the invariant culture. It counts
        /// whole days from this date to today to get today's prize index, so any other format makes
        /// ParseExact throw.
        /// </summary>
        public string FirstSignInDay;
        public int CreditLine;
        public List<int> SignInPrizeId;
        public List<int> ADSignInPrizeId;
        public int TodayLeftADCount;
    }

    public class RecordFlag
    {
        public int flag;
        public bool musicSwitch;
        public int battleSpeed;
    }

    public class CDKeyHistory
    {
        public List<string> history;
    }

    public class WJSSGameRecord
    {
        public BagData BagData;
        public MapProgress MapProgress;
        public List<MapGroupData> MapList;
        public HeroData HeroData;
        public int MapLevel;
        public int MapCount;
        public int GameDegree;
        public int GameTime;
        public int KillCount;
    }

    public class BagData
    {
        /// <summary>
        /// Int-keyed dictionaries like these are written by JsonHelper.ToJson as a string holding
        /// the object, and are read back by its importer.
        /// </summary>
        public Dictionary<int, int> MatResCountDic;
        public Dictionary<int, int> ZhaoShiResCountDic;
        public Dictionary<int, int> EquipResCountDic;
        public List<SkillData> NeiGongList;
        public int LeftGold;
        public int AllGold;
    }

    public class WJSSBagData
    {
    }

    public class MapProgress
    {
        public int mapId;
        public int KuangBaoZhi;
        public List<int> DoorEntrance;
        public List<CardData> CardList;
        public List<RowData> RowList;
        public int RowNodeIndex;
        public bool isFail;
    }

    public class MapGroupData
    {
        public List<int> LevelHistory;
        public List<int> LeftLevels;
        public bool isOver;
    }

    public class RowData
    {
        public List<int> CardType;
        public List<int> CardId;
        public bool IsMiShi;
        public int RowType;
    }

    public class CardData
    {
        public int CardType;
        public int ConfigId;
        public int RowIndex;
        public int ColumeIndex;
        public int ProgressRowIndex;
        public bool IsMiShi;
        public bool BXSState;
        public bool KBState;
    }

    public class HeroData
    {
        /// <summary>
        /// A Dictionary&lt;int,long&gt;, which JsonHelper reads back through its registered long
        /// importer.
        /// </summary>
        public Dictionary<int, long> HeroBaseProDict;
        public List<EquipComboData> LeftEquipList;
        public List<EquipComboData> RightEquipList;
        public List<CastEquipData> CastWeaponList;
        public int Exp;
        public int Level;
        public int Pos;
        public int StartEquipIndex;
    }

    public class EquipComboData
    {
        public int equipId;
        public SkillData skill;
    }

    public class CastEquipData
    {
        public int equipId;
        public int leftCastCount;
    }

    public class SkillData
    {
        public int ConfigId;
        public int level;
    }
}
