// Stands in for Unity Analytics (UnityEngine.Analytics): custom events are written to the log.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok
	}

	public static class Analytics
	{
		// Logs the event and its data in one line, e.g. "Analytics: QuitGame {Level on quit: 3, ...}".
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, object> pair in eventData) {
				pairs.Add(pair.Key + ": " + pair.Value);
			}
			Debug.Log("Analytics: " + customEventName + " {" + string.Join(", ", pairs) + "}");
			return AnalyticsResult.Ok;
		}
	}
}
