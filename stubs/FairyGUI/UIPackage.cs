// Stand-in for FairyGUI's UIPackage: instead of the editor's binary package it reads a plain layout
// description (one text file a package) and builds each component from it. Layout lines:
//   component <res> <root kind>          starts a component (GComponent, GButton, GComboBox, GProgressBar)
//   ctrl <name> <page count> [page]      a controller (page: the one selected at first, default 0)
//   child <name> <kind> [args]           a child, in order; kind is a leaf class (GTextField, GImage, ...)
//                                        or a component of the package; GList args: <default item> [items
//                                        made at once]; button args: <controller> <page> (radio button);
//                                        GComboBox args: its items (the first selected)
//   gear <child> <controller> <pages>    the child (named above) is shown only while the controller
//                                        is on one of the pages (comma-separated, e.g. 0,3); with gears on
//                                        several controllers, only while each is on one of its pages
//   hidden <child>                       the child starts hidden (until the code shows it)
//   cover <child>                        the child covers the whole screen while shown: what is drawn
//                                        below it (its parent's earlier children) takes no input
//   trans <name>                         a transition
// Blank lines and lines starting with '#' are skipped.
using System;
using System.Collections.Generic;
using System.IO;

namespace FairyGUI
{
    public class UIPackage
    {
        public delegate void CreateObjectCallback(GObject result);

        private static readonly Dictionary<string, UIPackage> packages = new Dictionary<string, UIPackage>();

        public readonly string name;
        private readonly Dictionary<string, (string kind, List<string[]> lines)> components =
            new Dictionary<string, (string, List<string[]>)>();

        private UIPackage(string name)
        {
            this.name = name;
        }

        /// <summary>Reads the layout file assetPath + ".txt" (relative paths: from the program's folder).</summary>
        public static UIPackage AddPackage(string assetPath)
        {
            string file = Path.Combine(AppContext.BaseDirectory, assetPath + ".txt");
            var package = new UIPackage(Path.GetFileName(assetPath));
            List<string[]> current = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words[0] == "component")
                {
                    current = new List<string[]>();
                    package.components[words[1]] = (words[2], current);
                }
                else
                    current.Add(words);
            }
            packages[package.name] = package;
            return package;
        }

        public static void RemovePackage(string packageName)
        {
            packages.Remove(packageName);
        }

        /// <summary>A new object of the package's resource, or null when there is no such package or resource.</summary>
        public static GObject CreateObject(string pkgName, string resName)
        {
            GObject obj = packages.GetValueOrDefault(pkgName)?.Build(resName);
            if (obj != null)
                obj.name = resName;
            return obj;
        }

        /// <summary>Builds at once and runs the callback before returning.</summary>
        public static void CreateObjectAsync(string pkgName, string resName, CreateObjectCallback callback)
        {
            callback(CreateObject(pkgName, resName));
        }

        private GComponent Build(string res)
        {
            if (!components.TryGetValue(res, out var layout))
                return null;
            var com = (GComponent)NewObject(layout.kind);
            com.resourceName = res;
            foreach (string[] w in layout.lines)
            {
                switch (w[0])
                {
                    case "ctrl":
                        com.controllers.Add(new Controller(w[1]) { selectedIndex = w.Length > 3 ? int.Parse(w[3]) : 0 });
                        break;
                    case "gear":
                        com.GetChild(w[1]).gears.Add((com.GetController(w[2]), Array.ConvertAll(w[3].Split(','), int.Parse)));
                        break;
                    case "hidden":
                        com.GetChild(w[1]).visible = false;
                        break;
                    case "cover":
                        com.GetChild(w[1]).cover = true;
                        break;
                    case "trans":
                        com.transitions.Add(new Transition(w[1]));
                        break;
                    case "child":
                        GObject child = components.ContainsKey(w[2]) ? Build(w[2]) : NewObject(w[2]);
                        child.name = w[1];
                        com.AddChild(child);
                        if (child is GList list && w.Length > 3)
                        {
                            list.defaultItemPackage = name;
                            list.defaultItem = w[3];
                            for (int i = w.Length > 4 ? int.Parse(w[4]) : 0; i > 0; i--)
                                list.AddItemFromPool();
                        }
                        else if (child is GButton button && w.Length > 4)
                        {
                            button.relatedController = com.GetController(w[3]);
                            button.relatedPage = int.Parse(w[4]);
                        }
                        else if (child is GComboBox combo && w.Length > 3)
                        {
                            combo.items = w[3..];
                            combo.selectedIndex = 0;
                        }
                        break;
                    default:
                        throw new InvalidDataException($"{name}/{res}: unknown layout line '{string.Join(' ', w)}'");
                }
            }
            return com;
        }

        private static GObject NewObject(string kind) => kind switch
        {
            "GComponent" => new GComponent(),
            "GButton" => new GButton(),
            "GComboBox" => new GComboBox(),
            "GProgressBar" => new GProgressBar(),
            "GList" => new GList(),
            "GTextField" => new GTextField(),
            "GTextInput" => new GTextInput(),
            "GImage" => new GImage(),
            "GGraph" => new GGraph(),
            "GGroup" => new GGroup(),
            "GLoader" => new GLoader(),
            _ => throw new InvalidDataException("unknown object kind " + kind),
        };
    }
}
