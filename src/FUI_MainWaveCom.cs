/*
 * Wraps the MainWaveCom component from MainPanelPack as an ET entity. A domain entity adds it with
 * the FairyGUI object, and the awake system forwards that object to Awake. Awake registers the
 * pair with GObjectHelper and binds the children by index. Its children are one image and three
 * runs of three monster cards, each run followed by a group. Every card gets its own
 * FUI_MonsterCard entity under this.domain, and Dispose disposes those nine entities and sets the
 * image and group references to null.
 */
using ET;
using UnityEngine;
using FairyGUI;
using DG.Tweening;
namespace ET
{
    /// <summary>
    /// Forwards the object given to AddChild to the instance Awake.
    /// </summary>
    public class FUI_MainWaveComAwakeSystem : AwakeSystem<FUI_MainWaveCom, FairyGUI.GObject>
    {
        public override void Awake(FUI_MainWaveCom self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }

    public sealed class FUI_MainWaveCom: FUI
    {
        public const string UIPackageName = "MainPanelPack";
        public const string UIResName = "MainWaveCom";
        public FairyGUI.GComponent self;
        public FairyGUI.GImage m_MainWave;
        /// <summary>
        /// The nine card fields sit in three runs of three. Each run is followed by a GGroup field,
        /// matching the child order Awake reads.
        /// </summary>
        public FUI_MonsterCard m_n223;
        public FUI_MonsterCard m_n224;
        public FUI_MonsterCard m_n225;
        public FairyGUI.GGroup m_n227;
        public FUI_MonsterCard m_n228;
        public FUI_MonsterCard m_n229;
        public FUI_MonsterCard m_n230;
        public FairyGUI.GGroup m_n231;
        public FUI_MonsterCard m_n232;
        public FUI_MonsterCard m_n233;
        public FUI_MonsterCard m_n234;
        public FairyGUI.GGroup m_n235;
        public const string URL = "ui://hk794iywefcphjgh";

		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
		{
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		public static FUI_MainWaveCom CreateInstance(Entity domain)
        {
            return domain.AddChild<FUI_MainWaveCom, GObject>(CreateGObject());
        }

        /// <summary>
        /// The wrapper is added, and the task completed, only inside the creation callback.
        /// </summary>
        public static ETTask<FUI_MainWaveCom> CreateInstanceAsync(Entity domain)
        {
            ETTask<FUI_MainWaveCom> tcs = ETTask<FUI_MainWaveCom>.Create(true);
            CreateGObjectAsync((go) =>
            {
                  tcs.SetResult(domain.AddChild<FUI_MainWaveCom, FairyGUI.GObject>(go));
            });
            return tcs;
        }

        public static FUI_MainWaveCom Create(Entity domain,FairyGUI.GObject go)
        {
            return domain.AddChild<FUI_MainWaveCom, FairyGUI.GObject>(go);
        }

        /// <summary>
        /// Reuses a wrapper already registered for go or creates one, and sets isFromFGUIPool
        /// either way.
        /// </summary>
        public static FUI_MainWaveCom GetFormPool(Entity domain, FairyGUI.GObject go)
        {
            FUI_MainWaveCom fui = GObjectHelper.Get<FUI_MainWaveCom>(go);
            if (fui == null)
            {
                fui = Create(domain, go);
            }

            fui.isFromFGUIPool = true;
            return fui;
        }

        public void Awake(FairyGUI.GObject go)
        {
            if (go == null)
            {
                return;
            }

            GObject = go;

            if (string.IsNullOrWhiteSpace(Name))
            {
                Name = this.Id.ToString();
            }

            // The cast requires a GComponent. Registration lets later lookups by the same object
            // reach this wrapper.
            this.self = (FairyGUI.GComponent)go;
            GObjectHelper.Add(this.self, this);


            var comp = go.asCom;
            if (comp != null)
            {
                // Positional layout: the image is at 0, cards at 1 to 3, 5 to 7 and 9 to 11, and
                // groups at 4, 8 and 12. So the component needs at least 13 children.
                this.m_MainWave = (FairyGUI.GImage)(comp.GetChildAt(0));
                // Card wrappers are created under this.domain, not under this entity, so Dispose
                // disposes each one itself.
                this.m_n223 = FUI_MonsterCard.Create(this.domain, comp.GetChildAt(1));
                this.m_n224 = FUI_MonsterCard.Create(this.domain, comp.GetChildAt(2));
                this.m_n225 = FUI_MonsterCard.Create(this.domain, comp.GetChildAt(3));
                this.m_n227 = (FairyGUI.GGroup)(comp.GetChildAt(4));
                this.m_n228 = FUI_MonsterCard.Create(this.domain, comp.GetChildAt(5));
                this.m_n229 = FUI_MonsterCard.Create(this.domain, comp.GetChildAt(6));
                this.m_n230 = FUI_MonsterCard.Create(this.domain, comp.GetChildAt(7));
                this.m_n231 = (FairyGUI.GGroup)(comp.GetChildAt(8));
                this.m_n232 = FUI_MonsterCard.Create(this.domain, comp.GetChildAt(9));
                this.m_n233 = FUI_MonsterCard.Create(this.domain, comp.GetChildAt(10));
                this.m_n234 = FUI_MonsterCard.Create(this.domain, comp.GetChildAt(11));
                this.m_n235 = (FairyGUI.GGroup)(comp.GetChildAt(12));
            }

        }


        /// <summary>
        /// Repeat calls return early. base.Dispose runs before unregistering and clearing.
        /// </summary>
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();

            GObjectHelper.Remove(this.self);
            this.self = null;


            this.m_MainWave = null;
            // Card entities are disposed and then set to null. The image and the three groups are
            // plain references and are only set to null.
            this.m_n223.Dispose();
            this.m_n223 = null;
            this.m_n224.Dispose();
            this.m_n224 = null;
            this.m_n225.Dispose();
            this.m_n225 = null;
            this.m_n227 = null;
            this.m_n228.Dispose();
            this.m_n228 = null;
            this.m_n229.Dispose();
            this.m_n229 = null;
            this.m_n230.Dispose();
            this.m_n230 = null;
            this.m_n231 = null;
            this.m_n232.Dispose();
            this.m_n232 = null;
            this.m_n233.Dispose();
            this.m_n233 = null;
            this.m_n234.Dispose();
            this.m_n234 = null;
            this.m_n235 = null;
        }
    }
}
