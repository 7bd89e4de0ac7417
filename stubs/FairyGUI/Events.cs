// Stand-in for FairyGUI's event system (listeners, event context, callbacks) and its drag-and-drop manager.
// No input device here: the host fires the events through EventListener.Call and DragDropManager.Drop.
using System;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        public object data;

        /// <summary>No default action follows an event here.</summary>
        public void PreventDefault()
        {
        }
    }

    public class EventListener
    {
        private Action<EventContext> _handlers;

        /// <summary>Replaces every handler with this one.</summary>
        public void Set(EventCallback0 callback) => _handlers = _ => callback();
        public void Set(EventCallback1 callback) => _handlers = c => callback(c);
        public void Add(EventCallback1 callback) => _handlers += c => callback(c);
        public void Clear() => _handlers = null;

        /// <summary>Fires the event with this data.</summary>
        public void Call(object data = null)
        {
            _handlers?.Invoke(new EventContext { data = data });
        }
    }

    public class DragDropManager
    {
        public static readonly DragDropManager inst = new DragDropManager();

        private bool dragging;
        private object sourceData;

        public void StartDrag(GObject source, string icon, object sourceData, int touchPointID)
        {
            dragging = true;
            this.sourceData = sourceData;
        }

        /// <summary>Ends the drag over target: its onDrop fires with the drag's source data.</summary>
        public void Drop(GObject target)
        {
            if (!dragging)
                return;
            dragging = false;
            target.onDrop.Call(sourceData);
            sourceData = null;
        }
    }
}
