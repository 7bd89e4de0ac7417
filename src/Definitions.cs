/*
 * Shared framework declarations: coroutine-lock bookkeeping, entity status bits, lifecycle system
 * interfaces, message, config, timer, wait and numeric-watch contracts, numeric attribute ids,
 * unit kinds, event payloads and timer kinds. None of them holds logic. The parts to keep intact
 * are the numeric values, above all the EntityStatus bit layout and the NumericType id scheme,
 * because changing a value changes what any stored or combined number means.
 */
using System;
using System.Collections.Generic;

namespace ET
{
	/// <summary>
	/// Pairs the pending task that will yield a CoroutineLock with an int Time.
	/// </summary>
	public struct CoroutineLockInfo
	{
		public ETTask<CoroutineLock> Tcs;
		public int Time;
	}

	/// <summary>
	/// Each member is one bit of a byte, so states combine with | and are tested with &amp;:
	/// IsFromPool | IsComponent is 1 + 4 = 5. The three high bits are still free.
	/// </summary>
	[Flags]
	public enum EntityStatus: byte
	{
		None = 0,
		IsFromPool = 1,
		IsRegister = 1 << 1,
		IsComponent = 1 << 2,
		IsCreated = 1 << 3,
		IsNew = 1 << 4,
	}

	/// <summary>
	/// Base of every lifecycle interface below, exposing two Type values through Type() and
	/// SystemType().
	/// </summary>
	public interface ISystemType
	{
		Type Type();
		Type SystemType();
	}

	/// <summary>
	/// Run receives the entity as object, so an implementer must cast it; the generic forms add one
	/// or two typed arguments.
	/// </summary>
	public interface IAwakeSystem: ISystemType
	{
		void Run(object o);
	}

	public interface IAwakeSystem<A>: ISystemType
	{
		void Run(object o, A a);
	}

	public interface IAwakeSystem<A, B>: ISystemType
	{
		void Run(object o, A a, B b);
	}

	/// <summary>
	/// The destroy, destroy-before, deserialize, load, update and late-update hooks share the same
	/// single-argument Run shape, so they differ only by interface type.
	/// </summary>
	public interface IDestroySystem: ISystemType
	{
		void Run(object o);
	}

	public interface IDestroyBeforeSystem: ISystemType
	{
		void Run(object o);
	}

	public interface IDeserializeSystem: ISystemType
	{
		void Run(object o);
	}

	public interface ILoadSystem: ISystemType
	{
		void Run(object o);
	}

	public interface IUpdateSystem: ISystemType
	{
		void Run(object o);
	}

	public interface ILateUpdateSystem: ISystemType
	{
		void Run(object o);
	}

	public static class ErrorCode
	{
		public const int ERR_Success = 0;
	}

	public enum MotionType
	{
		None = 0,
		Idle = 1,
		Run = 2,
	}

	public static class SessionStreamDispatcherType
	{
		// gateloc的outer消息
		public const int SessionStreamDispatcherClientOuter = 1;
		// netouter的接收外网消息
		public const int SessionStreamDispatcherServerOuter = 2;
		// netinner内网消息分发
		public const int SessionStreamDispatcherServerInner = 3;
	}

	public interface IConfig
	{
		public int Id
		{
			get;
			set;
		}
	}

	public interface ISupportInitialize
	{
		void BeginInit();
		void EndInit();
	}

	/// <summary>
	/// GetAllConfigBytes fills a string-keyed dictionary that the caller supplies, rather than
	/// returning one; the other two methods fetch a single entry by name or path.
	/// </summary>
	public interface IConfigLoader
	{
		void GetAllConfigBytes(Dictionary<string, byte[]> output);

		byte[] GetOneConfigBytes(string configName);

		string GetOneBDTreeNodeConfig(string path);
	}

	/// <summary>
	/// 标识IMessage需要实现Rpc功能，run time需要设置RpcId
	/// 继承该Interface需要实现IRquest或者IResponse
	/// </summary>
	public interface IRequest: IMessage
	{
		int RpcId { get; set; }
	}

	public interface ISessionStreamDispatcher
	{
		/// <summary>
		/// Gets the session together with the raw stream it received.
		/// </summary>
		void Dispatch(Session session, System.IO.MemoryStream stream);
	}

	/// <summary>
	/// Messages arrive untyped as object; GetMessageType and GetResponseType report the request and
	/// response Types.
	/// </summary>
	public interface IMHandler
	{
		void Handle(Session session, object message);
		Type GetMessageType();
		Type GetResponseType();
	}

