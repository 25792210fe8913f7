using LordaRel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace LordaRel.Tests
{
	public class CheckTests : FrameworkTest
	{
		[Fact]
		public void GameStateChecksShowTheirObjectsWhileTheirConditionHolds() {
			Start();
			GameObject watched = new GameObject("Watched");
			// A second IsActiveCheck with no objectToCheck is expected to keep its object shown.
			IsActiveCheck isActive = AddCheck<IsActiveCheck>(out GameObject activeShown);
			isActive.objectToCheck = watched;
			AddCheck<IsActiveCheck>(out GameObject nothingToCheckShown);
			AddCheck<BackButtonCheck>(out GameObject backShown);
			PlayerPrefsCheck prefs = AddCheck<PlayerPrefsCheck>(out GameObject prefsShown);
			prefs.key = "[lordarel].level";
			prefs.compareInt = 2;
			PlatformCheck platform = AddCheck<PlatformCheck>(out GameObject platformShown);
			AddCheck<PlatformCheck>(out GameObject notAndroidShown).Android = false;
			BindingValueCheck binding = AddCheck<BindingValueCheck>(out GameObject bindingShown);
			binding.compareInt = 4;

			// Escape counts as released only in this frame, because the next Host.Frame sets the
			// key back to None; the later backShown assertion depends on that.
			Host.Frame(0.1f, KeyCode.Escape);
			Assert.True(activeShown.activeSelf);
			Assert.True(backShown.activeSelf);
			Assert.False(prefsShown.activeSelf);
			// Host.Reset leaves Application.platform as Android, so the default PlatformCheck
			// shows its object and the one with Android turned off hides it.
			Assert.True(platformShown.activeSelf);
			Assert.False(notAndroidShown.activeSelf);
			Assert.True(bindingShown.activeSelf);

			watched.SetActive(false);
			// SetInt needs no Save here, because the stub serves reads from its in-memory values.
			PlayerPrefs.SetInt("[lordarel].level", 2);
			binding.UpdateIntBindValue(4);
			Host.Frame();
			Assert.False(activeShown.activeSelf);
			Assert.True(nothingToCheckShown.activeSelf);
			Assert.False(backShown.activeSelf);
			Assert.True(prefsShown.activeSelf);
			Assert.True(bindingShown.activeSelf);
			binding.UpdateIntBindValue(5);
			Host.Frame();
			Assert.False(bindingShown.activeSelf);

			// NewRun in the next test's constructor resets the platform to Android.
			Application.platform = RuntimePlatform.IPhonePlayer;
			platform.iOS = false;
			Host.Frame();
			Assert.False(platformShown.activeSelf);
			Assert.True(notAndroidShown.activeSelf);
		}

		[Fact]
		public void FrameworkStateChecksFollowTheFramework() {
			Start();
			AddCheck<AdCachedCheck>(out GameObject adShown);
			AddCheck<RewardedVideoCachedCheck>(out GameObject rewardedShown);
			AddCheck<BuildFlagCheck>(out GameObject flagShown).buildFlagName = "pro";
			AddCheck<DidShowStartMessageCheck>(out GameObject startMessageShown);
			AddCheck<IsFirstSessionCheck>(out GameObject firstShown);
			AddCheck<IsUpdateSessionCheck>(out GameObject updateShown);
			AddCheck<PlayServiceAvailableCheck>(out GameObject playShown);
			AddCheck<PlayServiceSignedInCheck>(out GameObject signedInShown);
			// Host.Frame runs the Start of existing components before any Update, so Play has
			// signed in through the stub before the checks run. The fresh prefs file makes this a
			// first session.
			Host.Frame();
			Assert.False(adShown.activeSelf);
			Assert.False(rewardedShown.activeSelf);
			Assert.False(flagShown.activeSelf);
			Assert.False(startMessageShown.activeSelf);
			Assert.True(firstShown.activeSelf);
			Assert.False(updateShown.activeSelf);
			Assert.True(playShown.activeSelf);
			Assert.True(signedInShown.activeSelf);

			CxApi.Ads.CacheAd();
			CxApi.Ads.CacheRewardedVideo();
			CxApi.Settings.BuildProfile.flags = new[] { "pro" };
			Frames(2);
			Assert.True(adShown.activeSelf);
			Assert.True(rewardedShown.activeSelf);
			Assert.True(flagShown.activeSelf);
			// The five-second frame clears the start cooldown. After the frame that follows
			// ShowAd, no ad is cached and the check is expected to hide its object.
			Host.Frame(5f);
			CxApi.Ads.ShowAd();
			Host.Frame();
			Assert.False(adShown.activeSelf);
			Assert.True(startMessageShown.activeSelf);
		}

		[Fact]
		public void CompareTypesOfBindingValueAndPlayerPrefsChecks() {
			// No Start() here, so these checks are expected to work without CxApi. Each case adds
			// new checks; earlier ones stay in the scene but drive their own shown objects.
			PlayerPrefs.SetInt("int", 5);
			PlayerPrefs.SetString("string", "sword");
			// With 5 stored and bound, equal to 5, greater than 4 and smaller than 6 show; equal
			// to 4, greater than 5 and smaller than 5 hide.
			foreach ((PlayerPrefsCheck.NumericCompareType type, int compare, bool shown) in new[] {
				(PlayerPrefsCheck.NumericCompareType.Equals, 5, true), (PlayerPrefsCheck.NumericCompareType.Equals, 4, false),
				(PlayerPrefsCheck.NumericCompareType.GreaterThen, 4, true), (PlayerPrefsCheck.NumericCompareType.GreaterThen, 5, false),
				(PlayerPrefsCheck.NumericCompareType.SmallerThen, 6, true), (PlayerPrefsCheck.NumericCompareType.SmallerThen, 5, false) }) {
				PlayerPrefsCheck prefs = AddCheck<PlayerPrefsCheck>(out GameObject prefsShown);
				prefs.key = "int";
				prefs.numericType = type;
				prefs.compareInt = compare;
				BindingValueCheck binding = AddCheck<BindingValueCheck>(out GameObject bindingShown);
				binding.valueType = BindingValueCheck.ValueType.FloatValue;
				// The casts pair the two checks' compare enums by number, so the cases assume both
				// declare their members in the same order.
				binding.numericType = (BindingValueCheck.NumericCompareType)type;
				binding.compareFloat = compare;
				binding.UpdateFloatBindValue(5f);
				Host.Frame();
				Assert.Equal(shown, prefsShown.activeSelf);
				Assert.Equal(shown, bindingShown.activeSelf);
			}
			// Against "sword", Equals needs the whole string, so "swo" hides; Contains accepts
			// "wor" but not "shield".
			foreach ((PlayerPrefsCheck.StringCompareType type, string compare, bool shown) in new[] {
				(PlayerPrefsCheck.StringCompareType.Equals, "sword", true), (PlayerPrefsCheck.StringCompareType.Equals, "swo", false),
				(PlayerPrefsCheck.StringCompareType.Contains, "wor", true), (PlayerPrefsCheck.StringCompareType.Contains, "shield", false) }) {
				PlayerPrefsCheck prefs = AddCheck<PlayerPrefsCheck>(out GameObject prefsShown);
				prefs.key = "string";
				prefs.valueType = PlayerPrefsCheck.ValueType.StringValue;
				prefs.stringType = type;
				prefs.compareString = compare;
				BindingValueCheck binding = AddCheck<BindingValueCheck>(out GameObject bindingShown);
				binding.valueType = BindingValueCheck.ValueType.StringValue;
				binding.stringType = (BindingValueCheck.StringCompareType)type;
				binding.compareString = compare;
				binding.UpdateStringBindValue("sword");
				Host.Frame();
				Assert.Equal(shown, prefsShown.activeSelf);
				Assert.Equal(shown, bindingShown.activeSelf);
			}
		}

		[Fact]
		public void CountdownCountsDownShowsAtZeroAndBindsItsTime() {
			Start();
			Text text = new GameObject("Time").AddComponent<Text>();
			ValueReceiver seconds = new GameObject("Seconds").AddComponent<ValueReceiver>();
			ValueReceiver exact = new GameObject("Exact").AddComponent<ValueReceiver>();
			TimeCountdownCheck countdown = AddCheck<TimeCountdownCheck>(out GameObject timeUp);
			// 65.5 s is shown as 1:05, in minutes and whole seconds. After the 10 s frame the
			// expected 55.5 equals 65.5 − 10, so the first frame's 0.1 s is not taken off. Both
			// the text and the int binding drop the fraction, giving 55.
			countdown.timeCountdown = 65.5f;
			countdown.bindTimeString = text.gameObject;
			countdown.bindTimeInt = seconds.gameObject;
			countdown.bindTimeFloat = exact.gameObject;
			Host.Frame();
			Assert.Equal("1:05", text.text);
			Host.Frame(10f);
			Assert.Equal("0:55", text.text);
			Assert.Equal(55, seconds.intValue);
			Assert.Equal(55.5f, exact.floatVal, 3);
			Assert.False(timeUp.activeSelf);
			// The 60 s frame takes the clock past zero; time-up and 0:00 are checked only after
			// one more frame.
			Host.Frame(60f);
			Host.Frame();
			Assert.True(timeUp.activeSelf);
			Assert.Equal("0:00", text.text);
		}

		[Fact]
		public void CountdownLoopsStopsStartsResetsAndTakesMoreTime() {
			// No Start() here, because the countdown needs no CxApi.
			TimeCountdownCheck countdown = AddCheck<TimeCountdownCheck>(out GameObject timeUp);
			countdown.timeCountdown = 2f;
			countdown.loop = true;
			Host.Frame(0.5f);
			Host.Frame(2f);
			Host.Frame(0.5f);
			// The third frame finds the time up, and looping restarts the clock at the full 2 s;
			// the next frame hides the object again.
			Assert.True(timeUp.activeSelf);
			Assert.Equal(2f, countdown.GetRemainingTime());
			Host.Frame(0.5f);
			Assert.False(timeUp.activeSelf);

			countdown.StopClock();
			Host.Frame(5f);
			countdown.StartClock();
			Host.Frame(0.5f);
			// From the restarted 2 s, one 0.5 s frame before StopClock and one after StartClock
			// leave 1; the 5 s frame in between takes nothing off.
			Assert.Equal(1f, countdown.GetRemainingTime());
			countdown.AddTime(3);
			Host.Frame(0.5f);
			// 1 + 3 − 0.5 = 3.5.
			Assert.Equal(3.5f, countdown.GetRemainingTime());
			countdown.ResetClock();
			Host.Frame(0.5f);
			// The frame after ResetClock is expected to leave the full 2 s.
			Assert.Equal(2f, countdown.GetRemainingTime());
		}

		// A bind source as a game writes one.
		class ScoreSource : BindSourceBase {
			public float score;
			public GameObject[] targets;

			/// <summary>
			/// Overrides the base hook to push the score to every target, so targets must be set
			/// before the frame that runs it.
			/// </summary>
			protected override void UpdateBindValues() {
				foreach (GameObject target in targets) {
					UpdateBindValue(score, target);
				}
			}
		}

		[Fact]
		public void BoundValuesGoIntoTextOrByMessageToReceivers() {
			Start();
			Text text = new GameObject("Text").AddComponent<Text>();
			ValueReceiver receiver = new GameObject("Receiver").AddComponent<ValueReceiver>();
			ScrollbarBindReceiver value = new GameObject("Value").AddComponent<ScrollbarBindReceiver>();
			ScrollbarBindReceiver size = new GameObject("Size").AddComponent<ScrollbarBindReceiver>();
			size.applyValueToSize = true;
			BindingValueCheck check = AddCheck<BindingValueCheck>(out GameObject checkShown);
			check.valueType = BindingValueCheck.ValueType.FloatValue;
			check.compareFloat = 0.25f;
			ScoreSource source = new GameObject("Score").AddComponent<ScoreSource>();
			source.score = 0.25f;
			ImageFillBindReceiver fill = new GameObject("Fill").AddComponent<ImageFillBindReceiver>();
			// The same 0.25 goes to six kinds of target: a text, a ValueReceiver, two scrollbar
			// receivers, a check and an image fill.
			source.targets = new[] { text.gameObject, receiver.gameObject, value.gameObject, size.gameObject, check.gameObject, fill.gameObject };
			Host.Frame();
			Assert.Equal("0.25", text.text);
			Assert.Equal(0.25f, receiver.floatVal);
			Assert.Equal("0.25", receiver.stringValue);
			Assert.Equal(0.25f, value.GetComponent<Scrollbar>().value);
			// The value receiver sets the scrollbar's value and leaves size at the stub's 0;
			// applyValueToSize sets size instead.
			Assert.Equal(0f, value.GetComponent<Scrollbar>().size);
			Assert.Equal(0.25f, size.GetComponent<Scrollbar>().size);
			Assert.True(checkShown.activeSelf);
			// The fill is expected to move only partway toward 0.25 in a 0.1 s frame and to reach
			// it after a 1 s frame.
			Assert.Equal(0.775f, fill.CurrentVal, 3);
			Host.Frame(1f);
			Assert.Equal(0.25f, fill.CurrentVal, 3);

			// BindingUtil also works without a bind source. An int reaches the float receiver as
			// 3, and 3 sent to a scrollbar ends up as 1 because Scrollbar clamps to 0..1.
			BindingUtil.UpdateBindValue(3, receiver.gameObject);
			BindingUtil.UpdateBindValue("three", text.gameObject);
			BindingUtil.UpdateBindValue(3, value.gameObject);
			Assert.Equal(3f, receiver.floatVal);
			Assert.Equal("three", text.text);
			Assert.Equal(1f, value.GetComponent<Scrollbar>().value);
		}
	}
}
