/*
 * Keeps a free list of pre-created card entities so cards are reused across waves instead of
 * created each time. Awake registers the singleton, reads the initial and growth counts from the
 * common config, and fills the list. FetchCard takes from the front and grows the list by
 * AddOffset when it is empty. RecycleCard appends a card to the back.
 */
using System.Collections.Generic;

namespace ET
{
	[FriendOf(typeof(WJSSMonsterCardComponent))]
	[FriendOf(typeof(WJSSBlockCardEntity))]
	[FriendOf(typeof(WJSSCardPoolComponent))]
	public static class WJSSCardPoolComponentSystem
	{
		public class AwakeSystem : AwakeSystem<WJSSCardPoolComponent>
		{
			public override void Awake(WJSSCardPoolComponent self)
			{
				WJSSCardPoolComponent.Instance = self;
				self.MonsterPool = new List<WJSSBlockCardEntity>();
				self.InitCount = GlobalGameComponent.Instance.commonConfig.CardPoolInitCount;
				self.AddOffset = GlobalGameComponent.Instance.commonConfig.CardPoolAddCount;
				
				self.InitPool();
			}
		}
		
		public class DestroySystem : DestroyBeforeSystem<WJSSCardPoolComponent>
		{
			public override void Destroy(WJSSCardPoolComponent self)
			{
				
			}
		}

		public static void InitPool(this WJSSCardPoolComponent self)
		{
			for (int i = 0; i < self.InitCount; i++)
			{
				long id = IdGenerater.Instance.GenerateTempId();
				// Each card is a child of the pool component with a fresh temp id, so it stays in
				// the pool's entity tree while in use.
				WJSSBlockCardEntity cardEntity = self.AddChildWithId<WJSSBlockCardEntity>(id);
				self.MonsterPool.Add(cardEntity);
			}
		}
		
		public static void AdvancePool(this WJSSCardPoolComponent self)
		{
			for (int i = 0; i < self.AddOffset; i++)
			{
				long id = IdGenerater.Instance.GenerateTempId();
				WJSSBlockCardEntity cardEntity = self.AddChildWithId<WJSSBlockCardEntity>(id);
				self.MonsterPool.Add(cardEntity);
			}
		}
		
		public static WJSSBlockCardEntity FetchCard(this WJSSCardPoolComponent self)
		{
			// Growth happens only when the list is empty. If AddOffset is zero the list stays
			// empty, and indexing [0] throws ArgumentOutOfRangeException.
			if (self.MonsterPool.Count <= 0)
			{
				self.AdvancePool();
			}
			// The list is used first-in first-out: recycled cards go to the back, so the card that
			// has waited longest is handed out first.
			WJSSBlockCardEntity result = self.MonsterPool[0];
			self.MonsterPool.RemoveAt(0);
			return result;
		}

		public static void RecycleCard(this WJSSCardPoolComponent self, WJSSBlockCardEntity card)
		{
			// There is no duplicate check, so recycling a card twice puts it in the list twice and
			// it can be fetched twice.
			self.MonsterPool.Add(card);
		}
	}
}
