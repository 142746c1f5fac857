/*
 * Shows a button that logs an unlocked-achievement app event with one description parameter, sets
 * Status, and writes a hint to the log view that includes the app id.
 */
namespace Facebook.Unity.Example
{
    using UnityEngine;

    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Log FB App Event"))
            {
                this.Status = "Logged FB.AppEvent";

                // The null second argument sends the event without a numeric value to sum.
                FB.LogAppEvent(
                    AppEventName.UnlockedAchievement,
                    null,
                    new System.Collections.Generic.Dictionary<string, object>()
                    {
                        { AppEventParameterName.Description, "Clicked 'Log AppEvent' button" }
                    });

                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}
