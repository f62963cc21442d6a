/*
 * Checks each special coin's effect on a fresh gameplay scene by dropping its runtime copy onto
 * the tray and asserting counters, sounds and the log lines of objects made. Specials are fetched
 * by name from the tray's runtime list, and many checks are timing windows that bracket an
 * expected moment. The last test quits, reads the prefs file written on quit, and then starts the
 * scene again without deleting that file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Special coins, the giant coin's big drop and saving the board on quit.
public class SpecialTests : Play
{
	/// <summary>
	/// First throws if no runtime special has that name, so a renamed coin fails the test here
	/// rather than later.
	/// </summary>
	static GameObject Special(string name) { return Tray.runtimeSpecalCoins.First(special => special.name == name); }

	[Fact]
	public void BigGoldAndBonusCoinsScoreTheirBonus()
	{
		GamePlay();
		Drop(Tray.bigGoldCoin);
		Host.Run(0.5f);
		// The big gold coin adds 8 to both totals, and the bonus coin then adds 2 more, giving 60
		// and 10.
		Assert.Equal(58, Gui.coins_available);
		Assert.Equal(8, Gui.coin_drop_at_exact_location);
		Drop(Special("BonusCoin"));
		Host.Run(0.5f);
		Assert.Equal(60, Gui.coins_available);
		Assert.Equal(10, Gui.coin_drop_at_exact_location);
		Assert.Equal(1, Count("sound prizes_popup"));
	}

	[Fact]
	public void BonusXpCoinsScoreTheirPointsAndDropAGift()
	{
		// Both coins run through the same checks, each on a fresh scene, since GamePlay deletes
		// the prefs and restarts.
		foreach ((string name, int points) in new[] { ("BonusXp15", 15), ("BonusXp30", 30) })
		{
			GamePlay();
			Drop(Special(name));
			Host.Run(0.5f);
			Assert.Equal(51, Gui.coins_available);
			Assert.Equal(points + 1, Gui.coin_drop_at_exact_location);
			Assert.Equal(points, Gui.level_bucket);
			GameObject gift = Assert.Single(GameObject.FindGameObjectsWithTag("gift"));
			// The gift's made line must carry a z of 20, the same depth the board coins are
			// dropped at.
			Assert.Contains(Host.Log, line => line.StartsWith("made " + gift.name + " (") && line.Contains(", 20.0, "));
			// The prize effect is expected to be a child of the gift, not free in the scene.
			Assert.Same(gift.transform, GameObject.Find("PrizesEffect(Clone)").transform.parent);
		}
	}

	[Fact]
	public void ACoinGiftTurnsTwoBoardCoinsSpecialAndDropsASilverBigCoin()
	{
		GamePlay();
		// Three gold coins at x 0, 3 and 6, all at y 0.1 and z 20, stand in for coins already on
		// the board.
		for (int x = 0; x < 3; x++) Drop(Tray.GoldCoin, 3 * x, 0.1f, 20);
		Drop(Special("CoinGift"));
		Host.Run(0.5f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Coin"));
		// This counts made lines for any runtime special whose position ends in y 0.1 and z 20, so
		// two of the three board coins must be replaced in place while one stays a plain coin.
		Assert.Equal(2, Host.Log.Count(line => Tray.runtimeSpecalCoins.Any(special => line.StartsWith("made " + special.name + "(Clone)")) && line.EndsWith(", 0.1, 20.0)")));
		Assert.Equal(1, Made("SilverBigCoin"));
	}

	[Fact]
	public void ACoinShowerDropsSevenGoldCoins()
	{
		GamePlay();
		Drop(Special("CoinShower"));
		Host.Run(0.5f);
		Assert.Equal(7, Host.Log.Count(line => line.StartsWith("made Gold_Coin_FinalNew(Clone) (") && line.Contains(", 20.0, ")));
	}

	[Fact]
	public void CoinWallsPlayTheWallsAndTheirSoundAtTwoAndTwentySeconds()
	{
		GamePlay();
		Drop(Special("CoinWalls"));
		// The windows bracket each sound: none by 2.2 seconds after the drop, one by 2.4, still
		// one at 20.1, two by 20.4.
		Host.Run(0.2f);
		Assert.True(Tray.animation_of_walls.isPlaying);
		Host.Run(2);
		Assert.Equal(0, Count("sound coin_walls"));
		Host.Run(0.2f);
		Assert.Equal(1, Count("sound coin_walls"));
		Host.Run(17.7f);
		Assert.Equal(1, Count("sound coin_walls"));
		Host.Run(0.3f);
		Assert.Equal(2, Count("sound coin_walls"));
	}

	[Fact]
	public void AGiantCoinDropsAGiftThenTheBigCoinThatShakesTheBoard()
	{
		GamePlay();
		GameObject[] coins = { Drop(Tray.GoldCoin, 0, 0.1f, 20), Drop(Tray.GoldCoin, 3, 0.1f, 20) };
		Vector3 start = Tray.model.transform.position;
		Drop(Special("GiantCoin"));
		Host.Run(0.5f);
		Assert.Single(GameObject.FindGameObjectsWithTag("gift"));
		Assert.Equal(1, Count("sound giant_coin"));
		RunUntil("made BigGoldCoin(Clone) (");
		Assert.Contains(", 20.0, ", Host.Log.First(line => line.StartsWith("made BigGoldCoin(Clone) (")));
		// Gravity is raised while the big coin falls and lowered to -90 once the vibrate line is
		// printed.
		Assert.Equal(-500, Physics.gravity.y);
		RunUntil("vibrate");
		Assert.Equal(-90, Physics.gravity.y);
		Assert.All(coins, coin => Assert.InRange(coin.rigidbody.velocity.x, -5, 4));
		Assert.All(coins, coin => Assert.InRange(coin.rigidbody.velocity.z, -8, -6));
		// For 50 frames the tray model must be off its start but within 0.8 in x and 1 in z, and
		// back exactly at its start 0.3 seconds later.
		for (int frame = 0; frame < 50; frame++)
		{
			Vector3 shift = Tray.model.transform.position - start;
			Assert.InRange(shift.x, -0.8f, 0.8f);
			Assert.InRange(shift.z, -1f, 1f);
			Assert.NotEqual(start, Tray.model.transform.position);
			Host.Run(1 / 60f);
		}
		Host.Run(0.3f);
		Assert.Equal(start, Tray.model.transform.position);
	}

	[Fact]
	public void WithGameStartAGiantCoinBringsNoBigCoin()
	{
		GamePlay();
		// With GameStart set, the giant coin brings neither a big coin nor a gravity change within
		// 3 seconds.
		Gui.GameStart = true;
		Drop(Special("GiantCoin"));
		Host.Run(3);
		Assert.Equal(0, Made("BigGoldCoin"));
		Assert.Equal(-9.81f, Physics.gravity.y);
	}

	[Fact]
	public void QuittingSavesProgressAndTheBoardAndALaterStartReadsIt()
	{
		GamePlay();
		Host.Touch(248, 360);
		Drop(Special("BonusXp30"), 3, 0.1f, 20);
		Drop(Tray.runtimeGiftsInstantiate[24], -3, 1, 20);
		Host.Run(1);
		Host.Quit();
		// Each saved line is a key, a tab, then its value, which is why every key is matched with
		// a trailing tab.
		string[] saved = File.ReadAllLines("PlayerPrefs.txt");
		foreach (string key in new[] { "Coins_Available", "Game_Level", "Coins_Drop_At_Exact_Location", "Coins_Need_To_Drop", "sysString",
			"for_next_level", "regen_limit", "Size_of_level_container", "level_meter_incrementer", "Level_bucket", "Shake_Power",
			"SmallGoldCoin_Position:0", "SmallGoldCoin_Rotation:0", "BonusXP30Coin_Position:0", "BonusXP30Coin_Rotation:0", "gift_Position:0" })
			Assert.Contains(saved, line => line.StartsWith(key + "\t"));
		Assert.Contains("Coins_Available\t49", saved);
		Assert.Contains("level_clear_prize_texture\tlevel_clear_prize", saved);
		Assert.Contains("objDragon_Scores\t0,0,0,0", saved);
		Assert.Contains("SmallGoldCoin_Count\t0", saved);
		Assert.Contains("BonusXP30Coin_Count\t0", saved);
		Assert.Contains("Count_gift\t0", saved);
		Assert.Contains("gift_name0\tRedDragon(Clone)", saved);
		Assert.Contains("BonusXP30Coin_Position:0\t3,0.1,20", saved);

		// The scene starts again without deleting the file, so the slot key set by the tap must be
		// readable in the new scene.
		Host.Start("2_GamePlay");
		Assert.True(PlayerPrefs.HasKey("tapHere_ref"));
	}
}
