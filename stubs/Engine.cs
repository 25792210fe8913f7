// Stand-ins for Unity's Time, Mathf, Debug, Input, AudioListener, Application, Resources and Social.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Debug {
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static KeyCode keyUp;
		public static bool GetKeyUp(KeyCode key) => key == keyUp;
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android, WP8Player, WSAPlayerX86, WSAPlayerX64, WSAPlayerARM }

	public static class Application {
		// The device the host plays on; the shipped profile targets Google Play.
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName = string.Empty;
		public static int loadedLevel;

		/// <summary>
		/// This stub only logs the URL, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Host.Log("Application.OpenURL " + url); }
	}

	public static class Resources {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		// Reads Resources/<path>.json beside the application into the type, as Unity loads an asset; null when there is none.
		public static Object Load(string path, Type systemTypeInstance) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			return File.Exists(file) ? (Object)JsonSerializer.Deserialize(File.ReadAllText(file), systemTypeInstance, options) : null;
		}
	}

	// Stand-in for the Play Games sign-in behind Social.localUser: it signs in.
	public class LocalUser {
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			callback(true);
		}
	}

	public static class Social {
		public static LocalUser localUser { get; internal set; } = new LocalUser();
	}
}
