/*
 * Drives the GamePlay scene through Host in whole frames. Each test judges the outcome from
 * GUIManager and Coin_Donater fields, from whether objects still exist (a destroyed object
 * converts to false) and from lines counted in Host.Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The pusher, the tray's scoring and combos, the bonus rolls, prizes and the destroyer.
public class BoardTests : Play
{
	/// <summary>
	/// Prize prefabs are named colour then prize, so "RedDragon" is entry 24: colour 0, prize 6.
	/// </summary>
	static GameObject Prize(string name) { return Tray.runtimeGiftsInstantiate.First(prize => prize.name == name); }

	[Fact]
	public void ThePusherSwingsAndShovesACoinOffTheFrontEdgeIntoTheTray()
	{
		GamePlay();
		// y 0.1 puts the 0.2-high coin on the board's top at y 0, and z -14 lies inside the
		// pusher's starting span of z -17 to -7.
		GameObject coin = Drop(Tray.GoldCoin, 0, 0.1f, -14);
		Transform pusher = GameObject.Find("Pusher").transform;
		float back = 0, front = -20;
		for (int frame = 0; frame < 300; frame++)
		{
			Host.Run(1 / 60f);
			back = System.Math.Min(back, pusher.position.z);
			front = System.Math.Max(front, pusher.position.z);
		}
		Assert.InRange(back, -12f, -11.99f);
		Assert.InRange(front, -0.01f, 0f);
		Assert.False(coin);
		// This is the starting 50 set in Scenes plus the one shoved coin.
		Assert.Equal(51, Gui.coins_available);
	}

	[Fact]
	public void ACoinTappedOntoTheBoardIsShovedIntoTheTrayAndScored()
	{
		GamePlay();
		// Pixel (248, 360) maps to x -3, z -11, which is the Top-3 drop zone.
		Host.Touch(248, 360);
		Host.Run(12);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Coin"));
		Assert.Equal(50, Gui.coins_available);
		Assert.Equal(1, Gui.coin_drop_at_exact_location);
		Assert.Equal(1, Gui.level_bucket);
		Assert.InRange(Gui.shake_power_meter_incrementer, 0.5f, 1.5f);
		Assert.Equal(1, Count("shown CoinPopup"));
		Assert.Same(Tray.coin_texture, Tray.coin_popup.guiTexture.texture);
		Assert.Equal(1, Count("sound single_coin_popup"));
	}

	[Fact]
	public void CombosShowTheirPopupsAndASeventhHitInOneWindowCountsOneAgain()
	{
		GamePlay();
		// The seven hits come 0.3 s apart. Hit one shows single, two double, three triple, four to
		// six attack, and the seventh single again, so the single sound plays twice.
		Texture2D[] expected = { Tray.coin_texture, Tray.double_coin_texture, Tray.tripple_coin_texture, Tray.coin_attack_texture,
			Tray.coin_attack_texture, Tray.coin_attack_texture, Tray.coin_texture };
		foreach (Texture2D texture in expected)
		{
			Drop(Tray.GoldCoin);
			Host.Run(0.3f);
			Assert.Same(texture, Tray.coin_popup.guiTexture.texture);
		}
		Host.Run(0.3f);
		Assert.Equal(2, Count("sound single_coin_popup"));
		Assert.Equal(1, Count("sound double_coin_popup"));
		Assert.Equal(1, Count("sound triple_coin_popup"));
		Assert.Equal(1, Count("sound multi_coin_popup"));
	}

	[Fact]
	public void ThreeSecondsAfterABonusCoinAloneItsRollMayTurnAGoldCoinSpecial()
	{
		GamePlay(2);
		// The log prints positions in Vector3.ToString's one-decimal form, so a special coin made
		// where this gold coin lay shows as (0.0, 0.1, 20.0).
		GameObject gold = Drop(Tray.GoldCoin, 0, 0.1f, 20);
		Drop(Tray.SilverBigCoin);
		Host.Run(3);
		Assert.True(gold);
		Host.Run(1);
		Assert.False(gold);
		Assert.Contains(Host.Log, line => Tray.runtimeSpecalCoins.Any(special => line == "made " + special.name + "(Clone) (0.0, 0.1, 20.0)"));
	}

	[Fact]
	public void ThreeSecondsAfterALargerComboItsRollMayDropAGift()
	{
		GamePlay(8);
		for (int coin = 0; coin < 4; coin++)
		{
			Drop(Tray.GoldCoin);
			Host.Run(0.1f);
		}
		Host.Run(2.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("gift"));
		// The four drops plus 2.5 s make 2.9 s with no gift; by 3.5 s one gift exists, with a
		// PrizesEffect copy as its child.
		Host.Run(0.6f);
		GameObject gift = Assert.Single(GameObject.FindGameObjectsWithTag("gift"));
		Assert.Same(gift.transform, GameObject.Find("PrizesEffect(Clone)").transform.parent);
	}

	[Fact]
	public void APrizeInTheTrayScoresItsColourAndShowsThePrizePopupAndEffects()
	{
		GamePlay();
		Drop(Prize("RedDragon"), 0, -1);
		Host.Run(0.3f);
		Assert.Equal(new[] { 1, 0, 0, 0 }, Gui.objDragon_Scores);
		Assert.Equal(51, Gui.coins_available);
		Assert.Equal(1, Gui.coin_drop_at_exact_location);
		Assert.True(Tray.prizes_gameObject.active);
		Assert.Equal(1, Count("sound prizes_popup"));
		Assert.Equal(0, Made("PrizesEffect"));
		Host.Run(1.6f);
		Assert.Equal(4, Made("PrizesEffect"));
	}

	[Fact]
	public void WithGameStartAPrizeScoresWithoutPopupOrEffects()
	{
		GamePlay();
		Gui.GameStart = true;
		Drop(Prize("BlueRing"), 0, -1);
		Host.Run(2);
		Assert.Equal(new[] { 0, 0, 0, 1 }, Gui.objRing_Scores);
		Assert.Equal(51, Gui.coins_available);
		Assert.False(Tray.prizes_gameObject.active);
		Assert.Equal(0, Count("sound prizes_popup"));
		Assert.Equal(0, Made("PrizesEffect"));
	}

	[Fact]
	public void WhatFallsPastTheTrayOrOffTheBoardsSideIsDestroyed()
	{
		GamePlay();
		GameObject prize = Drop(Prize("RedDragon"), 0, -1);
		GameObject coin = Drop(Tray.GoldCoin, 11, 0.1f, 20);
		// Starting at x 11 and moving 5 units/s, the coin passes the board's edge at x 12 after
		// about 0.2 s. It then falls to the destroyer's top at y -35 about 2.7 s later, near x 25,
		// within the 4 s run.
		coin.rigidbody.velocity = new Vector3(5, 0, 0);
		Host.Run(4);
		Assert.False(prize);
		Assert.False(coin);
		Assert.Empty(GameObject.FindGameObjectsWithTag("gift"));
		Assert.Equal(51, Gui.coins_available);
	}
}
