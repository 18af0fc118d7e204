// Stand-in of the analytics service: no analytics here; each event is written to the log.
using UnityEngine;

namespace com.ralvetro.services.Analytics
{
    public class AnalyticsService
    {
        public static void Report(string eventName)
        {
            Debug.Log("AnalyticsService: " + eventName);
        }
    }
}