	public interface ITimer
	{
		void Handle(object args);
	}

	public interface IWaitType
	{
		int Error
		{
			get;
			set;
		}
	}

	public interface INumericWatcher
	{
		void Run(NumbericChange args);
	}

	/// <summary>
	/// Payload for INumericWatcher.Run: the unit and numeric that changed, the Old and New values
	/// as long, and a FirstInit flag.
	/// </summary>
	public struct NumbericChange
	{
		public bool FirstInit;
		public Entity Unit;
		public NumericType NumericType;
		public long Old;
		public long New;
	}

	/// <summary>
	/// A final value has a four-digit id. Its parts have five-digit ids equal to that id times ten
	/// plus a suffix from 1 to 5: MaxHP 1002 gives MaxHPBase 10021, MaxHPAdd 10022, MaxHPPct 10023,
	/// MaxHPFinalAdd 10024 and MaxHPFinalPct 10025.
	/// </summary>
	public enum NumericType
	{
		/// <summary>
		/// Every final id lies below Max and every part id lies above it: 1000 to 1028 &lt; 10000
		/// &lt; 10001 to 10285.
		/// </summary>
		Max = 10000,
		HP = 1000,
		HPBase = 10001,
		TodayLeftADCount = 1001,
		TodayLeftADCountBase = 10011,
		TodayLeftADCountAdd = 10012,
		MaxHP = 1002,
		MaxHPBase = 10021,
		MaxHPAdd = 10022,
		MaxHPPct = 10023,
		MaxHPFinalAdd = 10024,
		MaxHPFinalPct = 10025,
		Damage = 1004,
		DamageBase = 10041,
		DamageAdd = 10042,
		DamagePct = 10043,
		DamageFinalAdd = 10044,
		DamageFinalPct = 10045,
		WuXing = 1005,
		WuXingBase = 10051,
		WuXingAdd = 10052,
		WuXingPct = 10053,
		WuXingFinalAdd = 10054,
		WuXingFinalPct = 10055,
		GenGu = 1006,
		GenGuBase = 10061,
		GenGuAdd = 10062,
		GenGuPct = 10063,
		GenGuFinalAdd = 10064,
		GenGuFinalPct = 10065,
		CriticalPercent = 1009,
		CriticalPercentBase = 10091,
		CriticalPercentAdd = 10092,
		CriticalDamage = 1010,
		CriticalDamageBase = 10101,
		CriticalDamageAdd = 10102,
		AttackRange = 1011,
		AttackRangeBase = 10111,
		AttackRangeAdd = 10112,
		AttackRangePct = 10113,
		AttackRangeFinalAdd = 10114,
		AttackRangeFinalPct = 10115,
		Shield = 1012,
		ShieldBase = 10121,
		ShieldAdd = 10122,
		ShieldPct = 10123,
		ShieldFinalAdd = 10124,
		ShieldFinalPct = 10125,
		MaxShield = 1013,
		MaxShieldBase = 10131,
		MaxShieldAdd = 10132,
		MaxShieldPct = 10133,
		MaxShieldFinalAdd = 10134,
		MaxShieldFinalPct = 10135,
		ShangChuan = 1014,
		ShangChuanBase = 10141,
		ShangChuanAdd = 10142,
		ShangChuanPct = 10143,
		ShangChuanFinalAdd = 10144,
		ShangChuanFinalPct = 10145,
		XiXue = 1015,
		XiXueBase = 10151,
		XiXueAdd = 10152,
		XiXuePct = 10153,
		XiXueFinalAdd = 10154,
		XiXueFinalPct = 10155,
		JiSu = 1016,
		JiSuBase = 10161,
		JiSuAdd = 10162,
		JiSuPct = 10163,
		JiSuFinalAdd = 10164,
		JiSuFinalPct = 10165,
		ShieldHuiFu = 1017,
		ShieldHuiFuBase = 10171,
		ShieldHuiFuAdd = 10172,
		ShieldHuiFuPct = 10173,
		ShieldHuiFuFinalAdd = 10174,
		ShieldHuiFuFinalPct = 10175,
		HPHuiFu = 1018,
		HPHuiFuBase = 10181,
		HPHuiFuAdd = 10182,
		HPHuiFuPct = 10183,
		HPHuiFuFinalAdd = 10184,
		HPHuiFuFinalPct = 10185,
		Exp = 1019,
		ExpBase = 10191,
		MaxExp = 1020,
		MaxExpBase = 10201,
		Level = 1021,
		LevelBase = 10211,
		leftSkillPoints = 1022,
		leftSkillPointsBase = 10221,
		DamageCalAddBase = 1023,
		DamageCalAddBaseAdd = 10231,
		DamageCalPctBase = 1024,
		DamageCalPctBaseAdd = 10241,
		SubAddHPRate = 1025,
		SubAddHPRateBase = 10251,
		SubAddHPRateAdd = 10252,
		SubAddHPRatePct = 10253,
		SubAddHPRateFinalAdd = 10254,
		SubAddHPRateFinalPct = 10255,
		SubAddShieldRate = 1026,
		SubAddShieldRateBase = 10261,
		SubAddShieldRateAdd = 10262,
		SubAddShieldRatePct = 10263,
		SubAddShieldRateFinalAdd = 10264,
		SubAddShieldRateFinalPct = 10265,
		HPHuiFuInBattle = 1027,
		HPHuiFuInBattleBase = 10271,
		HPHuiFuInBattleAdd = 10272,
		HPHuiFuInBattlePct = 10273,
		HPHuiFuInBattleFinalAdd = 10274,
		HPHuiFuInBattleFinalPct = 10275,
		SelfShieldHuiFu = 1028,
		SelfShieldHuiFuBase = 10281,
		SelfShieldHuiFuAdd = 10282,
		SelfShieldHuiFuPct = 10283,
		SelfShieldHuiFuFinalAdd = 10284,
		SelfShieldHuiFuFinalPct = 10285,
	}

