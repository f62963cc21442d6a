using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is global, as the engine is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scenes with the example's own code and drives them through the host side of the
/// engine stand-in: touches, frames and quit.
/// </summary>
public abstract class Play
{
	static Play() { Scenes.Register(); }

	protected static GUIManager Gui { get { return GameObject.Find("GUIManager").GetComponent<GUIManager>(); } }
	protected static Coin_Donater Tray { get { return GameObject.Find("Tray").GetComponent<Coin_Donater>(); } }

	// A fresh gameplay scene with no saved prefs, a set seed and its Start messages sent.
	protected static void GamePlay(int seed = 1)
	{
		File.Delete("PlayerPrefs.txt");
		Host.Start("2_GamePlay");
		Random.seed = seed;
		Host.Run(0.1f);
	}

	// A copy placed as the game places one; by default just above the tray.
	protected static GameObject Drop(GameObject prefab, float x = 0, float y = -1.8f, float z = -21)
	{
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);
	}

	protected static int Count(string line) { return Host.Log.Count(printed => printed == line); }

	protected static int Made(string name) { return Host.Log.Count(printed => printed.StartsWith("made " + name + "(Clone) ")); }

	// Runs frames until a line starting so is printed; the game time then.
	protected static float RunUntil(string start)
	{
		for (int frame = 0; frame < 3000 && !Host.Log.Any(line => line.StartsWith(start)); frame++) Host.Run(1 / 60f);
		Assert.Contains(Host.Log, line => line.StartsWith(start));
		return Time.time;
	}
}
