// Stand-in for FairyGUI's containers: GComponent (children, controllers, transitions) and the component
// kinds the game casts to (button, combo box, progress bar, list with its item pool).
using System.Collections.Generic;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        private readonly List<GObject> _children = new List<GObject>();
        internal readonly List<Controller> controllers = new List<Controller>();
        internal readonly List<Transition> transitions = new List<Transition>();

        /// <summary>The layout resource this component was built from (empty for GRoot).</summary>
        public string resourceName = string.Empty;

        public int numChildren => _children.Count;
        public IReadOnlyList<Controller> Controllers => controllers;

        public GObject GetChildAt(int index) => _children[index];
        public GObject GetChild(string name) => _children.Find(c => c.name == name);
        public Controller GetControllerAt(int index) => controllers[index];
        public Controller GetController(string name) => controllers.Find(c => c.name == name);
        public Transition GetTransitionAt(int index) => transitions[index];
        public Transition GetTransition(string name) => transitions.Find(t => t.name == name);

        public GObject AddChild(GObject child)
        {
            child.parent?.RemoveChild(child);
            _children.Add(child);
            child.parent = this;
            return child;
        }

        public GObject RemoveChild(GObject child)
        {
            if (_children.Remove(child))
                child.parent = null;
            return child;
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (GObject child in _children.ToArray())
                child.Dispose();
        }
    }

    public class GButton : GComponent
    {
        private string _title = string.Empty;

        /// <summary>Radio-button relation: a click selects this page of the controller.</summary>
        public Controller relatedController;
        public int relatedPage;

        public string title
        {
            get => GetChild("title")?.text ?? _title;
            set { if (GetChild("title") is GObject t) t.text = value; else _title = value ?? string.Empty; }
        }

        public override string text { get => title; set => title = value; }

        public override void Click()
        {
            base.Click();
            if (relatedController != null)
                relatedController.selectedIndex = relatedPage;
        }
    }

    public class GComboBox : GComponent
    {
        private string _title = string.Empty;

        /// <summary>The drop-down's items (from the layout).</summary>
        public string[] items = new string[0];

        /// <summary>Selects an item: it is shown as the title.</summary>
        public int selectedIndex { set => title = items[value]; }

        public string title
        {
            get => GetChild("title")?.text ?? _title;
            set { if (GetChild("title") is GObject t) t.text = value; else _title = value ?? string.Empty; }
        }

        public override string text { get => title; set => title = value; }
    }

    public class GProgressBar : GComponent
    {
        public double max = 100;
        public double value;

        public override string text { get => $"{value}/{max}"; set { } }
    }

    public class GList : GComponent
    {
        private readonly Queue<GObject> _pool = new Queue<GObject>();
        private EventListener _onClickItem;

        /// <summary>Package and resource of the default item.</summary>
        public string defaultItemPackage, defaultItem;

        public EventListener onClickItem => _onClickItem ??= new EventListener();

        /// <summary>A pooled or new instance of the default item, appended as the last item.</summary>
        public GObject AddItemFromPool()
        {
            GObject item = _pool.Count > 0 ? _pool.Dequeue() : UIPackage.CreateObject(defaultItemPackage, defaultItem);
            item.visible = true;
            return AddChild(item);
        }

        public void RemoveChildToPool(GObject child)
        {
            RemoveChild(child);
            _pool.Enqueue(child);
        }

        public void RemoveChildrenToPool()
        {
            while (numChildren > 0)
                RemoveChildToPool(GetChildAt(numChildren - 1));
        }
    }
}
