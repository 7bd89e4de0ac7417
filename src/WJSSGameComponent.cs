/*
 * Shared game state behind a static Instance: the main panel, a swipe gesture and two LeanCloud
 * objects.
 */
using ET;
using FairyGUI;
using LeanCloud.Storage;

namespace ET
{
    public class WJSSGameComponent: Entity
    {
        public static WJSSGameComponent Instance;

        public FUI_MainPanel MainPanel;
        public SwipeGesture SwipeGst;

        public LCObject GameNumLC;
        public LCObject GameSuccessLC;
    }
}
