// Stand-ins for the analytics and ad SDKs: Unity Analytics, Fuse, AppsFlyer and Pubnative.
// Each call is recorded in Host.log and printed.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Analytics
{
	public static class Analytics {
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			Host.Log("Analytics.CustomEvent " + customEventName + " " + string.Join(" ", eventData.Select(p => p.Key + "=" + p.Value)));
		}

		public static void Transaction(string productId, decimal amount, string currency) {
			Host.Log("Analytics.Transaction " + productId + " " + amount.ToString(CultureInfo.InvariantCulture) + " " + currency);
		}
	}
}

namespace FuseSDKInternal
{
	public static class FuseSDK {
		public static void RegisterLevel(int level) { Host.Log("FuseSDK.RegisterLevel " + level); }
	}
}

namespace Pubnative.Core
{
	public static class PNAd {
		public static string server_url;
	}
}

public static class AppsFlyer {
	public static void trackEvent(string eventName, string eventValue) { Host.Log("AppsFlyer.trackEvent " + eventName + " " + eventValue); }

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) {
		Host.Log("AppsFlyer.trackRichEvent " + eventName + " " + string.Join(" ", eventValues.Select(p => p.Key + "=" + p.Value)));
	}
}
