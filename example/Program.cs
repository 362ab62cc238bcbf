using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: loads a scene as the engine would, runs frames from typed keys and prints the scene
/// after each command.
/// </summary>
public static class Program {
	static readonly KeyCode[] none = new KeyCode[0];

	public static void Main(string[] args) {
		Start(args.Length > 0 ? int.Parse(args[0]) : 1);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.Write(Run(line));
	}

	/// <summary>Loads the scene; a level is entered once the menu has made its persistent objects.</summary>
	public static void Start(int scene) {
		Scenes.Register();
		Engine.Reset();
		if (scene > 1) {
			Engine.Load(1);
			Engine.Frame(none, none);
		}
		Engine.Load(scene);
	}

	/// <summary>Runs one command (KEY, KEY N or wait N) and gives what it prints.</summary>
	public static string Run(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
		KeyCode[] keys = words[0] == "wait" ? none : new[] { Enum.Parse<KeyCode>(words[0]) };
		Engine.sounds.Clear();
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(i == 0 ? keys : none, keys);
		return Show();
	}

	static string Show() {
		StringBuilder s = new StringBuilder();
		s.AppendLine($"frame {Engine.frame}, scene {Application.loadedLevel}, time {Time.timeSinceLevelLoad:F2}{(Engine.quit ? ", quit" : "")}");
		foreach (GameObject g in Engine.Objects) {
			Transform t = g.transform;
			s.Append($"  {g.name} [{g.tag}] at {t.position} turned {t.eulerAngles} scale {t.localScale}");
			if (g.renderer != null) s.Append($" {g.renderer.material.name} {g.renderer.material.mainTexture?.name ?? g.renderer.material.color.ToString()}");
			foreach (Camera c in g.GetComponents<Camera>()) s.Append($" view {c.rect} fov {c.fieldOfView:F1}");
			if (g.guiTexture != null) s.Append($" overlay {g.guiTexture.color}");
			foreach (AudioSource a in g.GetComponents<AudioSource>()) s.Append($" volume {a.volume:F2}{(a.isPlaying ? " playing" : "")}");
			s.AppendLine();
		}
		foreach ((Rect rect, string what) in Engine.gui) s.AppendLine($"  gui {rect} {what}");
		foreach (string sound in Engine.sounds) s.AppendLine($"  sound {sound}");
		return s.ToString();
	}
}
