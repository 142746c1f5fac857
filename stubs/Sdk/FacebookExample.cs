// Stand-in for the Facebook SDK's example scene base (Facebook.Unity.Example.MenuBase, LogView): immediate-mode
// buttons pressed by MenuBase.Click, results written to Status and LogView.Lines.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
        /// <summary>The labels of the buttons drawn in the last OnGUI of each menu.</summary>
        public static List<string> Labels = new List<string>();
        static readonly List<string> pressed = new List<string>();
        readonly List<string> drawn = new List<string>();

        public string Status = "Ready";

        /// <summary>Queues a press that the next OnGUI's Button(label) returns true for.</summary>
        public static void Click(string label) { pressed.Add(label); }

        protected abstract void GetGui();

        protected bool Button(string label)
        {
            drawn.Add(label);
            Labels.Add(label);
            return pressed.Remove(label);
        }

        protected void OnGUI()
        {
            foreach (string l in drawn)
                Labels.Remove(l);
            drawn.Clear();
            GetGui();
        }

        protected void OnDestroy()
        {
            foreach (string l in drawn)
                Labels.Remove(l);
        }

        protected void HandleResult(IResult result)
        {
            if (result == null)
            {
                LogView.AddLog("Null Response\n");
                return;
            }
            if (!string.IsNullOrEmpty(result.Error))
                Status = "Error - Check log for details";
            else if (result.Cancelled)
                Status = "Cancelled - Check log for details";
            else if (!string.IsNullOrEmpty(result.RawResult))
                Status = "Success - Check log for details";
            LogView.AddLog(result.ToString());
        }
    }

    public static class LogView
    {
        public static List<string> Lines = new List<string>();
        public static void AddLog(string log)
        {
            Lines.Add(log);
            Debug.Log(log);
        }
    }
}
