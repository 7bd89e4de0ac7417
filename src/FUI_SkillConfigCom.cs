/*
 * Wraps a FairyGUI component that holds four controllers, four lists, a description text and three
 * nested sub-components. Awake binds the component in GObjectHelper and reads its parts by index.
 * Awake also builds a wrapper for each nested part through that type's Create. Dispose unregisters
 * the component, clears every field and disposes the three nested wrappers.
 */
using FairyGUI;

namespace ET
{
    public class FUI_SkillConfigComAwakeSystem : AwakeSystem<FUI_SkillConfigCom, GObject>
    {
        public override void Awake(FUI_SkillConfigCom self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_SkillConfigCom : FUI
    {
        public GComponent self;
        public Controller m_ListCtrl;
        public Controller m_DragCtrl;
        public Controller m_CastDragCtrl;
        public Controller m_CastWeaponCtrl;
        public GList m_EquipList;
        public GList m_SkillList;
        public GList m_WeaponComboList;
        public GList m_CastList;
        public GTextField m_SkillDesc;
        public FUI_DragCom m_DragCom;
        public FUI_CastDragCom m_CastDragCom;
        public FUI_SingleBtn m_CancelBtn;

        public static FUI_SkillConfigCom Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_SkillConfigCom, GObject>(go);
        }

        public void Awake(GObject go)
        {
            if (go == null)
            {
                return;
            }

            GObject = go;

            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }

            self = (GComponent)go;
            GObjectHelper.Add(self, this);

            var com = go.asCom;
            if (com != null)
            {
                // Controllers and children are read by position, so indexes must match the
                // component's layout. Controllers are 0 to 3. Children 0 to 3 are GLists, 4 is a
                // GTextField, and 5 to 7 are the nested parts.
                m_ListCtrl = com.GetControllerAt(0);
                m_DragCtrl = com.GetControllerAt(1);
                m_CastDragCtrl = com.GetControllerAt(2);
                m_CastWeaponCtrl = com.GetControllerAt(3);
                m_EquipList = (GList)com.GetChildAt(0);
                m_SkillList = (GList)com.GetChildAt(1);
                m_WeaponComboList = (GList)com.GetChildAt(2);
                m_CastList = (GList)com.GetChildAt(3);
                m_SkillDesc = (GTextField)com.GetChildAt(4);
                // Nested wrappers become children of this wrapper's domain, not of the wrapper
                // itself, because Create calls AddChild on the entity it is given.
                m_DragCom = FUI_DragCom.Create(domain, com.GetChildAt(5));
                m_CastDragCom = FUI_CastDragCom.Create(domain, com.GetChildAt(6));
                m_CancelBtn = FUI_SingleBtn.Create(domain, com.GetChildAt(7));
            }
        }

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();

            GObjectHelper.Remove(self);
            self = null;
            m_ListCtrl = null;
            m_DragCtrl = null;
            m_CastDragCtrl = null;
            m_CastWeaponCtrl = null;
            m_EquipList = null;
            m_SkillList = null;
            m_WeaponComboList = null;
            m_CastList = null;
            m_SkillDesc = null;
            // Nested wrappers are disposed here with this one; m_CancelBtn's Dispose also removes
            // its own GObjectHelper binding.
            m_DragCom.Dispose();
            m_DragCom = null;
            m_CastDragCom.Dispose();
            m_CastDragCom = null;
            m_CancelBtn.Dispose();
            m_CancelBtn = null;
        }
    }
}
