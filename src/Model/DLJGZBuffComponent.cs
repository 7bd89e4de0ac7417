/*
 * Holds one BuffEntity reference, in buff, and nothing else.
 */
namespace ET
{
	public class DLJGZBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}
