/*
 * Writes the game's state to PlayerPrefs when the application quits, reading most values from the
 * GUIManager reference and from static GUIManager fields. Scalars and per-object score arrays go
 * under fixed keys, with PlayerPrefsX storing the int arrays, vectors and quaternions. Then, for
 * each of several tags, every scene object with that tag is written under keys of the form
 * prefix:index: position and rotation for coin tags, name and position for gifts. countObjects
 * supplies the index and is reset after each tag, so each tag's indexes start at 0.
 */
using UnityEngine;

public class GameSaver : MonoBehaviour
{
	public GUIManager gui_manager_ref;
	/// <summary>
	/// Running index shared by all the tag loops below. It must be 0 when saving starts, and each
	/// loop that runs returns it to 0.
	/// </summary>
	public int countObjects;

	void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("Coins_Available", gui_manager_ref.coins_available);
		PlayerPrefs.SetInt("Game_Level", GUIManager.game_level);
		PlayerPrefs.SetInt("Coins_Drop_At_Exact_Location", gui_manager_ref.coin_drop_at_exact_location );
		PlayerPrefs.SetInt("Coins_Need_To_Drop", GUIManager.level_clear_at);

		// The current local time is stored as the long from DateTime.ToBinary turned into a
		// string, since PlayerPrefs has no 64-bit integer setter. DateTime.FromBinary on the
		// parsed value gives the time back.
		PlayerPrefs.SetString("sysString",System.DateTime.Now.ToBinary().ToString());

		// PlayerPrefs.SetInt only takes an int, so the value is cast before saving.
		PlayerPrefs.SetInt("for_next_level", (int)gui_manager_ref.for_next_level);
		PlayerPrefs.SetInt("regen_limit", gui_manager_ref.regen_limit);

		// Only the texture's name is saved, not the texture itself; the empty-string prefix makes
		// the argument a string.
		PlayerPrefs.SetString("level_clear_prize_texture", ""+ gui_manager_ref.level_clear_prize_texture.name );
		PlayerPrefs.SetFloat("Size_of_level_container", gui_manager_ref.size_of_level_container );
		PlayerPrefs.SetFloat("level_meter_incrementer", gui_manager_ref.level_meter_incrementer );
		PlayerPrefs.SetFloat("Level_bucket", gui_manager_ref.level_bucket );
		PlayerPrefs.SetFloat("Shake_Power", gui_manager_ref.shake_power_meter_incrementer);
		// Each score array is written whole under its own key.
		PlayerPrefsX.SetIntArray("objMiniCastle_Scores", gui_manager_ref.objMiniCastle_Scores);
		PlayerPrefsX.SetIntArray("objPrincesCap_Scores",gui_manager_ref.objPrincesCap_Scores);
		PlayerPrefsX.SetIntArray("objHorse_Scores",gui_manager_ref.objHorse_Scores);

		PlayerPrefsX.SetIntArray("objRegalChair_Scores",gui_manager_ref.objRegalChair_Scores);
		PlayerPrefsX.SetIntArray("objBagOfGold_Scores",gui_manager_ref.objBagOfGold_Scores);
		PlayerPrefsX.SetIntArray("objChalice_Scores",gui_manager_ref.objChalice_Scores);
		PlayerPrefsX.SetIntArray("objDragon_Scores",gui_manager_ref.objDragon_Scores);
		PlayerPrefsX.SetIntArray("objHuntingHorn_Scores",gui_manager_ref.objHuntingHorn_Scores);
		PlayerPrefsX.SetIntArray("objSword_Scores",gui_manager_ref.objSword_Scores);
		PlayerPrefsX.SetIntArray("objHelmet_Scores",gui_manager_ref.objHelmet_Scores);
		PlayerPrefsX.SetIntArray("objRing_Scores",gui_manager_ref.objRing_Scores);

		/// gold coins Save
		if(GameObject.FindGameObjectsWithTag("Coin").Length > 0)	
		{
			foreach (GameObject r in GameObject.FindGameObjectsWithTag("Coin"))
			{
				PlayerPrefs.SetInt("SmallGoldCoin_Count", countObjects);

				// The key joins a tag-specific prefix and the index, such as
				// SmallGoldCoin_Position:0 and then SmallGoldCoin_Position:1, so each object gets
				// its own pair of keys.
				PlayerPrefsX.SetVector3("SmallGoldCoin_Position:" + countObjects, r.transform.position);
				PlayerPrefsX.SetQuaternion("SmallGoldCoin_Rotation:" + countObjects, r.transform.rotation);
				countObjects=countObjects+1;
			}
			// Resetting here lets the next tag's objects start again at index 0.
			countObjects=0;
		}
		/// bonus coins Save
		if(GameObject.FindGameObjectsWithTag("BonusCoin").Length > 0)	
		{
			foreach (GameObject r in GameObject.FindGameObjectsWithTag("BonusCoin"))
			{
				PlayerPrefs.SetInt("BonusSilver_Coin_Count", countObjects);

				PlayerPrefsX.SetVector3("BonusSilver_Coin_Position:" + countObjects, r.transform.position);
				PlayerPrefsX.SetQuaternion("BonusSilver_Coin_Rotation:" + countObjects, r.transform.rotation);
				countObjects=countObjects+1;
			}
			countObjects=0;
		}

