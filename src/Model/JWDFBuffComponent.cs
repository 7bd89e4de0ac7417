/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class JWDFBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}
