// Stand-in for the Unity player's loop: runs one frame at a time, and keeps what the stand-ins record.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host {
		public static List<string> log = new List<string>();
		static List<Action> posted = new List<Action>();

		// Advances Time, runs the callbacks posted before this frame, then Start once and Update on each active component.
		public static void Frame(float deltaTime = 0.1f, KeyCode keyUp = KeyCode.None) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.keyUp = keyUp;
			List<Action> due = posted;
			posted = new List<Action>();
			due.ForEach(callback => callback());
			foreach (string method in new[] { "Start", "Update" }) {
				foreach (GameObject go in GameObject.all.ToArray()) {
					foreach (Component c in go.components.ToArray()) {
						if (go.activeSelf && c.started == (method == "Update")) {
							c.started = true;
							c.Call(method);
						}
					}
				}
			}
		}

		public static void Post(Action callback) { posted.Add(callback); }

		public static void Log(string call) {
			log.Add(call);
			Console.WriteLine(call);
		}

		// Forgets every object, posted callback and record, as a new run of the player would.
		public static void Reset() {
			GameObject.all.Clear();
			posted.Clear();
			log.Clear();
			Time.time = 0f;
			Input.keyUp = KeyCode.None;
			AudioListener.volume = 1f;
			Application.platform = RuntimePlatform.Android;
			Social.localUser = new LocalUser();
		}
	}
}
