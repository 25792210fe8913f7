// Does Unity's part: builds a first scene as it would hold the framework's components, and runs its frames.
using System;
using LordaRel;
using LordaRel.Internal.Windows10;
using UnityEngine;
using UnityEngine.UI;

MicrosoftAdsBridge.InterstitialAdFactory = new StandInAdFactory();
Application.loadedLevelName = "Main";

// CxApi's Awake runs inside AddComponent and builds Settings, Analytics, Ads and Play there, so
// the next two lines can already use its statics.
new GameObject("CxApi").AddComponent<CxApi>();
// A first session is reported ahead of an update session, and a run that is neither counts as
// returning.
Console.WriteLine("session: " + (CxApi.IsFirstSession() ? "first" : CxApi.IsUpdateSession() ? "update" : "returning"));
CxApi.Ads.OnReward += amount => Console.WriteLine("reward handed to the game: " + amount);

// Fields set between AddComponent and the first Host.Frame are in place when Start runs, because
// Start is only called from a frame.
EasyAd adButton = new GameObject("AdButton").AddComponent<EasyAd>();
adButton.actionAtStart = EasyAd.AdAction.CacheAd;
new GameObject("RewardButton").AddComponent<EasyAd>().actionAtStart = EasyAd.AdAction.CacheRewardedVideo;

GameObject adReady = new GameObject("AdReady");
new GameObject("AdCachedCheck").AddComponent<AdCachedCheck>().objectsToActivate = new[] { adReady };
GameObject welcome = new GameObject("Welcome");
new GameObject("IsFirstSessionCheck").AddComponent<IsFirstSessionCheck>().objectsToActivate = new[] { welcome };

Text timeText = new GameObject("TimeText").AddComponent<Text>();
GameObject timeUp = new GameObject("TimeUp");
TimeCountdownCheck countdown = new GameObject("Countdown").AddComponent<TimeCountdownCheck>();
countdown.timeCountdown = 5f;
countdown.bindTimeString = timeText.gameObject;
countdown.objectsToActivate = new[] { timeUp };

// Fourteen frames of half a second end at t=7; frames 2, 6, 10 and 14 print, at t=1, 3, 5 and 7.
for (int frame = 1; frame <= 14; frame++) {
	Host.Frame(0.5f);
	if (frame % 4 == 2) {
		Console.WriteLine($"t={Time.time}s countdown {timeText.text}, time up: {timeUp.activeSelf}, ad ready: {adReady.activeSelf}, welcome: {welcome.activeSelf}");
	}
}

adButton.ShowAd();
Console.WriteLine("audio volume while the ad shows: " + AudioListener.volume);
Host.Frame(0.5f);
Console.WriteLine("audio volume after the ad: " + AudioListener.volume);
// Like the interstitial, this ad's completion arrives in the frame that follows.
adButton.ShowRewardedVideo();
Host.Frame(0.5f);
