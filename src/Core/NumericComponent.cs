using System.Collections.Generic;

namespace ET
{
    /// <summary>
    /// Numeric values of an entity. A final value (id below NumericType.Max) is computed from its parts
    /// (id * 10 + 1 Base, 2 Add, 3 Pct, 4 FinalAdd, 5 FinalPct; percents in whole percent):
    /// ((Base + Add) * (100 + Pct) / 100 + FinalAdd) * (100 + FinalPct) / 100.
    /// Every write publishes a NumbericChange of the final value.
    /// </summary>
    public class NumericComponent : Entity
    {
        private readonly Dictionary<int, long> values = new Dictionary<int, long>();

        public long this[NumericType numericType]
        {
            get => this.Get((int)numericType);
            set => this.Set(numericType, value);
        }

        public int GetAsInt(NumericType numericType) => (int)this.Get((int)numericType);

        public void Set(NumericType numericType, long value)
        {
            int key = (int)numericType;
            int final = key < (int)NumericType.Max ? key : key / 10;
            bool firstInit = !this.values.ContainsKey(final);
            long old = this.Get(final);
            this.values[key] = value;
            if (key != final)
            {
                int part = final * 10;
                this.values[final] = ((this.Get(part + 1) + this.Get(part + 2)) * (100 + this.Get(part + 3)) / 100 + this.Get(part + 4)) * (100 + this.Get(part + 5)) / 100;
            }
            Game.EventSystem.Publish(new NumbericChange { FirstInit = firstInit, Unit = this.Parent, NumericType = (NumericType)final, Old = old, New = this.Get(final) });
        }

        private long Get(int key) => this.values.TryGetValue(key, out long v) ? v : 0;
    }

    /// <summary>Hands each numeric change to the [NumericWatcher] classes of its final value.</summary>
    public class NumericWatcherComponent : Entity
    {
        public static NumericWatcherComponent Instance;
    }

    public static class NumericWatcherComponentSystem
    {
        public class AwakeSystem : AwakeSystem<NumericWatcherComponent>
        {
            public override void Awake(NumericWatcherComponent self)
            {
                NumericWatcherComponent.Instance = self;
            }
        }

        public static void Run(this NumericWatcherComponent self, NumbericChange args)
        {
            foreach (INumericWatcher watcher in Game.EventSystem.GetNumericWatchers(args.NumericType))
            {
                watcher.Run(args);
            }
        }
    }
}
