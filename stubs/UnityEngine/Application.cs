// Stand-in for the Unity engine (namespace UnityEngine): scene loading, quitting, saved values kept
// in memory, the log (to standard error) and a fixed frame time of 1/60 s.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Application {

		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) {
			PlayerLoop.pendingLevel = name;
		}

		public static void Quit () {
			PlayerLoop.hasQuit = true;
		}
	}

	public static class PlayerPrefs {

		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static string GetString (string key) {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear();
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Time {

		public static float deltaTime {
			get { return 1f / 60; }
		}
	}
}
