/*
 * Registers awake and before-destroy hooks for TextureSaveResult; both bodies are empty, so
 * creating or destroying one sets or clears none of its fields.
 */
namespace ET
{
	[FriendClass(typeof(TextureSaveResult))]
	[FriendClass(typeof(TextureSaveResultSystem))]
	public static class TextureSaveResultSystem
	{
		public class AwakeSystem: AwakeSystem<TextureSaveResult>
		{
			public override void Awake(TextureSaveResult self)
			{
			}
		}

		public class DestroySystem: DestroyBeforeSystem<TextureSaveResult>
		{
			public override void Destroy(TextureSaveResult self)
			{
			}
		}
	}
}
