using System;
using System.Linq;
using FairyGUI;

namespace Example
{
    /// <summary>The player's input on the UI, typed one command a line. A path is child names joined by '/'
    /// from the root (a number for a list item), e.g. MainPanel/BagBtn or MainPanel/BagCom/BagList/0/UseBtn.
    ///   click path | swipe path left|right|up|down | drag from-path to-path | type path text...
    ///   select list-path index (clicks that item; picks that item of a combo box) | show</summary>
    public static class UiCommands
    {
        /// <summary>Runs one typed command; false when it is not a UI command.</summary>
        public static bool Handle(string[] words)
        {
            if (words[0] == "show")
            {
                Console.Write(GRoot.inst.Print());
                return true;
            }
            if (words.Length < 2 || !new[] { "click", "swipe", "drag", "type", "select" }.Contains(words[0]))
                return false;
            GObject obj = GRoot.inst.Find(words[1]);
            if (obj == null)
                Console.WriteLine("no object at " + words[1]);
            else if (!OnScreen(obj))
                Console.WriteLine(words[1] + " is not visible");
            else if (GRoot.inst.Covered(obj))
                Console.WriteLine(words[1] + " is covered");
            else if (words[0] == "click")
            {
                if (obj.touchable)
                    obj.Click();
                else
                    Console.WriteLine(words[1] + " is not touchable");
            }
            else if (words[0] == "swipe" && words.Length == 3 && SwipeGesture.Of(obj) is SwipeGesture gesture)
                gesture.Swipe(words[2] == "left" ? -100 : words[2] == "right" ? 100 : 0, words[2] == "up" ? -100 : words[2] == "down" ? 100 : 0);
            else if (words[0] == "drag" && words.Length == 3 && GRoot.inst.Find(words[2]) is GObject target)
            {
                obj.onDragStart.Call(0);
                DragDropManager.inst.Drop(target);
            }
            else if (words[0] == "type" && words.Length >= 3)
                obj.text = string.Join(' ', words.Skip(2));
            else if (words[0] == "select" && words.Length == 3 && int.TryParse(words[2], out int index))
            {
                if (obj is GList list && index >= 0 && index < list.numChildren)
                    list.GetChildAt(index).Click();
                else if (obj is GComboBox combo && index >= 0 && index < combo.items.Length)
                    combo.selectedIndex = index;
                else
                    Console.WriteLine("nothing to select at " + words[1] + " " + words[2]);
            }
            else
                Console.WriteLine("cannot " + string.Join(' ', words));
            return true;
        }

        /// <summary>True when the object and all its ancestors are shown.</summary>
        private static bool OnScreen(GObject obj)
        {
            for (; obj != null; obj = obj.parent)
                if (!obj.shown)
                    return false;
            return true;
        }
    }
}
