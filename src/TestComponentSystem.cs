/*
 * Registers the TestComponent as its static Instance when the component awakes.
 */
namespace ET
{
    public static class TestComponentSystem
    {
        public class AwakeSystem : AwakeSystem<TestComponent>
        {
            public override void Awake(TestComponent self)
            {
                TestComponent.Instance = self;
            }
        }
    }
}
