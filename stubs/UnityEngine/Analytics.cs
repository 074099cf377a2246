// Stand-in for Unity Analytics (UnityEngine.Analytics): custom events are kept in a public list instead of being sent to Unity's servers.
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    /// <summary>Outcome of an analytics call.</summary>
    public enum AnalyticsResult
    {
        Ok,
        InvalidData
    }

    /// <summary>One custom event as it was sent: its name and a copy of its parameters.</summary>
    public class AnalyticsEvent
    {
        public readonly string Name;
        public readonly IDictionary<string, object> Data;

        public AnalyticsEvent(string name, IDictionary<string, object> data)
        {
            Name = name;
            Data = data;
        }
    }

    public static class Analytics
    {
        /// <summary>Every accepted custom event, oldest first.</summary>
        public static readonly List<AnalyticsEvent> Events = new List<AnalyticsEvent>();

        /// <summary>
        /// Records a custom event. A null or empty name is refused with InvalidData; null data
        /// is recorded as no parameters. The parameters are copied, so later changes to the
        /// caller's dictionary do not alter the record.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            if (string.IsNullOrEmpty(customEventName))
                return AnalyticsResult.InvalidData;
            Dictionary<string, object> copy = eventData == null
                ? new Dictionary<string, object>()
                : new Dictionary<string, object>(eventData);
            lock (Events)
                Events.Add(new AnalyticsEvent(customEventName, copy));
            return AnalyticsResult.Ok;
        }
    }
}
