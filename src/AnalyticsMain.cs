using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Sends the game's custom events to the engine's analytics.
/// </summary>
public static class AnalyticsMain
{
    public static void LogMissionData(string eventName, Dictionary<string, object> parameters)
    {
        Analytics.CustomEvent(eventName, parameters);
    }

    public static void LogPromoWindowButton(string button)
    {
        Analytics.CustomEvent("PromoWindow", new Dictionary<string, object> { { "button", button } });
    }
}
