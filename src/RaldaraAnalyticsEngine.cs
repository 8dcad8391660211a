/*
 * Reports gameplay and menu events to Unity Analytics with one public method per event. Each
 * method builds a new name-to-value dictionary from its arguments and sends it with
 * Analytics.CustomEvent under a fixed event name. No state is kept between calls, so the methods
 * can be called in any order and any number of times.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class RaldaraAnalyticsEngine : MonoBehaviour
{
    /// <summary>
    /// The values are reported exactly as passed; levelDelta and creditsDelta are not computed
    /// here, so the caller supplies them already worked out.
    /// </summary>
    public void EventEndlessGameover(int score, int best, int level, int levelDelta, int credits, int creditsDelta)
    {
        string customEventName = "endlessGameover";

        // Include the parameters to report with this event in a dictionary
        Dictionary<string, object> customEventParameters = new Dictionary<string, object>();
        // Dictionary.Add throws on a duplicate key, so each key name must stay unique within a
        // method.
        customEventParameters.Add("score", score);
        customEventParameters.Add("best", best);
        customEventParameters.Add("level", level);
        customEventParameters.Add("levelDelta", levelDelta);
        customEventParameters.Add("credits", credits);
        customEventParameters.Add("creditsDelta", creditsDelta);

        // The event name and key names are what the analytics data is grouped by; renaming one
        // starts a separate series.
        Analytics.CustomEvent(customEventName, customEventParameters);
    }

    /// <summary>
    /// Sends the same fields as EventMissionFailed under a different event name, so the two
    /// outcomes can be counted apart.
    /// </summary>
    public void EventMissionComplete(string missionName, int collected, int target, int level, int levelDelta, int credits, int creditsDelta)
    {
        string customEventName = "missionComplete";

        // Include the parameters to report with this event in a dictionary
        Dictionary<string, object> customEventParameters = new Dictionary<string, object>();
        // A null missionName is accepted by the dictionary and sent as a null value.
        customEventParameters.Add("missionName", missionName);
        customEventParameters.Add("collected", collected);
        customEventParameters.Add("target", target);
        customEventParameters.Add("level", level);
        customEventParameters.Add("levelDelta", levelDelta);
        customEventParameters.Add("credits", credits);
        customEventParameters.Add("creditsDelta", creditsDelta);

        Analytics.CustomEvent(customEventName, customEventParameters);
    }

    public void EventMissionFailed(string missionName, int collected, int target, int level, int levelDelta, int credits, int creditsDelta)
    {
        string customEventName = "missionFailed";

        // Include the parameters to report with this event in a dictionary
        Dictionary<string, object> customEventParameters = new Dictionary<string, object>();
        customEventParameters.Add("missionName", missionName);
        customEventParameters.Add("collected", collected);
        customEventParameters.Add("target", target);
        customEventParameters.Add("level", level);
        customEventParameters.Add("levelDelta", levelDelta);
        customEventParameters.Add("credits", credits);
        customEventParameters.Add("creditsDelta", creditsDelta);
        

        Analytics.CustomEvent(customEventName, customEventParameters);
    }

    public void EventShowMoneyMenu()
    {
        string customEventName = "showMoneyMenu";

        // Include the parameters to report with this event in a dictionary
        Dictionary<string, object> customEventParameters = new Dictionary<string, object>();
        // The event carries one constant parameter, so only its occurrence is recorded.
        customEventParameters.Add("showMoneyMenu", true);

        Analytics.CustomEvent(customEventName, customEventParameters);
    }

    public void EventUnlockHero(string heroName, int value)
    {
        string customEventName = "unlockHero";

        // Include the parameters to report with this event in a dictionary
        Dictionary<string, object> customEventParameters = new Dictionary<string, object>();
        customEventParameters.Add("heroName", heroName);
        // The argument named value is sent under the key heroValue.
        customEventParameters.Add("heroValue", value);

        Analytics.CustomEvent(customEventName, customEventParameters);
    }

    /// <summary>
    /// Same payload as EventUnlockHero; only the event name differs, so these unlocks are reported
    /// separately.
    /// </summary>
    public void EventFacebookHeroUnlock(string heroName, int value)
    {
        string customEventName = "facebookHeroUnlock";

        // Include the parameters to report with this event in a dictionary
        Dictionary<string, object> customEventParameters = new Dictionary<string, object>();
        customEventParameters.Add("heroName", heroName);
        customEventParameters.Add("heroValue", value);

        Analytics.CustomEvent(customEventName, customEventParameters);
    }
}
