using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: registers the scenes, opens the splash and runs frames on typed commands:
/// "touch X Y" (a touch at screen pixel X, Y), "wait S" (S seconds of frames) and "quit".
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Start("0_Splash");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			float x, y;
			if (words[0] == "touch" && words.Length == 3 && Number(words[1], out x) && Number(words[2], out y)) Host.Touch(x, y);
			else if (words[0] == "wait" && words.Length == 2 && Number(words[1], out x)) Host.Run(x);
			else
			{
				Console.WriteLine("commands: touch X Y, wait S, quit");
				continue;
			}
			GameObject hud = GameObject.Find("GUIManager");
			if (hud)
			{
				GUIManager gui = hud.GetComponent<GUIManager>();
				Console.WriteLine(FormattableString.Invariant($"coins_available {gui.coins_available}, star_display {GUIManager.star_display}, level_bucket {gui.level_bucket}, coin_drop_at_exact_location {gui.coin_drop_at_exact_location}, shake_power_meter_incrementer {gui.shake_power_meter_incrementer:0.###}, show_out_of_coin_popup {gui.show_out_of_coin_popup}"));
			}
		}
		Host.Quit();
	}

	static bool Number(string word, out float number)
	{
		return float.TryParse(word, CultureInfo.InvariantCulture, out number);
	}
}
