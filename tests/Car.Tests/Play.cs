using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The tests play the game as the start command does: the host's scene, then typed lines.</summary>
static class Play
{
	/// <summary>A fresh engine, then the start command's words (scene, build): the scene run for its first second.</summary>
	public static void Scene(params string[] args)
	{
		Engine.Reset();
		Program.Start(args);
	}

	/// <summary>One line typed at the start command; returns what show and prefs print.</summary>
	public static string Do(string line) => Program.Do(line);
}
