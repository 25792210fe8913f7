/*
 * Plays video ads through an interstitial ad built by the bridge factory. Init must run first,
 * choosing the ad unit and reward from build settings; CacheAd requests a video, the ready
 * callback marks one available, and ShowAd plays it. The callbacks clear the inherited loading and
 * availability flags, and completion or cancellation restore the volume that ShowAd muted.
 */
using UnityEngine;


namespace LordaRel.Internal.Windows10 {
    public class MicrosoftVideoAdProvider : AdProviderBase {
        string appID;
        string unitID;

        IInterstittialAd ad;
        float soundVolume;
        int reward;

        public override void Init(Settings sett, bool rewardedGroup = false) {
            ad = MicrosoftAdsBridge.InterstitialAdFactory.CreateAd(OnAdReady, OnAdCompleted, OnAdCancelled, OnAdError);

            appID = sett.BuildProfile.msAppID;
            if(rewardedGroup) {
                unitID = sett.BuildProfile.msRewardedAdUnitID;
                reward = sett.BuildProfile.msRewardAmount;
            }
            else {
                unitID = sett.BuildProfile.msAdUnitID;
                reward = 0;
            }
        }

        public override void CacheAd() {
            ad.Request(appID, unitID, AdType.Video);
            loadingAd = true;
        }

        public override void ShowAd() {
            // Saves the current volume so the completed and cancelled callbacks can restore it
            // after muting.
            soundVolume = AudioListener.volume;
            AudioListener.volume = 0f;

            ad.Show();
            loadingAd = false;
			hasAd = false;
        }

        public override string GetName() {
            return "ms";
        }

        public override bool IsAvailable() {
            return false;
        }

        private void OnAdReady(object unused) {
            loadingAd = false;
            hasAd = true;
        }

        private void OnAdCompleted(object unused) {
            loadingAd = false;
			hasAd = false;

			AudioListener.volume = soundVolume;

			// Non-rewarded setup stores zero here, so only the rewarded group pays out.
			if(reward > 0) {
				Reward(reward);
			}
        }

        private void OnAdCancelled(object unused) {
            loadingAd = false;
			hasAd = false;

			AudioListener.volume = soundVolume;
		}

        private void OnAdError(object param) {
            loadingAd = false;
			hasAd = false;

        }
    }
}