	/// <summary>
	/// Because Equipment and Hero are both 1, a value of 1 stands for both, and a switch cannot use
	/// both names as case labels.
	/// </summary>
	public enum UnitType
	{
		None = 0,
		Hero = 1,
		Monster = 2,
		Boss = 3,
		HeroCast = 4,
		BuildingCast = 5,
		MonsterCast = 6,
		OtherCast = 7,
		Wall = 8,
		PlayerBuilding = 9,
		MonsterBuilding = 10,
		FriendUnit = 11,
		NPC = 12,
		// card kind of an equipment card (CardData.CardType 1), so it shares Hero's number
		Equipment = 1,
	}

	namespace EventType
	{
		/// <summary>
		/// Event payloads: each struct names the unit or scenes an event concerns; ChangePosition
		/// also carries the earlier position as OldPos.
		/// </summary>
		public struct ChangePosition
		{
			public Unit Unit;
			public UnityEngine.Vector3 OldPos;
		}

		public struct ChangeRotation
		{
			public Unit Unit;
		}

		public struct AfterUnitCreate
		{
			public Unit Unit;
		}

		public struct AnimTrigger
		{
			public Unit unit;
			public string Trigger;
		}

		public struct MoveStart
		{
			public Unit Unit;
		}

		public struct MoveStop
		{
			public Unit Unit;
		}

		public struct EnterMapStart
		{
			public Scene ZoneScene;
		}

		public struct EnterMapFinish
		{
			public Scene MainScene;
			public Scene MazeScene;
		}

		public struct AfterCreateLoginScene
		{
			public Scene LoginScene;
		}

		public struct AppStartInitFinish
		{
			public Scene ZoneScene;
		}

		public struct LoginFinish
		{
			public Scene ZoneScene;
		}

		public struct AfterCreateZoneScene
		{
			public Scene ZoneScene;
		}

		public struct LoadingBegin
		{
			public Scene ZoneScene;
		}

		public struct PingChange
		{
			public Scene ZoneScene;
			public long Ping;
		}

		public struct LoadingFinish
		{
			public Scene ZoneScene;
		}

		public struct ReturnMainScene
		{
			public Scene GameScene;
			public string ScenePath;
		}
	}

	/// <summary>
	/// None is the first member, with value 0 and the enum default, so an unset TimerClass reads as
	/// None.
	/// </summary>
	public enum TimerClass
	{
		None,
		OnceTimer,
		OnceWaitTimer,
		RepeatedTimer,
	}

	public interface IEvent
	{
		System.Type GetEventType();
	}

	/// <summary>
	/// This is ET's own interface; inside namespace ET the name IDisposable binds to it, not to
	/// System.IDisposable, even though System is imported.
	/// </summary>
	public interface IDisposable
	{
		void Dispose();
	}
}
