// Stand-in for Unity Analytics (UnityEngine.Analytics): no service is reached; each custom event
// is recorded in sent, where the host can read it.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static readonly List<(string name, IDictionary<string, object> data)> sent = new List<(string, IDictionary<string, object>)>();

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            sent.Add((customEventName, eventData));
            return AnalyticsResult.Ok;
        }
    }
}
