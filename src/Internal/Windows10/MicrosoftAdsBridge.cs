/*
 * Holds an ad error code with its message, plus a static interstitial ad factory that providers
 * use.
 */
namespace LordaRel.Internal.Windows10
{
	public class AdErrorEventArgs
	{
		public AdErrorEventArgs(ErrorCode code, string message)
		{
			this.ErrorCode = code;
			this.ErrorMessage = message;
		}

		public ErrorCode ErrorCode { get; private set; }
		public string ErrorMessage { get; private set; }
	}
	
    public class MicrosoftAdsBridge {
        /// <summary>
        /// Must be set before any provider's Init runs, since Init calls CreateAd on it.
        /// </summary>
        public static IInterstitialAdFactory InterstitialAdFactory { get; set; }
    }
}
