/*
 * Starts the code loader, finds the "MainPanel" object under the FairyGUI root and checks that
 * every "m_" field of its wrapper, recursively, is non-null, then checks that quitting removes the
 * panel.
 */
using System.Reflection;
using ET;
using FairyGUI;
using Xunit;

namespace Tests
{
    public class UiTests
    {
        [Fact]
        public void StartBuildsTheMainPanelWithEveryWrapperBound()
        {
            CodeLoader.Instance.Start();
            try
            {
                FUI_MainPanel panel = GRoot.inst.Find("MainPanel").Get<FUI_MainPanel>();
                Assert.NotNull(panel);
                AssertBound(panel, "MainPanel");
            }
            finally
            {
                // In finally so a failed assertion still runs teardown.
                CodeLoader.Instance.OnApplicationQuit();
            }
            Assert.Null(GRoot.inst.Find("MainPanel"));
        }

        private static void AssertBound(FUI fui, string path)
        {
            // GetFields() without flags returns only public fields.
            foreach (FieldInfo field in fui.GetType().GetFields())
            {
                if (!field.Name.StartsWith("m_"))
                    continue;
                object value = field.GetValue(fui);
                Assert.True(value != null, path + "." + field.Name + " is not bound");
                if (value is FUI nested)
                    AssertBound(nested, path + "/" + field.Name.Substring(2));
            }
        }
    }
}
