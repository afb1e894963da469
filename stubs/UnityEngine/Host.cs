// The host side of the Unity 4 engine stand-in: what the player program itself does around the scripts.
// It runs the frame loop, feeds input, keeps the level list and the prefs file, and reads the screen.
// Tests and the example drive the game only through this class. Not the engine; see the project's DESIGN.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static float frameTime = 0.02f;
		public static bool Echo;
		public static bool QuitRequested;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static readonly List<string> Sounds = new List<string>();
		public static readonly List<string> GuiCalls = new List<string>();
		public static int ScreenWidth = 1280;
		public static int ScreenHeight = 720;
		public static int QualityLevel = 3;
		public static Vector3 Acceleration;

		internal static int frameCount;
		internal static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static int pendingLevel = -1;
		internal static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		internal static Dictionary<string, float> previous = new Dictionary<string, float>();
		static readonly Dictionary<string, int> framesLeft = new Dictionary<string, int>();
		static float fixedAccumulator;

		// Empties the scene and every engine state; the prefs come from the file given, or none.
		public static void Reset(string prefsFile = null, int seed = 0)
		{
			Scene.Clear(true);
			Scene.objects.Clear();
			Scene.destroyQueue.Clear();
			Coroutines.running.Clear();
			Coroutines.invokes.Clear();
			Physics.Reset();
			levels.Clear();
			held.Clear();
			previous.Clear();
			framesLeft.Clear();
			Log.Clear();
			Errors.Clear();
			Sounds.Clear();
			GuiCalls.Clear();
			pendingLevel = -1;
			frameCount = 0;
			fixedAccumulator = 0;
			Time.Reset();
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			AudioListener.volume = 1f;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
			QuitRequested = false;
			Acceleration = Vector3.zero;
			UnityEngine.Random.rng = new System.Random(seed);
			PlayerPrefs.Open(prefsFile);
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
			GUI.skin = null;
			GUI.depth = 0;
		}

		// Levels in build order; each builds its objects in code.
		public static void AddLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

		// Loads a level at once, as the player does for the first one.
		public static void LoadLevel(string name)
		{
			int i = levels.FindIndex(l => l.Key == name);
			if (i < 0) throw new ArgumentException("No level " + name);
			Load(i);
		}

		static void Load(int i)
		{
			Scene.Clear(false);
			Physics.Reset();
			Application.loadedLevel = i;
			Application.loadedLevelName = levels[i].Key;
			levels[i].Value();
		}

		// Takes an object and its children out of the scene: a prefab asset for Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			go.isAsset = true;
			return go;
		}

		// A button, axis or key name, pressed for the frames given (a negative count holds it until Release).
		public static void Press(string name, int frames = 1, float value = 1f)
		{
			held[name] = value;
			framesLeft[name] = frames;
		}

		public static void Release(string name)
		{
			held.Remove(name);
			framesLeft.Remove(name);
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		public static void Run(float seconds) { Frames((int)Math.Ceiling(seconds / frameTime - 1e-4)); }

		public static void Frame()
		{
			frameCount++;
			Time.Advance(frameTime);
			StartPending();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedStep - 1e-6f)
			{
				fixedAccumulator -= Time.fixedStep;
				Time.inFixed = true;
				Each("FixedUpdate");
				Physics.Step(Time.fixedStep);
				Time.inFixed = false;
				StartPending();
			}
			Each("Update");
			Coroutines.Update();
			Each("LateUpdate");
			GuiCalls.Clear();
			Each("OnGUI");
			Scene.ProcessDestroys();
			Scene.objects.RemoveAll(go => go.destroyed);
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
			previous = new Dictionary<string, float>(held);
			foreach (string name in new List<string>(framesLeft.Keys))
				if (framesLeft[name] > 0 && --framesLeft[name] == 0) Release(name);
		}

		static void StartPending()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (GameObject go in Scene.Live())
				{
					if (go.transform.parentTransform == null) Scene.AwakeTree(go);
					if (!go.activeInHierarchy) continue;
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour b = c as MonoBehaviour;
						if (b == null || !b.awoken || b.started || !b.enabled || b.destroyed) continue;
						b.started = true;
						any = true;
						Messages.Call(b, "Start", null, false);
					}
				}
				if (!any) return;
			}
		}

		static void Each(string message)
		{
			foreach (GameObject go in Scene.Live())
				if (go.activeInHierarchy) Messages.Engine(go, message, null, true);
		}

		// What is on the screen: the text of every enabled GUIText and TextMesh on active objects.
		public static List<string> ScreenText()
		{
			List<string> texts = new List<string>();
			foreach (GameObject go in Scene.Live())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is GUIText && ((GUIText)c).enabled && !string.IsNullOrEmpty(((GUIText)c).text)) texts.Add(((GUIText)c).text);
					if (c is TextMesh && !string.IsNullOrEmpty(((TextMesh)c).text)) texts.Add(((TextMesh)c).text);
				}
			}
			return texts;
		}

		internal static void Write(string line, bool error)
		{
			Log.Add(line);
			if (error) Errors.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		internal static void ReportError(Exception e)
		{
			string trace = e.StackTrace ?? "";
			Write(e.GetType().Name + ": " + e.Message + " " + trace.Split('\n')[0].Trim(), true);
		}
	}
}
