/*
 * Startup entry point: attaches Game's update, late-update and close handlers to the code loader,
 * registers the loaded types with the event system, then publishes AppStart.
 */
using System;

namespace ET
{
    public static class Entry
    {
        public static void Start()
        {
            try
            {
                CodeLoader.Instance.Update += Game.Update;
                CodeLoader.Instance.LateUpdate += Game.LateUpdate;
                CodeLoader.Instance.OnApplicationQuit += Game.Close;
                // Types are added before Publish, so handlers among them can receive AppStart.
                Game.EventSystem.Add(CodeLoader.Instance.GetTypes());
                Game.EventSystem.Publish(new EventType.AppStart());
            }
            catch (Exception e)
            {
                // Any failure during startup is only logged, and the app keeps running.
                Log.Error(e);
            }
        }
    }
}
