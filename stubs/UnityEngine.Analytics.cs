// Stand-in for Unity Analytics (UnityEngine.Analytics, the analytics service): custom events are written to the console, written from the game's calls.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized }

    public static class Analytics
    {
        /// Writes "Analytics: <name> {key=value, ...}" with the parameters in insertion order.
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var sb = new StringBuilder("Analytics: ").Append(customEventName).Append(" {");
            bool first = true;
            if (eventData != null)
            {
                foreach (var pair in eventData)
                {
                    if (!first) sb.Append(", ");
                    first = false;
                    sb.Append(pair.Key).Append('=').Append(System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
                }
            }
            System.Console.WriteLine(sb.Append('}').ToString());
            return AnalyticsResult.Ok;
        }
    }
}
