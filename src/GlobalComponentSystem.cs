/*
 * Sets up the global component, shows or hides the in-game log viewer on the Reporter object by
 * adding or destroying its ReporterGUI, and requests Android permissions.
 */
using UnityEngine;

namespace ET
{
    public static class GlobalComponentSystem
    {
        public class AwakeSystem : AwakeSystem<GlobalComponent>
        {
            public override void Awake(GlobalComponent self)
            {
                GlobalComponent.Instance = self;
                self.Global = GameObject.Find("/Global").transform;
                self.Reporter = GameObject.Find("Reporter");
                // The GUI part is removed at start so the log viewer stays hidden until ShowLog
                // adds it back.
                self.Reporter.TryGetComponent(out ReporterGUI gui);
                if (gui)
                {
                    GameObject.DestroyImmediate(gui);
                }
                self.Reporter.GetComponent<Reporter>().numOfCircleToShow = 9999999;
                self.SetReporterState(false);
            }
        }
        
        public static void RequestUserPermission(this GlobalComponent self)
        {
            // Requests each entry of Permissions in order and logs its name.
            for (var i = 0; i <= self.Permissions.Length - 1; i++)
            {
                UnityEngine.Android.Permission.RequestUserPermission(self.Permissions[i]);
                UnityEngine.Debug.Log("添加权限: " + self.Permissions[i]);
            }
        }
        
        /// <summary>
        /// 打开Log
        /// </summary>
        public static void ShowLog(this GlobalComponent self)
        {
            // Toggles the viewer: a present ReporterGUI means it is open, so it is hidden,
            // destroyed and the object deactivated; otherwise the object is activated before the
            // GUI is added.
            self.Reporter.TryGetComponent(out ReporterGUI gui);
            if (gui)
            {
                self.Reporter.GetComponent<Reporter>().show = false;
                GameObject.DestroyImmediate(gui);
                self.SetReporterState(false);
            }
            else
            {
                self.SetReporterState(true);
                self.Reporter.GetComponent<Reporter>().show = true;
                self.Reporter.AddComponent<ReporterGUI>();
            }
        }

        public static void SetReporterState(this GlobalComponent self, bool state)
        {
            // Does nothing when Reporter was not found.
            if (self.Reporter == null)
            {
                return;
            }

            self.Reporter.gameObject.SetActive(state);
        }
    }
}
