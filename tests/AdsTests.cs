using LordaRel;
using UnityEngine;
using Xunit;

namespace LordaRel.Tests
{
	public class AdsTests : FrameworkTest
	{
		[Fact]
		public void EasyAdCachesAndShowsAnAdAndARewardedVideo() {
			// Under this comma culture, a culture-sensitive parse reads '.' as a group separator
			// and turns "0.25" into 25; expecting a 0.25 transaction checks that the value is not
			// read that way.
			UseCommaDecimals();
			Settings.onlineSettings["cx_rwd_value"] = "0.25";
			Start();
			int rewarded = 0;
			CxApi.Ads.OnReward += amount => rewarded += amount;
			EasyAd adButton = new GameObject("AdButton").AddComponent<EasyAd>();
			adButton.actionAtStart = EasyAd.AdAction.CacheAd;
			new GameObject("RewardButton").AddComponent<EasyAd>().actionAtStart = EasyAd.AdAction.CacheRewardedVideo;
			Frames(2);
			Assert.True(CxApi.Ads.HasAd());
			Assert.True(CxApi.Ads.HasRewardedVideo());

			Host.Frame(5f);
			adButton.ShowAd();
			Assert.Equal(0f, AudioListener.volume);
			Host.Frame();
			Assert.Equal(1f, AudioListener.volume);
			Assert.False(CxApi.Ads.HasAd());

			adButton.ShowRewardedVideo();
			Host.Frame();
			Assert.Equal(10, rewarded);
			Assert.Contains("Analytics.CustomEvent cx.show-ad provider=ms scene= scene-number=0", Host.log);
			Assert.Contains("Analytics.CustomEvent cx.show-rwd-video provider=ms scene= scene-number=0", Host.log);
			Assert.Contains("Analytics.Transaction cx.adreward 0.25 USD", Host.log);

			adButton.ShowGetMoreGames();
			CxApi.Settings.BuildProfile.getMoreLink = "https://localhost/more";
			adButton.ShowGetMoreGames();
			// The first call, made while the link is still empty, must open nothing, so exactly
			// one open is logged.
			Assert.Single(Host.log, call => call.StartsWith("Application.OpenURL"));
			Assert.Contains("Application.OpenURL https://localhost/more", Host.log);
		}

		[Fact]
		public void CooldownsHoldBackInterstitialsAfterPlayStartsAnAdOrARewardEnds() {
			// Trace: blocked at t=0.2 by the start cooldown, shown at 5.2, blocked at 60.4 by the
			// cooldown since 5.2, blocked again at 65.5 because the reward in the frame at 60.5
			// restarted it, and shown at 121.5.
			Settings.onlineSettings["cx_ads_rwdgivescooldown"] = "true";
			Start();
			CxApi.Ads.CacheAd();
			CxApi.Ads.CacheRewardedVideo();
			Frames(2);
			CxApi.Ads.ShowAd();
			Assert.True(CxApi.Ads.HasAd());
			Assert.False(CxApi.DidShowStartMessage());

			Host.Frame(5f);
			CxApi.Ads.ShowAd();
			Assert.True(CxApi.DidShowStartMessage());
			CxApi.Ads.CacheAd();
			Frames(2);
			Host.Frame(55f);
			CxApi.Ads.ShowAd();
			Assert.True(CxApi.Ads.HasAd());

			CxApi.Ads.ShowRewardedVideo();
			Host.Frame();
			Host.Frame(5f);
			CxApi.Ads.ShowAd();
			Assert.True(CxApi.Ads.HasAd());

			Host.Frame(56f);
			CxApi.Ads.ShowAd();
			Assert.False(CxApi.Ads.HasAd());
		}

		[Fact]
		public void AFailedRequestLeavesNoAdAndCanBeMadeAgain() {
			Settings.onlineSettings["cx_ads_msadunitid"] = "";
			Start();
			CxApi.Ads.CacheAd();
			CxApi.Ads.CacheAd();
			Frames(2);
			Assert.False(CxApi.Ads.HasAd());
			CxApi.Ads.CacheAd();
			Assert.Equal(2, Host.log.FindAll(call => call == "MicrosoftAd.Request ms-app-id  Video").Count);
		}
	}
}
