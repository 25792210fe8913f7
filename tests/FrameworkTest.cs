using System;
using System.Globalization;
using System.IO;
using System.Text.Json.Nodes;
using LordaRel;
using LordaRel.Internal.Windows10;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LordaRel.Tests
{
	// Each test starts from a clean state: no objects, no stored prefs, the shipped settings.
	public abstract class FrameworkTest : IDisposable
	{
		protected static readonly string settingsFile = Path.Combine(AppContext.BaseDirectory, "Resources", "Settings", "CoreSettings.json");
		/// <summary>
		/// Read once per test so that Dispose can restore the file that EditSettings may overwrite.
		/// </summary>
		readonly string shippedSettings = File.ReadAllText(settingsFile);
		readonly TextWriter standardError = Console.Error;
		protected readonly StringWriter errors = new StringWriter();
		readonly CultureInfo culture = CultureInfo.CurrentCulture;

		protected FrameworkTest() {
			// A new GUID-named file holds no stored version, so every test starts as a first
			// session.
			PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
			MicrosoftAdsBridge.InterstitialAdFactory = new StandInAdFactory();
			// Debug.LogError in the stub writes to Console.Error, so exceptions thrown by frame
			// messages end up in errors.
			Console.SetError(errors);
			NewRun();
		}

		// As a new run of the game: the stored prefs stay, the rest is forgotten.
		protected void NewRun() {
			Host.Reset();
			Settings.onlineSettings.Clear();
			Settings.defaultSettings.Clear();
			// Setting the path again clears the cached values, so the next read reloads the file:
			// saved prefs survive and unsaved ones are lost.
			PlayerPrefs.path = PlayerPrefs.path;
		}

		protected void Start() {
			new GameObject("CxApi").AddComponent<CxApi>();
		}

		// As a device whose locale writes decimals with a comma.
		protected static void UseCommaDecimals() {
			CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			comma.NumberFormat.NumberDecimalSeparator = ",";
			comma.NumberFormat.NumberGroupSeparator = ".";
			CultureInfo.CurrentCulture = comma;
		}

		protected void EditSettings(Action<JsonNode> edit) {
			JsonNode settings = JsonNode.Parse(shippedSettings);
			edit(settings);
			// Each edit starts from the shipped text, so edits never stack; the file written is
			// the one Resources.Load reads.
			File.WriteAllText(settingsFile, settings.ToJsonString());
		}

		protected static void Frames(int count, float deltaTime = 0.1f) {
			for (int i = 0; i < count; i++) {
				Host.Frame(deltaTime);
			}
		}

		protected static T AddCheck<T>(out GameObject shown) where T : CheckBase {
			shown = new GameObject("Shown");
			T check = new GameObject(typeof(T).Name).AddComponent<T>();
			check.objectsToActivate = new[] { shown };
			return check;
		}

		public void Dispose() {
			File.WriteAllText(settingsFile, shippedSettings);
			File.Delete(PlayerPrefs.path);
			Console.SetError(standardError);
			CultureInfo.CurrentCulture = culture;
		}
	}
}
