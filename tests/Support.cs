using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as `play` does: the same scene builders and commands, prefs in memory.
static class Play
{
	public static void Start() { Program.Start(null); }

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Assert.Equal("", Program.Run(command));
	}

	public static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	public static bool Printed(string line) { return Engine.Output.Contains(line); }
}
