using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example as a player would, in a fresh working directory (the game keeps save.txt
/// there), with the engine's log kept for the test to read.
/// </summary>
public abstract class Game : IDisposable {
	readonly string home = Directory.GetCurrentDirectory();
	readonly DirectoryInfo dir = Directory.CreateTempSubdirectory("carpet");
	protected readonly StringWriter log = new StringWriter();

	protected Game() {
		Directory.SetCurrentDirectory(dir.FullName);
		Console.SetError(log);
	}

	public void Dispose() {
		Directory.SetCurrentDirectory(home);
		dir.Delete(true);
	}

	protected static void Save(int level) { File.WriteAllText("save.txt", level + "\n"); }
	protected static string Run(params string[] commands) { return string.Concat(commands.Select(Program.Run)); }
	protected static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(g => g.name == name); }
	protected static Vector3 At(string name) { return Find(name).transform.position; }
}
