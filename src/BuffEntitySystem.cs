/*
 * Gives each new BuffEntity the buff component whose type is named after its parent skill's logic
 * component.
 */
using System;

namespace ET
{
    [FriendClass(typeof (BuffEntity))]
    [FriendClass(typeof (BuffEntitySystem))]
    public static class BuffEntitySystem
    {
        public class AwakeSystem : AwakeSystem<BuffEntity>
        {
            public override void Awake(BuffEntity self)
            {
                self.from = self.GetParent<WJSSSkillEntity>();
                // Every "Logic" in the name is replaced, so "YHJMLogicComponent" would become
                // "YHJMBuffComponent".
                var buffName = self.from.skill.SkillLogicCom.Replace("Logic", "Buff");
                var type = Game.EventSystem.GetType("ET." + buffName);
                self.AddComponent(type);
            }
        }
    }
}
