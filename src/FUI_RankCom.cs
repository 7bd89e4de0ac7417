/*
 * Wraps the RankCom panel in an ET entity with typed fields: a graph, a list and a text field.
 * Awake is reached through the AwakeSystem when domain.AddChild runs. It caches the three children
 * by index and registers the wrapper in GObjectHelper. Dispose removes the registration and clears
 * the fields, and the class owns no nested wrappers.
 */
using FairyGUI;
using System.Numerics;
namespace ET
{
    public class FUI_RankComAwakeSystem : AwakeSystem<FUI_RankCom, GObject>
    {
        public override void Awake(FUI_RankCom self, GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_RankCom : FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "RankCom";
        public GComponent self;
        public GGraph m_n212;
        public GList m_RankList;
        public GTextField m_n213;
        public const string URL = "ui://hk794iywun9hjd8";

        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }
        public static FUI_RankCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_RankCom, GObject>(CreateGObject());
        }

        /// <summary>
        /// The task completes only after FairyGUI's asynchronous creation calls back.
        /// </summary>
        public static ETTask<FUI_RankCom> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_RankCom> tcs = ETTask<FUI_RankCom>.Create(true);
            CreateGObjectAsync(go => { tcs.SetResult(domain.AddChild<FUI_RankCom, GObject>(go)); });
            return tcs;
        }
        public static FUI_RankCom Create(Entity domain, GObject go)
        {
            return domain.AddChild<FUI_RankCom, GObject>(go);
        }

        /// <summary>
        /// Reuses the wrapper registered for go or creates one, and sets the pool flag on both
        /// paths.
        /// </summary>
        public static FUI_RankCom GetFormPool(Entity domain, GObject go)
        {
            var ui =  GObjectHelper.Get<FUI_RankCom>(go);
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

            // A blank or whitespace-only name is replaced by the entity Id as text.
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }


            // The cast throws unless go is a GComponent.
            this.self = (GComponent)go;

            GObjectHelper.Add(this.self, this);

            GComponent com = go.asCom;
            if (com != null)
            {
                // Index 0 must be the graph, 1 the list and 2 the text field, matching the package
                // layout, or a cast fails.
                this.m_n212 = (GGraph)com.GetChildAt(0);
                this.m_RankList = (GList)com.GetChildAt(1);
                this.m_n213 = (GTextField)com.GetChildAt(2);
            }
        }
        
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
            // Removing the registration keeps GetFormPool from returning this disposed wrapper for
            // the same object.
            GObjectHelper.Remove(self);
            self = null;
            this.m_n212 = null;
            this.m_RankList = null;
            this.m_n213 = null;
        }
    }
}
