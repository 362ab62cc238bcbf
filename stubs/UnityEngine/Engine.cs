// Stand-in for the game engine (UnityEngine): input, time, the application, the screen, GUI, and the
// player loop that the host drives one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { A, C, D, M, R, S, T, U, W, X, Z, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Return }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return down.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
	}

	public static class Time {
		public static float deltaTime { get { return 1 / 60f; } }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool showCursor = true;
	}

	public static class QualitySettings {
		public static int level = 3;
		public static int GetQualityLevel() { return level; }
	}

	public enum TextAnchor { MiddleCenter }
	public class RectOffset { public RectOffset(int left, int right, int top, int bottom) {} }
	public class GUIStyle {
		public int fontSize;
		public Font font;
		public RectOffset padding;
		public TextAnchor alignment;
	}

	/// <summary>Draws nothing: what was drawn this frame is kept for the host.</summary>
	public static class GUI {
		public static int depth;
		public static void DrawTexture(Rect position, Texture image) { Engine.gui.Add((position, image.name)); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Engine.gui.Add((position, image.name)); }
		public static void Box(Rect position, string text, GUIStyle style) { Engine.gui.Add((position, text)); }
	}

	/// <summary>The host's side of the engine: the scene builders, the live objects and one frame.</summary>
	public static class Engine {
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static readonly List<(Rect rect, string what)> gui = new List<(Rect, string)>();
		public static readonly List<string> sounds = new List<string>();
		public static bool quit;
		public static int frame;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static int? levelToLoad;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>Empties the world, persistent objects too.</summary>
		public static void Reset() {
			objects.Clear();
			doomed.Clear();
			sounds.Clear();
			levelToLoad = null;
			quit = false;
			frame = 0;
		}

		/// <summary>Keeps a prefab and its children out of the scene.</summary>
		public static void KeepOut(GameObject prefab) {
			prefab.inScene = false;
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children) KeepOut(child.gameObject);
		}

		/// <summary>Drops every object whose root was not kept, then builds the scene.</summary>
		public static void Load(int index) {
			foreach (GameObject g in objects.ToArray()) {
				Transform root = g.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.keep && g.inScene) g.Remove();
			}
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			scenes[index]();
		}

		/// <summary>One frame with the keys pressed this frame and those held.</summary>
		public static void Frame(IEnumerable<KeyCode> pressed, IEnumerable<KeyCode> held) {
			Input.down = new HashSet<KeyCode>(pressed);
			Input.held = new HashSet<KeyCode>(held);
			frame++;
			Time.timeSinceLevelLoad += Time.deltaTime;
			gui.Clear();
			foreach (MonoBehaviour b in Scripts())
				if (!b.started) { b.started = true; Call(b, "Start"); }
			Run("FixedUpdate");
			foreach (Rigidbody body in objects.SelectMany(g => g.GetComponents<Rigidbody>()).ToArray()) body.Step();
			Run("Update");
			Run("LateUpdate");
			Run("OnGUI");
			foreach (GameObject g in doomed) if (g.inScene) g.Remove();
			doomed.Clear();
			if (levelToLoad != null) {
				int index = levelToLoad.Value;
				levelToLoad = null;
				Load(index);
			}
		}

		static MonoBehaviour[] Scripts() { return objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray(); }

		static void Run(string method) {
			foreach (MonoBehaviour b in Scripts())
				if (b.started && b.enabled && b.gameObject.inScene) Call(b, method);
		}

		/// <summary>Calls the method of that name with no arguments, as the engine does by name; an
		/// exception is logged and the frame goes on.</summary>
		internal static bool Call(MonoBehaviour b, string method) {
			(Type, string) key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return false;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e) { MonoBehaviour.print(e.InnerException); }
			return true;
		}
	}
}
