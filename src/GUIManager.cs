using UnityEngine;

/// <summary>
/// The HUD's state: coins, level meter, shake meter, prize scores and the tap slots shown.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public int coins_available;
	public int coin_drop_at_exact_location;
	public int regen_limit;
	public float for_next_level;
	public float size_of_level_container;
	public float level_meter_incrementer;
	public float level_bucket;
	public float shake_power_meter_incrementer;
	public bool show_out_of_coin_popup;
	public bool GameStart;
	public Texture2D level_clear_prize_texture;

	// Prize scores by colour: 0 red, 1 green, 2 pink, 3 blue.
	public int[] objMiniCastle_Scores;
	public int[] objPrincesCap_Scores;
	public int[] objHorse_Scores;
	public int[] objRegalChair_Scores;
	public int[] objBagOfGold_Scores;
	public int[] objChalice_Scores;
	public int[] objDragon_Scores;
	public int[] objHuntingHorn_Scores;
	public int[] objSword_Scores;
	public int[] objHelmet_Scores;
	public int[] objRing_Scores;

	public static int star_display;
	public static int game_level;
	public static int level_clear_at;

	void Start()
	{
		// The four tap slots of GameManager.
		star_display = 4;
	}
}
