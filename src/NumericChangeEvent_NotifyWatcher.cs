/*
 * Forwards every numeric change event to the NumericWatcherComponent singleton.
 */
namespace ET
{
    public class NumericChangeEvent_NotifyWatcher : AEvent<NumbericChange>
    {
        protected override async ETTask Run(NumbericChange args)
        {
            NumericWatcherComponent.Instance.Run(args);
            await ETTask.CompletedTask;
        }
    }
}
