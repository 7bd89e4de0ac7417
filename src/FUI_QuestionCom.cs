/*
 * Wraps the QuestionCom panel in an ET entity with typed fields: a graph, an image, a text field
 * and two nested button wrappers. The AwakeSystem passes the GObject from domain.AddChild to
 * Awake. Awake caches children 0 to 4, wraps the two buttons and registers the wrapper in
 * GObjectHelper. Dispose unregisters it, disposes the two button wrappers and clears the fields.
 */
using FairyGUI;
using System.Numerics;
namespace ET
{
    public class FUI_QuestionComAwakeSystem : AwakeSystem<FUI_QuestionCom, GObject>
    {
        public override void Awake(FUI_QuestionCom self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_QuestionCom : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "QuestionCom";
        public GComponent self;
        public GGraph m_n78;
        public GImage m_n74;
        public GTextField m_Question;
        public FUI_SingleBtn m_Answer1;
        public FUI_SingleBtn m_Answer2;
        public const string URL = "ui://hk794iywggsx0";

        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        public static FUI_QuestionCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_QuestionCom, GObject>(CreateGObject());
        }

        /// <summary>
        /// The task completes only when FairyGUI's creation callback runs, and the wrapper is added
        /// to domain inside it.
        /// </summary>
        public static ETTask<FUI_QuestionCom> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_QuestionCom> tcs = ETTask<FUI_QuestionCom>.Create(true);
            CreateGObjectAsync(go => { tcs.SetResult(domain.AddChild<FUI_QuestionCom, GObject>(go)); });
            return tcs;
        }
        public static FUI_QuestionCom Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_QuestionCom, GObject>(go);
        }

        /// <summary>
        /// Returns the registered wrapper for go when one exists and otherwise creates it. Either
        /// result is flagged as pooled.
        /// </summary>
        public static FUI_QuestionCom GetFormPool(Entity domain, GObject go)
        {
            var ui =  GObjectHelper.Get<FUI_QuestionCom>(go);
            if (ui == null)ui = Create(domain, go);
            ui.isFromFGUIPool = true;
            return ui;
        }
        
        public void Awake(FairyGUI.GObject go)
        {
            if(go == null)
            {
                return;
            }

            this.GObject = go;

            // A blank name falls back to the entity Id as text.
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }


            this.self = (GComponent)go;

            GObjectHelper.Add(this.self, this);

            GComponent com = go.asCom;
            if (com != null)
            {
                // Children are read by position, so indexes 0 to 4 must follow the component's
                // child order in the package.
                this.m_n78 = (GGraph)com.GetChildAt(0);
                this.m_n74 = (GImage)com.GetChildAt(1);
                this.m_Question = (GTextField)com.GetChildAt(2);
                // Children 3 and 4 are wrapped through FUI_SingleBtn.Create with domain instead of
                // being cast.
                this.m_Answer1 = FUI_SingleBtn.Create(domain, com.GetChildAt(3));
                this.m_Answer2 = FUI_SingleBtn.Create(domain, com.GetChildAt(4));
            }
        }
        
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
            // Without removing the registration, lookups on this object would return the disposed
            // wrapper.
            GObjectHelper.Remove(self);
            self = null;
            this.m_n78 = null;
            this.m_n74 = null;
            this.m_Question = null;
            // The two button wrappers are released here because Awake created them separately.
            this.m_Answer1.Dispose();
            this.m_Answer1 = null;
            this.m_Answer2.Dispose();
            this.m_Answer2 = null;
        }
    }
}
