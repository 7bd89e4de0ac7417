// Stand-in for FairyGUI's Controller (a component's page switch; its gears show a child only on some
// pages) and Transition (a timed animation: here it ends at once).
using System.Collections.Generic;

namespace FairyGUI
{
    public class Controller
    {
        public string name;
        public int pageCount;
        private int _selectedIndex;
        private readonly List<(GObject obj, int[] pages)> gears = new List<(GObject, int[])>();

        /// <summary>Setting the page shows each gated child only when the page is one of its pages.</summary>
        public int selectedIndex
        {
            get => _selectedIndex;
            set
            {
                _selectedIndex = value;
                foreach (var (obj, pages) in gears)
                    obj.visible = System.Array.IndexOf(pages, value) >= 0;
            }
        }

        public Controller(string name, int pageCount)
        {
            this.name = name;
            this.pageCount = pageCount;
        }

        /// <summary>Shows obj only on the given pages, from now on.</summary>
        public void AddGear(GObject obj, int[] pages)
        {
            gears.Add((obj, pages));
            selectedIndex = _selectedIndex;
        }
    }

    public class Transition
    {
        public delegate void PlayCompleteCallback();

        public string name;

        public Transition(string name)
        {
            this.name = name;
        }

        public void Play() => Play(null);

        /// <summary>Plays to the end at once: onComplete runs before Play returns.</summary>
        public void Play(PlayCompleteCallback onComplete)
        {
            onComplete?.Invoke();
        }

        /// <summary>Stops without running the completion callback.</summary>
        public void Stop()
        {
        }
    }
}
