/*
 * Tests drive the framework's start sequence against an edited settings file and canned online
 * settings, then check CxApi state or the recorded host log. Each test edits settings, calls
 * Start, and asserts on the result. A second Start within one run stands for the start scene
 * loading again. NewRun followed by Start stands for a later launch of the app.
 * Settings.onlineSettings, PlayerPrefs, the settings file, errors and Host.log carry state between
 * those calls within a test.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;
using LordaRel;
using UnityEngine;
using Xunit;

namespace LordaRel.Tests
{
	public class StartTests : FrameworkTest
	{
		/// <summary>
		/// Builds a list of name/value objects from alternating arguments, so Variables("a",
		/// "shared") yields [{name: a, value: shared}]; an odd argument count throws when index i +
		/// 1 runs past the end.
		/// </summary>
		static JsonArray Variables(params string[] nameValues) {
			JsonArray variables = new JsonArray();
			for (int i = 0; i < nameValues.Length; i += 2) {
				variables.Add(new JsonObject { ["name"] = nameValues[i], ["value"] = nameValues[i + 1] });
			}
			return variables;
		}

		[Fact]
		public void StartTellsFirstSessionFromUpdateSession() {
			EditSettings(s => s["defaultSharedVariables"] = Variables("a", "shared"));
			Start();
			Assert.True(CxApi.IsInitDone());
			Assert.True(CxApi.IsFirstSession());
			Assert.False(CxApi.IsUpdateSession());

			// The scene that holds the start is loaded again in the same run.
			Start();
			Assert.True(CxApi.IsInitDone());
			Assert.False(CxApi.IsFirstSession());

			// A later launch with an unchanged app version is neither a first session nor an
			// update session.
			NewRun();
			Start();
			Assert.False(CxApi.IsFirstSession());
			Assert.False(CxApi.IsUpdateSession());

			// Raising appVersion before the next launch is what makes that launch an update
			// session.
			EditSettings(s => s["appVersion"] = "1.1");
			NewRun();
			Start();
			Assert.False(CxApi.IsFirstSession());
			Assert.True(CxApi.IsUpdateSession());
		}

		[Fact]
		public void SettingsLayerVariablesAndWriteCxVariablesOntoTheProfile() {
			// Under a comma-decimal culture, "2.5" still has to read as 2.5, so number parsing
			// must not follow the current culture.
			UseCommaDecimals();
			EditSettings(s => {
				// Layering: online "a" beats shared "a", and profile "b" beats shared "b". The
				// empty profile value counts as unset and yields the default. The non-numeric
				// "soon" leaves the start cooldown at 5.
				s["defaultSharedVariables"] = Variables("a", "shared", "b", "shared", "cx_ads_cooldown", "2.5", "cx_ads_startcooldown", "soon");
				s["currentBuildProfile"]["defaultVariables"] = Variables("b", "profile", "empty", "", "cx_ads_msrewardamount", "7", "cx_ads_nativeserver", "http://localhost/native");
				s["currentBuildProfile"]["flags"] = new JsonArray("pro");
			});
			Settings.onlineSettings["a"] = "online";
			Settings.onlineSettings["cx_ads_gmg"] = "https://localhost/more";
			Start();

			Settings settings = CxApi.Settings;
			Assert.Equal("online", settings.GetVariable("a"));
			Assert.Equal("profile", settings.GetVariable("b", "default"));
			Assert.Null(settings.GetVariable("c"));
			Assert.Equal("default", settings.GetVariable("c", "default"));
			Assert.Equal("default", settings.GetVariable("empty", "default"));
			Assert.Equal(2.5f, settings.BuildProfile.adCooldownTime);
			Assert.Equal(5f, settings.BuildProfile.adStartCooldownTime);
			Assert.Equal(7, settings.BuildProfile.msRewardAmount);
			Assert.Equal("https://localhost/more", settings.BuildProfile.getMoreLink);
			// A profile variable is written into a static field of the native ad library, not only
			// onto the profile.
			Assert.Equal("http://localhost/native", Pubnative.Core.PNAd.server_url);
			Assert.True(settings.HasBuildFlag("pro"));
			Assert.False(settings.HasBuildFlag("free"));
			Assert.Equal(TargetStore.GooglePlay, settings.GetTargetStore());
			Assert.Equal("1.0", settings.GetAppVersion());
			Assert.Equal("com.lordarel.game", settings.GetAppID());
		}

		[Fact]
		public void MissingProfileOrCoreSettingsIsLoggedAndStopsTheStart() {
			// Without a build profile, start logs and stops, the target store falls back to Other,
			// and flags read false. The app version is still read.
			EditSettings(s => s.AsObject().Remove("currentBuildProfile"));
			Start();
			Assert.Contains("No BuildProfile is set!", errors.ToString());
			Assert.False(CxApi.IsInitDone());
			Assert.Equal(TargetStore.Other, CxApi.Settings.GetTargetStore());
			Assert.False(CxApi.Settings.HasBuildFlag("pro"));
			Assert.Equal("1.0", CxApi.Settings.GetAppVersion());

			// Deleting the file entirely gives a different error, and the app ID becomes an empty
			// string.
			System.IO.File.Delete(settingsFile);
			NewRun();
			Start();
			Assert.Contains("CoreSettings NOT found!", errors.ToString());
			Assert.Equal(string.Empty, CxApi.Settings.GetAppID());
		}

		[Fact]
		public void PlaySignsInOnlyWhenTheTargetIsGooglePlay() {
			EditSettings(s => s["currentBuildProfile"]["target"] = "Other");
			Start();
			// Two frames let any deferred sign-in run before the checks.
			Frames(2);
			Assert.False(CxApi.Play.IsAvailable());
			Assert.False(CxApi.Play.IsSignedIn());
		}

		[Fact]
		public void AnalyticsTracksEventsAndOnlyHigherLevels() {
			Start();
			CxApi.Analytics.TrackEvent("menu");
			CxApi.Analytics.TrackEvent("");
			CxApi.Analytics.TrackEvent("buy", new Dictionary<string, object> { { "item", "sword" } });
			CxApi.Analytics.TrackLevel(3);
			CxApi.Analytics.TrackLevel(2);
			CxApi.Analytics.TrackLevel(1, false);
			// The empty event name logs nothing. Level 2 after 3 is dropped as not higher, while
			// TrackLevel(1, false) is logged and stored anyway.
			Assert.Equal(new[] {
				"Analytics.CustomEvent menu scene= scene-number=0",
				"Analytics.CustomEvent buy item=sword",
				"FuseSDK.RegisterLevel 3",
				"Analytics.CustomEvent cx.level level=3",
				"FuseSDK.RegisterLevel 1",
				"Analytics.CustomEvent cx.level level=1"
			}, Host.log);
			Assert.Equal(1, PlayerPrefs.GetInt("[lordarel].level"));
		}

		[Fact]
		public void AdValuesBecomeTransactionsOnlyWhenNumbersAndGoToAppsFlyerWhenItsIdIsSet() {
			UseCommaDecimals();
			Settings.onlineSettings["cx_appsflyer"] = "af-key";
			// "0.5" becomes a transaction despite comma decimals. "free" is not a number, so the
			// rewarded impression logs no transaction. The AppsFlyer key mirrors each event to
			// AppsFlyer.
			Settings.onlineSettings["cx_ad_value"] = "0.5";
			Settings.onlineSettings["cx_rwd_value"] = "free";
			Start();
			CxApi.Analytics.TrackEvent("menu");
			CxApi.Analytics.TrackAdImpression("ms");
			CxApi.Analytics.TrackAdImpression("ms", true);
			CxApi.Analytics.TrackAdReward(10);
			Assert.Equal(new[] {
				"Analytics.CustomEvent menu scene= scene-number=0",
				"AppsFlyer.trackEvent menu ",
				"Analytics.CustomEvent cx.show-ad provider=ms scene= scene-number=0",
				"Analytics.Transaction cx.advalue 0.5 USD",
				"AppsFlyer.trackEvent cxShowAd ",
				"AppsFlyer.trackRichEvent cxAdvalue af_currency=USD af_revenue=0.5 af_quantity=1",
				"Analytics.CustomEvent cx.show-rwd-video provider=ms scene= scene-number=0",
				"AppsFlyer.trackEvent cxShowAd ",
				"Analytics.CustomEvent cx.ad-reward amount=10 scene= scene-number=0",
				"AppsFlyer.trackEvent cxAdReward "
			}, Host.log);
		}
	}
}
