// Stand-in for FairyGUI's Controller (a component's page switch; a child's gears read its page, see
// GObject.shown) and Transition (a timed animation: here it ends at once).

namespace FairyGUI
{
    public class Controller
    {
        public string name;
        public int selectedIndex;

        public Controller(string name)
        {
            this.name = name;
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
