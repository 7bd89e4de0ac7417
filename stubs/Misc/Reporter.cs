// Stand-in for the in-game log viewer plug-in (Reporter and its ReporterGUI): no screen here (the log is the
// console), so it keeps whether it is shown, says so on the console, and how many circle gestures open it.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    private bool shown;
    public bool show { get => shown; set { shown = value; System.Console.WriteLine(value ? "[log viewer] shown" : "[log viewer] hidden"); } }
    public int numOfCircleToShow = 1;
}

public class ReporterGUI : MonoBehaviour
{
}
