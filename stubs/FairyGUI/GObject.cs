// Stand-in for FairyGUI's GObject and its leaf kinds (text field, text input, image, graph, group, loader):
// no renderer here, only the UI state the game reads and writes, and events the host can fire.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        public string name = string.Empty;
        public GComponent parent { get; internal set; }
        public object data;
        public bool visible = true;
        internal readonly List<(Controller ctrl, int[] pages)> gears = new List<(Controller, int[])>();
        /// <summary>Shown on screen (the host's view): its own visible flag is set and each of its gears'
        /// controllers is on one of that gear's pages.</summary>
        public bool shown => visible && gears.TrueForAll(g => System.Array.IndexOf(g.pages, g.ctrl.selectedIndex) >= 0);
        /// <summary>Covers the whole screen while shown (the layout's cover line), see GRoot.Covered.</summary>
        public bool cover;
        public bool grayed;
        public bool touchable = true;
        public bool draggable;
        public int sortingOrder;
        public float x, y, z;
        public bool isDisposed { get; private set; }

        private string _text = string.Empty;
        private EventListener _onClick, _onDragStart, _onDrop;

        public virtual string text { get => _text; set => _text = value ?? string.Empty; }

        public Vector3 position
        {
            get => new Vector3(x, y, z);
            set { x = value.x; y = value.y; z = value.z; }
        }

        public EventListener onClick => _onClick ??= new EventListener();
        public EventListener onDragStart => _onDragStart ??= new EventListener();
        public EventListener onDrop => _onDrop ??= new EventListener();

        public GComponent asCom => this as GComponent;
        public GButton asButton => this as GButton;
        public GTextField asTextField => this as GTextField;

        /// <summary>Nothing to size: there is no screen here.</summary>
        public void MakeFullScreen()
        {
        }

        /// <summary>A user's click: onClick, then the list's onClickItem when the object is a list item.</summary>
        public virtual void Click()
        {
            onClick.Call();
            if (parent is GList list)
                list.onClickItem.Call(this);
        }

        public virtual void Dispose()
        {
            if (isDisposed)
                return;
            isDisposed = true;
            parent?.RemoveChild(this);
        }
    }

    public class GTextField : GObject
    {
    }

    public class GTextInput : GTextField
    {
    }

    public class GImage : GObject
    {
    }

    public class GGraph : GObject
    {
    }

    public class GGroup : GObject
    {
    }

    public class GLoader : GObject
    {
    }
}
