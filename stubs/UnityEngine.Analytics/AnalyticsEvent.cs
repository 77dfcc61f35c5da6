// Stands in for the Unity Analytics service: events are printed as "Analytics <event> <index> <k=v, ...>".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class AnalyticsEvent
    {
        public static AnalyticsResult LevelComplete(int levelIndex, IDictionary<string, object> eventData)
        {
            return Print("level_complete", levelIndex.ToString(), eventData);
        }

        public static AnalyticsResult LevelSkip(int levelIndex, IDictionary<string, object> eventData)
        {
            return Print("level_skip", levelIndex.ToString(), eventData);
        }

        public static AnalyticsResult Custom(string customEventName, IDictionary<string, object> eventData)
        {
            return Print(customEventName, eventData.TryGetValue("level_index", out object index) ? index.ToString() : "-", eventData);
        }

        /// <summary>
        /// Always reports Ok and never sends anything. A null eventData throws here, while Unity's
        /// AnalyticsEvent accepts null.
        /// </summary>
        private static AnalyticsResult Print(string name, string index, IDictionary<string, object> eventData)
        {
            Console.WriteLine("Analytics " + name + " " + index + " " + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value)));
            return AnalyticsResult.Ok;
        }
    }
}
