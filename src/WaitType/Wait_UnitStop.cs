/*
 * Wait result for a unit stop that carries only the IWaitType Error code.
 */
namespace ET.WaitType
{
	public struct Wait_UnitStop : IWaitType
	{
		public int Error { get; set; }
	}
}
