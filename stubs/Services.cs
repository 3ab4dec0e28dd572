// Stand-in for Unity's engine (UnityEngine): the player's static services (clock, pointer, screen, application,
// resources, saved prefs, random numbers, log), with only the members that the scripts in src/ and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	/// <summary>A fixed step of 1/60 s a frame, from 0, so that runs repeat.</summary>
	public static class Time {
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get { return Engine.frames * deltaTime; } }
	}

	/// <summary>The one pointer that Engine.Pointer moves: down and up are true on the frame of the change only.</summary>
	public static class Input {
		public static Vector3 mousePosition { get { return Engine.pointer; } }
		public static bool GetMouseButton(int button) { return Engine.pressed; }
		public static bool GetMouseButtonDown(int button) { return Engine.pressed && !Engine.wasPressed; }
		public static bool GetMouseButtonUp(int button) { return !Engine.pressed && Engine.wasPressed; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	// No display here: the screen only keeps its settings.
	public static class Screen {
		public static int sleepTimeout;
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}

	public enum SystemLanguage { Chinese, English, ChineseTraditional, Unknown }

	public static class Application {
		public static string bundleIdentifier = "local.s8fruit";

		/// <summary>Set by Quit: the example ends its run.</summary>
		public static bool HasQuit;

		/// <summary>The machine's language setting (LC_ALL, LC_MESSAGES, then LANG).</summary>
		public static SystemLanguage systemLanguage {
			get {
				string lang = new[] { "LC_ALL", "LC_MESSAGES", "LANG" }.Select(Environment.GetEnvironmentVariable).FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? "";
				if (lang.StartsWith("zh_TW")) return SystemLanguage.ChineseTraditional;
				if (lang.StartsWith("zh")) return SystemLanguage.Chinese;
				return lang.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}

		// No browser here: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit() { HasQuit = true; }
	}

	/// <summary>The project's Resources folders: the example registers each prefab under its path.</summary>
	public static class Resources {
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// A registered GameObject is an asset, outside the scene: it neither wakes nor updates.
		public static void Add(string path, Object asset) {
			if (asset is GameObject g) g.asset = true;
			assets[path] = asset;
		}

		public static Object Load(string path) { return assets.TryGetValue(path, out Object found) ? found : null; }

		public static Object Load(string path, Type systemTypeInstance) {
			Object found = Load(path);
			return systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}
	}

	/// <summary>Saved in the file that PLAYERPREFS_FILE names (playerprefs.txt by default), read at first use.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p != "" ? p : "playerprefs.txt"; } }

		static Dictionary<string, int> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (File.Exists(Path))
					foreach (string[] pair in File.ReadAllLines(Path).Select(l => l.Split('\t'))) values[pair[0]] = int.Parse(pair[1]);
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(Path, Values.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class Random {
		static System.Random numbers = new System.Random();

		/// <summary>From min, included, to max, left out.</summary>
		public static int Range(int min, int max) { return numbers.Next(min, max); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
