// Stand-in for the Unity 4 engine's static services (Time, Input, Application, PlayerPrefs, Screen, Debug...)
// and its enums: not the engine, only what the game's scripts use, written from the callers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float now;
		static float delta;
		static float scale = 1f;
		internal const float fixedStep = 0.02f;
		internal static bool inFixed;

		public static float time { get { return now; } }
		public static float deltaTime { get { return inFixed ? fixedStep : delta; } }

		// 0 stops scaled time, and with it WaitForSeconds and the physics steps.
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }

		internal static void Advance(float frame)
		{
			delta = frame * scale;
			now += delta;
		}

		internal static void Reset()
		{
			now = 0;
			delta = 0;
			scale = 1f;
			inFixed = false;
		}
	}

	public static class Input
	{
		public static bool GetButton(string buttonName)
		{
			float v;
			// A name that is not set up just reads as not held. Unity raises an error for a button
			// or axis that is missing from the input manager.
			return Host.held.TryGetValue(buttonName, out v) && v != 0;
		}

		// True on the frame of the press only.
		public static bool GetButtonDown(string buttonName)
		{
			float v;
			return GetButton(buttonName) && !(Host.previous.TryGetValue(buttonName, out v) && v != 0);
		}

		public static float GetAxis(string axisName)
		{
			float v;
			return Host.held.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static bool GetKey(KeyCode key) { return GetButton(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return GetButtonDown(key.ToString()); }
		public static bool GetMouseButtonDown(int button) { return GetButtonDown("Mouse" + button); }

		public static bool anyKeyDown
		{
			get
			{
				foreach (string name in Host.held.Keys)
					if (GetButtonDown(name)) return true;
				return false;
			}
		}

		public static Vector3 acceleration { get { return Host.Acceleration; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int levelCount { get { return Host.levels.Count; } }

		// Takes effect at the end of the frame; an unknown level changes nothing.
		public static void LoadLevel(string name)
		{
			int i = Host.levels.FindIndex(l => l.Key == name);
			if (i < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else Host.pendingLevel = i;
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.levels.Count) Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else Host.pendingLevel = index;
		}

		/// <summary>
		/// The URL is only logged, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Host.QuitRequested = true; PlayerPrefs.Save(); }
	}

	// Typed values in memory, read from and written to the host's file.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		internal static void Open(string file)
		{
			values.Clear();
			path = file;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				if (p[0] == "i") values[key] = int.Parse(v);
				else if (p[0] == "f") values[key] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
				else values[key] = v;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		public static void Save()
		{
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> e in values)
			{
				string type = e.Value is int ? "i" : e.Value is float ? "f" : "s";
				string v = e.Value is float ? ((float)e.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : e.Value.ToString();
				lines.Add(type + "\t" + Escape(e.Key) + "\t" + Escape(v));
			}
			File.WriteAllLines(path, lines);
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static int GetInt(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
		public static bool showCursor { get; set; }
	}

	public static class QualitySettings
	{
		public static int GetQualityLevel() { return Host.QualityLevel; }
	}

	public static class RenderSettings
	{
		/// <summary>
		/// The value is only stored here and lights nothing, unlike Unity's ambient light.
		/// </summary>
		public static Color ambientLight { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Write(message == null ? "Null" : message.ToString(), false); }
		internal static void LogError(object message) { Host.Write("Error: " + message, true); }
		/// <summary>
		/// Nothing is drawn here, where Unity draws the line in the scene view for the given
		/// duration.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public enum KeyCode
	{
		Return = 13,
		Escape = 27,
		S = 115,
		UpArrow = 273,
		DownArrow = 274,
		F9 = 290,
		F11 = 292,
		JoystickButton0 = 330,
		JoystickButton1,
		JoystickButton2,
		JoystickButton3,
		JoystickButton4,
		JoystickButton5,
		JoystickButton6,
		JoystickButton7,
		JoystickButton8,
		JoystickButton9,
		JoystickButton10,
		JoystickButton11,
		JoystickButton12,
		JoystickButton13,
		JoystickButton14
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public enum ScaleMode
	{
		StretchToFill = 0
	}
}
