// Stand-in for FairyGUI's GRoot (the root of the screen's tree), with plain helpers for the host in
// place of the screen and the pointer: Find (an object by its path of child names), Covered (a shown
// full-screen panel is drawn above it) and Print (the visible tree as text).
using System.Text;

namespace FairyGUI
{
    public class GRoot : GComponent
    {
        public static GRoot inst { get; } = new GRoot();

        private GRoot()
        {
            name = "GRoot";
        }

        /// <summary>The object at path: child names joined by '/', from the root; a number stands for the
        /// child at that index when no child has that name (list items). Null when absent.</summary>
        public GObject Find(string path)
        {
            GObject obj = this;
            foreach (string part in path.Split('/', System.StringSplitOptions.RemoveEmptyEntries))
            {
                var com = obj as GComponent;
                obj = com?.GetChild(part);
                if (obj == null && com != null && int.TryParse(part, out int i) && i >= 0 && i < com.numChildren)
                    obj = com.GetChildAt(i);
                if (obj == null)
                    return null;
            }
            return obj;
        }

        /// <summary>True when a shown cover is drawn above the object: a child that the layout marks as
        /// covering the screen comes after the object, or after one of its ancestors, among the same parent's
        /// children (children are drawn in their order).</summary>
        public bool Covered(GObject obj)
        {
            for (; obj.parent != null; obj = obj.parent)
                for (int i = obj.parent.numChildren - 1; obj.parent.GetChildAt(i) != obj; i--)
                    if (obj.parent.GetChildAt(i).cover && obj.parent.GetChildAt(i).shown)
                        return true;
            return false;
        }

        /// <summary>The visible tree, one object a line: name, kind, text, controller pages. Plain pictures
        /// (images, loaders, groups) and a button's title child (its text is on the button's line) are left out.</summary>
        public string Print()
        {
            var sb = new StringBuilder();
            for (int i = 0; i < numChildren; i++)
                Print(sb, GetChildAt(i), i, 0);
            return sb.ToString();
        }

        private static void Print(StringBuilder sb, GObject obj, int index, int depth)
        {
            if (!obj.shown || obj is GImage || obj is GLoader || obj is GGroup)
                return;
            var com = obj as GComponent;
            sb.Append(' ', depth * 2).Append(obj.name.Length > 0 ? obj.name : index.ToString())
                .Append(" (").Append(com != null && com.resourceName.Length > 0 ? com.resourceName : obj.GetType().Name).Append(')');
            if ((obj is GTextField || obj is GButton || obj is GComboBox || obj is GProgressBar) && obj.text.Length > 0)
                sb.Append(" \"").Append(obj.text).Append('"');
            if (obj.grayed)
                sb.Append(" grayed");
            if (!obj.touchable)
                sb.Append(" untouchable");
            if (com != null)
                foreach (Controller c in com.Controllers)
                    if (c.name != "button")
                        sb.Append(' ').Append(c.name).Append('=').Append(c.selectedIndex);
            sb.AppendLine();
            if (com != null)
                for (int i = 0; i < com.numChildren; i++)
                    if (!(obj is GButton) || com.GetChildAt(i).name != "title")
                        Print(sb, com.GetChildAt(i), i, depth + 1);
        }
    }
}
