/*
 * Declares each config row class and, beside it, an empty category class. At startup
 * ConfigComponentSystem.Load scans the assembly for non-abstract classes whose direct base type is
 * ConfigCategory<,>. It takes the row type's class name as the file name. ConfigCategory.Load then
 * parses that file with LitJson into a list of rows, keys them by Id and stores the table in the
 * category's static Instance.
 */
namespace ET
{
    // The config tables: one row class and one category per table, read from Config/Data/<Row>.json.

    public partial class CommonConfig : IConfig
    {
        /// <summary>
        /// Id is the key that ConfigCategory.Load adds each row under. Two rows with the same Id
        /// make Dictionary.Add throw, so the whole config load fails.
        /// </summary>
        public int Id { get; set; }
        public string Version;
        public string GlobalRecordFile;
        public int LeftADCount;
        public int MaxCreditLine;
        public int ClearRecordFlag;
        public int JPEquipPct;
        public int LevelUpCount;
        public int DoubleCount;
        public int CardCountPerMonster;
        public int LevelOffset;
        public int EquipRowCount;
        public int[] HPRate;
        public int[] DamageRate;
        public int[] GameDegreeRate;
        public int MaxKBZ;
        public int[] NeiGonglvUpCost;
        public int CardPoolInitCount;
        public int CardPoolAddCount;
        public int EquipMaxCount;
        public int NeiGongMaxCount;
    }

    /// <summary>
    /// The empty body keeps the parameterless constructor that the new() constraint needs. Instance
    /// is a static of ConfigCategory&lt;CommonConfigCategory, CommonConfig&gt;, so each category
    /// has its own. It stays null until the load runs, so calling Get on it before then throws a
    /// NullReferenceException.
    /// </summary>
    public class CommonConfigCategory : ConfigCategory<CommonConfigCategory, CommonConfig> { }

    public partial class UnitConfig : IConfig
    {
        public int Id { get; set; }
        public int HP;
        public int Damage;
        public int SkillBookRate;
    }

    /// <summary>
    /// The file is found by the row class name: ConfigLoader keys each file by its name without
    /// extension, so this table comes from Config/Data/UnitConfig.json. Without that file the load
    /// throws "config file of UnitConfig not found".
    /// </summary>
    public class UnitConfigCategory : ConfigCategory<UnitConfigCategory, UnitConfig> { }

    public partial class WJSSMapConfig : IConfig
    {
        public int Id { get; set; }
        public string MapName;
        public string Monster;
        public string MatName;
        public int[] EquipId;
        public int[] JPEquipId;
        public int[] SkillBooks;
    }

    public class WJSSMapConfigCategory : ConfigCategory<WJSSMapConfigCategory, WJSSMapConfig> { }

    public partial class WJSSMatConfig : IConfig
    {
        public int Id { get; set; }
        public string MatName;
        public string SelectLogicCom;
        public int[] Data;
    }

    public class WJSSMatConfigCategory : ConfigCategory<WJSSMatConfigCategory, WJSSMatConfig> { }

    public partial class WJSSEquipConfig : IConfig
    {
        public int Id { get; set; }
        public string EquipName;
        public int Damage;
        public int EquipType;
        public int CountWeight;
        public int NaiJiu;
    }

    public class WJSSEquipConfigCategory : ConfigCategory<WJSSEquipConfigCategory, WJSSEquipConfig> { }

    public partial class WJSSSkillConfig : IConfig
    {
        public int Id { get; set; }
        public string SkillName;
        public string SkillDesc;
        // 0 NeiGong (learned at once, stat bonus per level), 1 ZhaoShi (a book bound to a weapon).
        public int SkillType;
        public int NeedMat;
        public string SkillLogicCom;
        public int AddHP;
        public int AddDamage;
        public int AddWuXing;
        public int AddGenGu;
    }

    public class WJSSSkillConfigCategory : ConfigCategory<WJSSSkillConfigCategory, WJSSSkillConfig> { }

    // Id is level + 1000; the stat values are a level's whole bonus, not the step from the last.
    public partial class WJSSLevelExpConfig : IConfig
    {
        /// <summary>
        /// With Id = level + 1000, the row for level 3 is
        /// WJSSLevelExpConfigCategory.Instance.Get(1003). A level with no row throws
        /// "WJSSLevelExpConfig has no row 1003".
        /// </summary>
        public int Id { get; set; }
        public int LevelMaxExp;
        public int Damage;
        public int GenGu;
        public int WuXing;
        public int MaxHP;
        public int ComboAdd;
    }

    public class WJSSLevelExpConfigCategory : ConfigCategory<WJSSLevelExpConfigCategory, WJSSLevelExpConfig> { }

    public partial class SignInPrizeConfig : IConfig
    {
        public int Id { get; set; }
        public int[] MatIdArr;
        public int[] MatCountArr;
    }

    public class SignInPrizeConfigCategory : ConfigCategory<SignInPrizeConfigCategory, SignInPrizeConfig> { }

    public partial class PrizeKeysConfig : IConfig
    {
        public int Id { get; set; }
        public string Key;
    }

    public class PrizeKeysConfigCategory : ConfigCategory<PrizeKeysConfigCategory, PrizeKeysConfig> { }

    public partial class MusicClipConfig : IConfig
    {
        public int Id { get; set; }
        public string ClipName;
    }

    public class MusicClipConfigCategory : ConfigCategory<MusicClipConfigCategory, MusicClipConfig> { }

    public partial class PrefabPoolConfig : IConfig
    {
        public int Id { get; set; }
        public string PrefabFullPath;
        public int PreloadAmount;
        public int CullAbove;
    }

    /// <summary>
    /// Like every category here, this class derives directly from ConfigCategory&lt;,&gt;. The scan
    /// compares only the immediate base type, so a class deriving from this one would not be
    /// loaded.
    /// </summary>
    public class PrefabPoolConfigCategory : ConfigCategory<PrefabPoolConfigCategory, PrefabPoolConfig> { }
}
