/*
 * Builds the game's scenes in code. Register fixes the screen size and maps three scene names to
 * builders, and Host.Start looks those builders up by name, so Register must run first. GamePlay
 * lays out the camera, board, pusher, destroyer and drop zones, adds the manager objects, and
 * fills the tray's Coin_Donater fields by hand. Prefabs come from Host.Prefab, so only their
 * copies join the scene.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's three scenes, built in code and wired as the editor's inspector would wire them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Gift i is named colours[i % 4] + prizes[i / 4], so each prize gets all four colours in a
	/// row, in the colour order that GUIManager lists for its score indexes.
	/// </summary>
	static readonly string[] prizes = { "MiniCastle", "PrincesCap", "Horse", "RegalChair", "BagOfGold", "Chalice", "Dragon", "HuntingHorn", "Sword", "Helmet", "Ring" };
	static readonly string[] colours = { "Red", "Green", "Pink", "Blue" };

	public static void Register()
	{
		Screen.width = 640;
		Screen.height = 960;
		Host.Register("0_Splash", () => new GameObject("Splash").AddComponent<LoadLoading>());
		Host.Register("1_LoadingScreen", () => new GameObject("Loading").AddComponent<LoadGamePlay>());
		Host.Register("2_GamePlay", GamePlay);
	}

	public static void GamePlay()
	{
		// One pixel is 2 × 20 / 960 = 1/24 unit, and the centre pixel (320, 480) lies under x 0, z
		// -6. A touch at (248, 360) therefore aims at x -3, z -11, the middle of Top-3.
		Make("Main Camera", 0, 50, -6).AddComponent<Camera>().orthographicSize = 20;
		// Its top face is at y 0 and it spans x -12 to 12 and z -17 to 30, so a 0.2-high coin
		// rests on it at y 0.1.
		Box(Make("Board", 0, -0.5f, 6.5f), 24, 1, 47, false);
		GameObject pusher = Make("Pusher", 0, 2, -12);
		pusher.AddComponent<Rigidbody>().isKinematic = true;
		Box(pusher, 24, 4, 10, false);
		pusher.AddComponent<Pusher>();
		GameObject destroyer = Make("Destroyer", 0, -40, 5);
		// This trigger spans y -45 to -35, far under the board, so anything that falls off the
		// board reaches it and its Coin_Destroyer.
		Box(destroyer, 60, 10, 80, true);
		for (int zone = 2; zone <= 5; zone++)
		{
			GameObject top = Make("Top-" + zone, 6 * zone - 21, 8, -11);
			top.tag = "Instantiate_Position";
			// The zones sit at x -9, -3, 3 and 9, six wide each, and tile the board's width above
			// the pusher. Because they are triggers, they stop no falling body but still take ray
			// hits.
			Box(top, 6, 0.2f, 10, true);
		}

		GUIManager gui = Make("GUIManager").AddComponent<GUIManager>();
		gui.coins_available = 50;
		gui.level_meter_incrementer = 1;
		gui.size_of_level_container = 100;
		gui.level_clear_prize_texture = new Texture2D("level_clear_prize");
		// GetFields with no flags returns the public fields, so every public int[] field, the
		// prize score arrays among them, starts as four zeros, one per colour.
		foreach (FieldInfo field in typeof(GUIManager).GetFields())
			if (field.FieldType == typeof(int[])) field.SetValue(gui, new int[4]);

		SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
		// DeclaredOnly leaves out inherited fields. Each remaining field gets an AudioSource on an
		// object named after the field, and Play prints that name.
		foreach (FieldInfo field in typeof(SoundManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			field.SetValue(sound, Make(field.Name).AddComponent<AudioSource>());

		GameObject gold = Body("Gold_Coin_FinalNew", "Coin", 1, 0.2f);
		GameManager game = Make("GameManager").AddComponent<GameManager>();
		game.coin = new[] { gold, Body("Silver_Coin_FinalNew", "Coin", 1, 0.2f) };
		game.tapHere_ref = Hint("TapHere");
		game.tapHere_Obj_1 = Hint("TapHere_1");
		game.tapHere_Obj_2 = Hint("TapHere_2");
		game.tapHere_Obj_3 = Hint("TapHere_3");
		game.tapHere_Obj_4 = Hint("TapHere_4");
		game.tapHere_Obj_5 = Hint("TapHere_5");
		game.GUI_Manager_ref = gui;
		game.sound_manager = sound;

		Make("GameSaver").AddComponent<GameSaver>().gui_manager_ref = gui;

		GameObject tray = Make("Tray", 0, -6, -21);
		Box(tray, 24, 8, 8, true);
		Coin_Donater donater = tray.AddComponent<Coin_Donater>();
		donater.objCoinDestroyer = destroyer.AddComponent<Coin_Destroyer>();
		donater.GUI_Manager_ref = gui;
		donater.sound_manager = sound;
		donater.GoldCoin = gold;
		donater.SilverBigCoin = Body("SilverBigCoin", "BonusCoin", 1, 0.2f);
		donater.bigGoldCoin = Body("BigGoldCoin", "BigGoldCoin", 1, 0.2f);
		donater.runtimeSpecalCoins = new[] { Body("BonusCoin", "BonusCoin", 1, 0.2f), Body("BonusXp15", "BonusXP15", 1, 0.2f),
			Body("BonusXp30", "BonusXp30", 1, 0.2f), Body("CoinGift", "CoinGift", 1, 0.2f), Body("CoinShower", "CoinShower", 1, 0.2f),
			Body("CoinWalls", "CoinWalls", 1, 0.2f), Body("GiantCoin", "GiantCoin", 1, 0.2f) };
		donater.runtimeGiftsInstantiate = new GameObject[prizes.Length * colours.Length];
		for (int i = 0; i < donater.runtimeGiftsInstantiate.Length; i++)
		{
			donater.runtimeGiftsInstantiate[i] = Body(colours[i % colours.Length] + prizes[i / colours.Length], "gift", 2, 2);
			// All four colours of one prize share a layer: i 25 gives GreenDragon on layer 8 + 6 =
			// 14.
			donater.runtimeGiftsInstantiate[i].layer = 8 + i / colours.Length;
		}
		donater.prizes_effect = Host.Prefab("PrizesEffect");
		Effect(donater.prizes_effect, 1);
		donater.model = Make("Model");
		donater.animation_of_walls = Make("Walls").AddComponent<Animation>();
		donater.animation_of_walls.length = 20;
		donater.prizes_gameObject = Make("PrizesPopup");
		Effect(donater.prizes_gameObject, 2).active = false;
		donater.coin_popup = Make("CoinPopup");
		donater.coin_popup.AddComponent<GUITexture>();
		Effect(donater.coin_popup, 1).active = false;
		donater.coin_texture = new Texture2D("coin");
		donater.double_coin_texture = new Texture2D("double_coin");
		donater.tripple_coin_texture = new Texture2D("tripple_coin");
		donater.coin_attack_texture = new Texture2D("coin_attack");
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	static void Box(GameObject owner, float x, float y, float z, bool trigger)
	{
		Collider box = owner.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
	}

	// A prefab with a box and a body.
	static GameObject Body(string name, string tag, float width, float height)
	{
		// The box is width × height × width around the prefab's position, so a coin is a 1 × 0.2 ×
		// 1 slab and a gift is a 2-unit cube.
		GameObject prefab = Host.Prefab(name);
		prefab.tag = tag;
		Box(prefab, width, height, width, false);
		prefab.AddComponent<Rigidbody>();
		return prefab;
	}

	static GameObject Hint(string name)
	{
		GameObject hint = Make(name);
		hint.AddComponent<Renderer>();
		return hint;
	}

	// A one-shot effect or popup that hides itself when its animation ends.
	static GameObject Effect(GameObject owner, float length)
	{
		owner.AddComponent<Animation>().length = length;
		owner.AddComponent<StopAnimation>();
		return owner;
	}
}