		if(GameObject.FindGameObjectsWithTag("BonusXP15").Length > 0)	
		{
			foreach (GameObject r in GameObject.FindGameObjectsWithTag("BonusXP15"))
			{
				PlayerPrefs.SetInt("BonusXP15_Coin_Count", countObjects);

				PlayerPrefsX.SetVector3("BonusXP15_Coin_Position:" + countObjects, r.transform.position);
				PlayerPrefsX.SetQuaternion("BonusXP15_Coin_Rotation:" + countObjects, r.transform.rotation);
				countObjects=countObjects+1;
			}
			countObjects=0;
		}

		if(GameObject.FindGameObjectsWithTag("BonusXp30").Length > 0)	
		{
			foreach (GameObject r in GameObject.FindGameObjectsWithTag("BonusXp30"))
			{
				PlayerPrefs.SetInt("BonusXP30Coin_Count", countObjects);

				PlayerPrefsX.SetVector3("BonusXP30Coin_Position:" + countObjects, r.transform.position);
				PlayerPrefsX.SetQuaternion("BonusXP30Coin_Rotation:" + countObjects, r.transform.rotation);
				countObjects=countObjects+1;
			}
			countObjects=0;
		}

		if(GameObject.FindGameObjectsWithTag("CoinGift").Length > 0)	
		{
			foreach (GameObject r in GameObject.FindGameObjectsWithTag("CoinGift"))
			{
				PlayerPrefs.SetInt("CoinGift_Coin_Count", countObjects);

				PlayerPrefsX.SetVector3("CoinGift_Coin_Position:" + countObjects, r.transform.position);
				PlayerPrefsX.SetQuaternion("CoinGift_Coin_Rotation:" + countObjects, r.transform.rotation);
				countObjects=countObjects+1;
			}
			countObjects=0;
		}

		if(GameObject.FindGameObjectsWithTag("CoinShower").Length > 0)	
		{
			foreach (GameObject r in GameObject.FindGameObjectsWithTag("CoinShower"))
			{
				PlayerPrefs.SetInt("CoinShower_Coin_Count", countObjects);

				PlayerPrefsX.SetVector3("CoinShower_Coin_Position:" + countObjects, r.transform.position);
				PlayerPrefsX.SetQuaternion("CoinShower_Coin_Rotation:" + countObjects, r.transform.rotation);
				countObjects=countObjects+1;
			}
			countObjects=0;
		}

		if(GameObject.FindGameObjectsWithTag("CoinWalls").Length > 0)	
		{
			foreach (GameObject r in GameObject.FindGameObjectsWithTag("CoinWalls"))
			{
				PlayerPrefs.SetInt("CoinWalls_Coin_Count", countObjects);

				PlayerPrefsX.SetVector3("CoinWalls_Coin_Position:" + countObjects, r.transform.position);
				PlayerPrefsX.SetQuaternion("CoinWalls_Coin_Rotation:" + countObjects, r.transform.rotation);
				countObjects=countObjects+1;
			}
			countObjects=0;
		}

		if(GameObject.FindGameObjectsWithTag("GiantCoin").Length > 0)	
		{
			foreach (GameObject r in GameObject.FindGameObjectsWithTag("GiantCoin"))
			{
				PlayerPrefs.SetInt("GiantCoin_Coin_Count", countObjects);

				PlayerPrefsX.SetVector3("GiantCoin_Coin_Position:" + countObjects, r.transform.position);
				PlayerPrefsX.SetQuaternion("GiantCoin_Coin_Rotation:" + countObjects, r.transform.rotation);
				countObjects=countObjects+1;
			}
			countObjects=0;
		}

		if(GameObject.FindGameObjectsWithTag("gift").Length > 0)
		{
			foreach (GameObject r in GameObject.FindGameObjectsWithTag("gift"))
			{
				PlayerPrefs.SetInt("Count_gift", countObjects);
				// Gifts store their object name and position under indexed keys, but no rotation.
				PlayerPrefs.SetString("gift_name"+countObjects, r.name );
				PlayerPrefsX.SetVector3("gift_Position:" + countObjects, r.transform.position);
				countObjects=countObjects+1;
			}
			countObjects=0;
		}
	}
}
