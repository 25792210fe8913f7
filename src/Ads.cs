/*
 * Keeps two priority-ordered provider lists, one for interstitials and one for rewarded videos,
 * which Init builds from the profile's adsPriority. The Cache calls ask each idle provider to
 * load, and HasAd and the Show calls take the first provider in list order that holds an ad.
 * Interstitials wait out a cooldown counted from the last shown ad, or from time zero before the
 * first, and RewardUser can restart it. Init must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LordaRel.Internal.Windows10;

namespace LordaRel
{
	public class Ads : MonoBehaviour
	{
		public event Action<int> OnReward;

		private List<AdProviderBase> _adProviders = new List<AdProviderBase>();
		private List<AdProviderBase> _rewardedProviders = new List<AdProviderBase>();
		private float _lastAdTime;

		public bool DidShowStartAd { get; private set; }

		public void Init(Settings sett) {
			// Each recognised name adds one provider pair, so a name listed twice gives two pairs;
			// for "ms, x" only the Microsoft pair is made.
			foreach (string priorityName in sett.BuildProfile.adsPriority.Split(',')) {
				string name = priorityName.Trim();
				AdProviderBase adProvider = CreateProvider(name);
				if (adProvider != null) {
					adProvider.Init(sett);
					_adProviders.Add(adProvider);
					AdProviderBase rewardedProvider = CreateProvider(name);
					rewardedProvider.Init(sett, true);
					_rewardedProviders.Add(rewardedProvider);
				}
			}
		}

		private AdProviderBase CreateProvider(string name) {
			if (name == "ms") {
				return gameObject.AddComponent<MicrosoftVideoAdProvider>();
			}
			return null;
		}

		public void CacheAd() {
			Cache(_adProviders);
		}

		public void CacheRewardedVideo() {
			Cache(_rewardedProviders);
		}

		private void Cache(List<AdProviderBase> providers) {
			foreach (AdProviderBase provider in providers) {
				// Skipping providers that are still loading keeps a repeated call from sending a
				// second request before the first answer.
				if (!provider.HasAd() && !provider.IsLoadingAd()) {
					provider.CacheAd();
				}
			}
		}

		public bool HasAd() {
			return _adProviders.Exists(provider => provider.HasAd());
		}

		public bool HasRewardedVideo() {
			return _rewardedProviders.Exists(provider => provider.HasAd());
		}

		public void ShowAd() {
			BuildProfile profile = CxApi.Settings.BuildProfile;
			// Example: with adStartCooldownTime 5 and no ad shown yet, a call at t=4.9 returns and
			// a call at t=5 goes on.
			if (Time.time < _lastAdTime + (DidShowStartAd ? profile.adCooldownTime : profile.adStartCooldownTime)) {
				return;
			}
			// Until the first ad is shown, only providers marked for the start ad qualify;
			// DidShowStartAd and the cooldown change only when a provider is found.
			AdProviderBase provider = _adProviders.Find(p => p.HasAd() && (DidShowStartAd || p.UseForStartAd()));
			if (provider != null) {
				CxApi.Analytics.TrackAdImpression(provider.GetName());
				provider.ShowAd();
				DidShowStartAd = true;
				_lastAdTime = Time.time;
			}
		}

		public void ShowRewardedVideo() {
			AdProviderBase provider = _rewardedProviders.Find(p => p.HasAd());
			if (provider != null) {
				CxApi.Analytics.TrackAdImpression(provider.GetName(), true);
				provider.ShowAd();
			}
		}

		public void RewardUser(int amount) {
			CxApi.Analytics.TrackAdReward(amount);
			if (CxApi.Settings.BuildProfile.rewardedGivesCooldown) {
				_lastAdTime = Time.time;
			}
			if (OnReward != null) {
				OnReward(amount);
			}
		}

		public void ShowGetMoreGames() {
			string link = CxApi.Settings.BuildProfile.getMoreLink;
			if (!string.IsNullOrEmpty(link)) {
				Application.OpenURL(link);
			}
		}
	}
}
