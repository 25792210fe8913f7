/*
 * Handles Google Play sign-in, which is available only when the build targets GooglePlay; Start
 * begins it once and ignores the result, and IsSignedIn reads the current state.
 */
using UnityEngine;

namespace LordaRel
{
	public class Play : MonoBehaviour
	{
		void Start() {
			if (IsAvailable()) {
				Social.localUser.Authenticate(success => { });
			}
		}

		public bool IsAvailable() {
			return CxApi.Settings.GetTargetStore() == TargetStore.GooglePlay;
		}

		public bool IsSignedIn() {
			return Social.localUser.authenticated;
		}
	}
}
