// Stand-in for the in-game log viewer plug-in (Reporter and its ReporterGUI): no screen here, so it only
// keeps whether it is shown and how many circle gestures open it.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public bool show;
    public int numOfCircleToShow = 1;
}

public class ReporterGUI : MonoBehaviour
{
}
