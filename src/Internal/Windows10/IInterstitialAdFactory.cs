/*
 * Seam for interstitial ads: the factory makes an ad tied to four result callbacks, and that ad is
 * requested by app and unit id and then shown.
 */
using System;

namespace LordaRel.Internal.Windows10
{
	public enum AdType {
		Video
	}

	public enum ErrorCode {
		ClientConfiguration
	}

	public interface IInterstittialAd {
		void Request(string appId, string unitId, AdType type);
		void Show();
	}

	public interface IInterstitialAdFactory {
		IInterstittialAd CreateAd(Action<object> ready, Action<object> completed, Action<object> cancelled, Action<object> error);
	}
}
