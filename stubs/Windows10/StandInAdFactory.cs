// Stand-in for the Microsoft Advertising SDK's interstitial ads, which the Windows 10 host app hands to MicrosoftAdsBridge.
// An ad answers in the next frame of the stand-in loop, never inside the call, as the real SDK answers later.
using System;
using UnityEngine;

namespace LordaRel.Internal.Windows10
{
	public class StandInAdFactory : IInterstitialAdFactory {
		public IInterstittialAd CreateAd(Action<object> ready, Action<object> completed, Action<object> cancelled, Action<object> error) {
			return new StandInAd { ready = ready, completed = completed, error = error };
		}

		class StandInAd : IInterstittialAd {
			internal Action<object> ready, completed, error;

			public void Request(string appId, string unitId, AdType type) {
				Host.Log("MicrosoftAd.Request " + appId + " " + unitId + " " + type);
				if (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(unitId)) {
					Host.Post(() => error(new AdErrorEventArgs(ErrorCode.ClientConfiguration, "appId and unitId must be set")));
				}
				else {
					Host.Post(() => ready(null));
				}
			}

			public void Show() {
				Host.Log("MicrosoftAd.Show");
				Host.Post(() => completed(null));
			}
		}
	}
}
