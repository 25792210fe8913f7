/*
 * Its Awake creates the framework's Settings, Analytics, Ads and Play components on its own
 * GameObject and exposes them statically. It then classifies the session by comparing the stored
 * app version with the current one.
 */
using UnityEngine;

namespace LordaRel
{
	public class CxApi : MonoBehaviour
	{
		public static Settings Settings { get; private set; }
		public static Analytics Analytics { get; private set; }
		public static Ads Ads { get; private set; }
		public static Play Play { get; private set; }

		private static bool _initDone;
		private static bool _firstSession;
		private static bool _updateSession;

		void Awake() {
			_initDone = false;
			Settings = gameObject.AddComponent<Settings>();
			// Settings are loaded before Ads.Init, which reads the build profile from them.
			Settings.LoadSettings();
			Analytics = gameObject.AddComponent<Analytics>();
			Ads = gameObject.AddComponent<Ads>();
			Ads.Init(Settings);
			Play = gameObject.AddComponent<Play>();

			string appVersion = Settings.GetAppVersion();
			string storedVersion = PlayerPrefs.GetString("[lordarel].version");
			// An empty stored version means a first session; a different one, such as stored 1.0
			// against 1.1, means an update. The current version is saved in every case, so the
			// next run counts as returning.
			_firstSession = string.IsNullOrEmpty(storedVersion);
			_updateSession = !_firstSession && storedVersion != appVersion;
			PlayerPrefs.SetString("[lordarel].version", appVersion);
			PlayerPrefs.Save();
			_initDone = true;
		}

		public static bool IsInitDone() {
			return _initDone;
		}

		public static bool IsFirstSession() {
			return _firstSession;
		}

		public static bool IsUpdateSession() {
			return _updateSession;
		}

		public static bool DidShowStartMessage() {
			return Ads.DidShowStartAd;
		}
	}
}
