/*
 * Sends game analytics to Unity Analytics, and also to AppsFlyer when the build profile's
 * appsflyer value is non-empty; TrackLevel also registers levels with FuseSDK. Ad reward and
 * impression tracking send their named events through CxApi.Analytics.TrackEvent with a
 * dictionary. They then add a USD transaction when a settings variable parses as a float. The
 * highest tracked level is kept in PlayerPrefs across calls.
 */
using System.Collections.Generic;
using System.Globalization;

namespace LordaRel
{
	using FuseSDKInternal;
	using UnityEngine;
	using System.Collections;

	public class Analytics : MonoBehaviour
	{
		public void TrackEvent(string eventName)
		{
			if (!string.IsNullOrEmpty(eventName))
			{
				UnityEngine.Analytics.Analytics.CustomEvent(eventName, new Dictionary<string, object>
				{
					{ "scene", Application.loadedLevelName },
					{ "scene-number", Application.loadedLevel }
				});

				// Only this single-argument overload forwards to AppsFlyer; the dictionary
				// overload sends to Unity Analytics alone.
				if (!string.IsNullOrEmpty(CxApi.Settings.BuildProfile.appsflyer))
				{
					// track event in appsFlyer
					AppsFlyer.trackEvent(eventName, string.Empty);
				}
			}
		}

		public void TrackEvent(string eventName, IDictionary<string, object> dicData)
		{
			if (!string.IsNullOrEmpty(eventName))
			{
				UnityEngine.Analytics.Analytics.CustomEvent(eventName, dicData);
			}
		}

		public void TrackLevel(int level, bool onlyIfHigher = true)
		{
			// With onlyIfHigher, level 5 after a stored 7 is dropped, while level 8 is saved and
			// sent; passing false records any level, even a lower one, and overwrites the stored
			// value.
			if (level > PlayerPrefs.GetInt("[lordarel].level", 0) || !onlyIfHigher)
			{
				PlayerPrefs.SetInt("[lordarel].level", level);
				PlayerPrefs.Save();

				FuseSDK.RegisterLevel(level);

				UnityEngine.Analytics.Analytics.CustomEvent("cx.level", new Dictionary<string, object>
				{
					{ "level", level }
				});

			}
		}

		public void TrackAdReward(int amount)
		{

			// Parsing uses the invariant culture, so "0.05" gives 0.05 on any device locale; an
			// empty or unparsable value skips both revenue reports.
			string val = CxApi.Settings.GetVariable("cx_rwd_value");
			float floatValue = 0f;
			bool hasFloatValue = false;
			if (!string.IsNullOrEmpty(val))
			{
				hasFloatValue = float.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue);
			}


			CxApi.Analytics.TrackEvent("cx.ad-reward", new Dictionary<string, object>
			{
				{ "amount", amount },
				{ "scene", Application.loadedLevelName },
				{ "scene-number", Application.loadedLevel }
			});

			if (hasFloatValue)
			{
				UnityEngine.Analytics.Analytics.Transaction("cx.adreward", (decimal)floatValue, "USD");
			}

			if (!string.IsNullOrEmpty(CxApi.Settings.BuildProfile.appsflyer))
			{
				AppsFlyer.trackEvent("cxAdReward", string.Empty);
				if (hasFloatValue)
				{
					// AppsFlyer receives the raw string val as revenue, not the parsed float.
					AppsFlyer.trackRichEvent("cxAdRewardValue", new Dictionary<string, string>
					{
						{"af_currency", "USD"},
						{"af_revenue", val},
						{"af_quantity", "1"}
					});
				}
			}
		}

		public void TrackAdImpression(string providerName, bool isRewarded = false)
		{

			string val = CxApi.Settings.GetVariable("cx_ad_value");
			float floatValue = 0f;
			bool hasFloatValue = false;
			// Rewarded impressions never report revenue because the value is parsed only for
			// non-rewarded ads; otherwise just the event name differs.
			if (!string.IsNullOrEmpty(val) && !isRewarded)
			{
				hasFloatValue = float.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue);
			}

			CxApi.Analytics.TrackEvent(isRewarded ? "cx.show-rwd-video" : "cx.show-ad", new Dictionary<string, object>
			{
				{ "provider", providerName },
				{ "scene", Application.loadedLevelName },
				{ "scene-number", Application.loadedLevel }
			});

			if (hasFloatValue)
			{
				UnityEngine.Analytics.Analytics.Transaction("cx.advalue", (decimal)floatValue, "USD");
			}

			if (!string.IsNullOrEmpty(CxApi.Settings.BuildProfile.appsflyer))
			{
				AppsFlyer.trackEvent("cxShowAd", string.Empty);
				if (hasFloatValue)
				{
					AppsFlyer.trackRichEvent("cxAdvalue", new Dictionary<string, string>
					{
						{"af_currency", "USD"},
						{"af_revenue", val},
						{"af_quantity", "1"}
					});
				}
			}
		}

		private void SystemInit(GameObject sett)
		{
		}
	}
}
