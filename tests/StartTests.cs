/*
 * Drives the splash, the tap zones and their slots, the one-shot effects and the delayed sounds
 * through the host, asserting on scene objects, counters and the log. Most checks are timing
 * windows, so shifting a delay in the game shows up as a failed bound here.
 */
using UnityEngine;
using Xunit;

// The start, taps on the drop zones, their slots, one-shot effects and sounds.
public class StartTests : Play
{
	[Fact]
	public void SplashOpensTheLoadingSceneThenTheGamePlay()
	{
		Host.Start("0_Splash");
		// RunUntil returns the game time at which the scene line appeared, which must fall about
		// one second and about three seconds after the splash starts.
		Assert.InRange(RunUntil("scene 1_LoadingScreen"), 0.98f, 1.05f);
		Assert.InRange(RunUntil("scene 2_GamePlay"), 3f, 3.07f);
		Assert.NotNull(GameObject.Find("GUIManager"));
	}

	[Fact]
	public void TapOnADropZoneDropsACoinAndATapOffTheZonesDoesNothing()
	{
		GamePlay();
		Host.Touch(248, 360);
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		Assert.Single(coins);
		Assert.EndsWith("(Clone)", coins[0].name);
		// A tap at x 248 drops its coin at x -3, and it takes slot 3, so that slot's TapHere
		// sprites hide and tapHere_ref stores 3.
		Assert.Equal("(-3.0, 14.1, -11.0)", coins[0].transform.position.ToString());
		Assert.Equal(49, Gui.coins_available);
		Assert.Equal(3, GUIManager.star_display);
		Assert.False(GameObject.Find("TapHere").renderer.enabled);
		Assert.False(GameObject.Find("TapHere_3").renderer.enabled);
		Assert.True(GameObject.Find("TapHere_2").renderer.enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("tapHere_ref"));
		Assert.DoesNotContain(Host.Log, line => line.StartsWith("sound"));
		// The drop sound is delayed, so the log holds no sound line right after the tap.
		Host.Run(0.25f);
		Assert.Contains(Host.Log, line => line.StartsWith("sound coin_drop_sound"));

		// A tap well below the zones leaves the coin count, the coins available and the free slots
		// unchanged.
		Host.Touch(320, 900);
		Assert.Single(GameObject.FindGameObjectsWithTag("Coin"));
		Assert.Equal(49, Gui.coins_available);
		Assert.Equal(3, GUIManager.star_display);
	}

	[Fact]
	public void TapWithNoCoinOrNoFreeSlotIsRefused()
	{
		GamePlay();
		Gui.coins_available = 0;
		Host.Touch(248, 360);
		Host.Run(0.3f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Coin"));
		Assert.Equal(1, Count("sound shake_not_available"));
		// With no coins, the tap plays the refusal sound and raises the out-of-coin popup.
		Assert.True(Gui.show_out_of_coin_popup);

		Gui.coins_available = 50;
		Gui.show_out_of_coin_popup = false;
		Host.Run(1);
		// The four zone x values use all four slots, so star_display falls to 0 and a fifth tap
		// 1.2 seconds later is refused without the popup, since coins remain.
		foreach (float x in new[] { 104f, 248f, 392f, 536f }) Host.Touch(x, 360);
		Assert.Equal(0, GUIManager.star_display);
		Host.Run(1.2f);
		Host.Touch(104, 360);
		Host.Run(0.3f);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Coin").Length);
		Assert.Equal(46, Gui.coins_available);
		Assert.Equal(2, Count("sound shake_not_available"));
		Assert.False(Gui.show_out_of_coin_popup);
	}

	[Fact]
	public void EachUsedSlotComesBackFiveSecondsAfterItsTap()
	{
		GamePlay();
		Host.Touch(104, 360);
		Host.Run(1);
		Host.Touch(536, 360);
		Assert.Equal(2, GUIManager.star_display);
		// The first slot frees between 4.85 and 5.05 seconds after the second tap, which is 5
		// after its own tap, and the second slot frees one second after that.
		Host.Run(3.85f);
		Assert.Equal(2, GUIManager.star_display);
		Host.Run(0.2f);
		Assert.Equal(3, GUIManager.star_display);
		Host.Run(1);
		Assert.Equal(4, GUIManager.star_display);
	}

	[Fact]
	public void EffectsAndPopupsHideWhenTheirAnimationEnds()
	{
		GamePlay();
		GameObject effect = Drop(Tray.prizes_effect, 14, 19, 0);
		Tray.coin_popup.active = true;
		// Both the effect and the popup must still be active at 0.9 seconds and hidden by 1.1.
		Host.Run(0.9f);
		Assert.True(effect.active);
		Assert.True(Tray.coin_popup.active);
		Host.Run(0.2f);
		Assert.False(effect.active);
		Assert.False(Tray.coin_popup.active);
	}

	[Fact]
	public void SoundsPlayAQuarterSecondLaterAndSkipOneStillPlaying()
	{
		GamePlay();
		SoundManager sound = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		sound.StartCoroutine(sound.Play_Respective_Sound(0));
		Host.Run(0.2f);
		Assert.Equal(0, Count("sound coin_drop_sound1"));
		Host.Run(0.1f);
		Assert.Equal(1, Count("sound coin_drop_sound1"));
		// Index 0 is asked for again while its first sound is expected to still be playing, so it
		// is skipped, while index 5 plays both times it is asked for.
		sound.StartCoroutine(sound.Play_Respective_Sound(0));
		sound.StartCoroutine(sound.Play_Respective_Sound(5));
		Host.Run(0.3f);
		sound.StartCoroutine(sound.Play_Respective_Sound(5));
		sound.StartCoroutine(sound.Play_Respective_Sound(16));
		Host.Run(0.3f);
		Assert.Equal(1, Count("sound coin_drop_sound1"));
		Assert.Equal(2, Count("sound double_coin_popup"));
		Assert.Equal(1, Count("sound giant_coin"));
	}
}
