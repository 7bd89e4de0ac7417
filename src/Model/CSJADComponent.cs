using System;

namespace ET
{
    /// <summary>The reward/banner ad service of the game; its logic is in CSJADComponentSystem.</summary>
    public class CSJADComponent : Entity
    {
        public static CSJADComponent Instance;

        /// <summary>Run after every watched reward ad, before the caller's own reward.</summary>
        public Action ADSuccessAction;
    }
}
