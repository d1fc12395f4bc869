using UnityEngine;

/// <summary>The tests play the game as the start command does: the host's scene, then typed lines.</summary>
static class Play
{
	/// <summary>A fresh engine with the scene the host builds, run for its first second.</summary>
	public static void Scene(int index = Scenes.Game)
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Scenes[index]();
		Engine.Run(1f);
	}

	/// <summary>One line typed at the start command; returns what show and prefs print.</summary>
	public static string Do(string line) => Program.Do(line);
}
