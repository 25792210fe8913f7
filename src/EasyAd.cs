/*
 * Runs ad actions through CxApi.Ads. Start runs the one action chosen in actionAtStart, and the
 * public methods each run a single action on demand. Every action is skipped unless CxApi reports
 * that initialization is done, and nothing is queued for later.
 */
using UnityEngine;

namespace LordaRel
{
	public class EasyAd : MonoBehaviour
	{


		public enum AdAction {
			None, CacheAd, CacheRewardedVideo, ShowAd, ShowRewardedVideoAd, ShowMoreGames
		}



		public AdAction actionAtStart;


		/// <summary>
		/// Start runs only once, so if CxApi is not yet initialized at that point the start action
		/// is lost. With None, no action runs.
		/// </summary>
		void Start() {
			if (CxApi.IsInitDone()) {
				
				if (actionAtStart == AdAction.CacheAd) {
					CxApi.Ads.CacheAd();
				}
				
				if (actionAtStart == AdAction.CacheRewardedVideo) {
					CxApi.Ads.CacheRewardedVideo();
				}
				
				if (actionAtStart == AdAction.ShowAd) {
					CxApi.Ads.ShowAd();
				}
				
				if (actionAtStart == AdAction.ShowRewardedVideoAd) {
					CxApi.Ads.ShowRewardedVideo();
				}
				
				if (actionAtStart == AdAction.ShowMoreGames) {
					CxApi.Ads.ShowGetMoreGames();
				}
			}

		}
		
		public void CacheAd() {
			if (CxApi.IsInitDone()) {
				CxApi.Ads.CacheAd();
			}
		}
		
		
		public void CacheRewardedVideo() {
			if (CxApi.IsInitDone()) {
				CxApi.Ads.CacheRewardedVideo();
			}
		}
		
		
		public void ShowAd() {
			if (CxApi.IsInitDone()) {
				CxApi.Ads.ShowAd();
			}
		}
		
		
		public void ShowRewardedVideo() {
			if (CxApi.IsInitDone()) {
				CxApi.Ads.ShowRewardedVideo();
			}
		}
		
		
		public void ShowGetMoreGames() {
			if (CxApi.IsInitDone()) {
				CxApi.Ads.ShowGetMoreGames();
			}
		}
		
	}
}
