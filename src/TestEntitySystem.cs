/*
 * Registers awake and before-destroy hooks for TestEntity that do nothing, so neither step changes
 * its state.
 */
namespace ET
{
	[FriendClass(typeof(TestEntity))]
	[FriendClass(typeof(TestEntitySystem))]
	public static class TestEntitySystem
	{
		public class AwakeSystem: AwakeSystem<TestEntity>
		{
			public override void Awake(TestEntity self)
			{
			}
		}

		public class DestroySystem: DestroyBeforeSystem<TestEntity>
		{
			public override void Destroy(TestEntity self)
			{
			}
		}
	}
}
