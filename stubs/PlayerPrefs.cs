// Stand-in for Unity's PlayerPrefs: a JSON file, read at first use and written by Save().
// Its place is PlayerPrefs.path, by default the environment's PLAYERPREFS_PATH or playerprefs.json beside the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs {
		static string _path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.json");
		static Dictionary<string, string> _values;

		public static string path {
			get => _path;
			set { _path = value; _values = null; }
		}

		static Dictionary<string, string> Values => _values ??= File.Exists(_path)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_path))
			: new Dictionary<string, string>();

		/// <summary>
		/// All values are kept as text here, so GetInt also parses a value stored by SetString;
		/// Unity keeps the types apart and returns the default.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) =>
			Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

		public static float GetFloat(string key) =>
			Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;

		public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : string.Empty;

		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save() { File.WriteAllText(_path, JsonSerializer.Serialize(Values)); }
	}
}
