/*
 * Scores each object that enters this trigger and spawns follow-up rewards. Tagged coins and bonus
 * coins are counted into shared GUIManager totals and destroyed, and prize objects on layers 8 to
 * 18 add to four-slot colour score arrays. Consecutive hits build a combo count: MessagePopup
 * shows a texture for its size, and the Timer started by the first hit hands the size reached 3 s
 * later to InstantiateFunctionality. That method uses random rolls to drop a gift or swap a gold
 * coin for a special coin. The silver-coin flag, the combo count and the last spawn objects live
 * in fields and carry over between calls.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// OnTriggerEnter and the coroutines use GUI_Manager_ref, sound_manager, prizes_effect, coin_popup
/// and both prefab arrays without null checks, so all of these must be assigned in the Inspector
/// before the first trigger.
/// </summary>
public class Coin_Donater : MonoBehaviour 
{
	/// <summary>
	/// Counter for the CoinGift replacement loop; it is set to 0 before and after the loop so each
	/// CoinGift counts from zero.
	/// </summary>
	int i = 0;
	/// <summary>
	/// Counter for the CoinShower loop. It starts at 0 and the loop runs while j &lt;= 6, which
	/// gives seven gold coins. It is reset to 0 afterwards for the next shower.
	/// </summary>
	int j = 0;
	/// <summary>
	/// Combo counter. It wraps to 0 once it is above 5, before the next hit is added, so
	/// MessagePopup sees values 1 to 6. Timer also zeroes it 3 s after the combo's first hit.
	/// </summary>
	public int count_coin_collided = 0;
	
	/// <summary>
	/// Latest combo count handed to MessagePopup. InstantiateFunctionality branches on it after the
	/// Timer wait, so it holds the size the combo had reached by then.
	/// </summary>
	int numberOfCoinsDropped = 0;
	/// <summary>
	/// Holds the 0..9 rolls in InstantiateFunctionality. Random.Range(int, int) excludes its upper
	/// bound, so each listed value is a 1-in-10 chance.
	/// </summary>
	int lessNumberOfChances = 0;
	/// <summary>
	/// 0..9 roll for the CoinShower extra reward; values 4 and 7 give a 2-in-10 chance.
	/// </summary>
	int lessNumberOfChancesForCoinShower = 0;
	
	int k=0;
	int s;
	
	
	/// <summary>
	/// Gold coin looked up by clone name at the start of each InstantiateFunctionality run. After
	/// it is destroyed, Unity's overloaded truth test on the reference turns false, so later checks
	/// in the same run skip it.
	/// </summary>
	GameObject GoldCoin_Main;
	GameObject specialCoinRunTimeGameObject;
	/// <summary>
	/// Gift prefabs. Every spawn picks Random.Range(0, 44), an index from 0 to 43, so this array
	/// needs at least 44 entries.
	/// </summary>
	public GameObject[] runtimeGiftsInstantiate;
	/// <summary>
	/// Special coin prefabs, picked with Random.Range(0, 7), an index from 0 to 6, so at least 7
	/// entries are needed.
	/// </summary>
	public GameObject[] runtimeSpecalCoins;
	
	public GameObject bigGoldCoin;
	public GameObject SilverBigCoin;
	public GameObject GoldCoin;
	public GameObject prizes_effect;
	public GameObject prizes_gameObject;
	public GameObject coin_popup;
	public GameObject model;
	/// <summary>
	/// parent_GameObject and child_GameObject hold the latest gift or big silver coin and its
	/// prizes_effect. The effect is parented so it moves with the spawn and is destroyed along with
	/// it.
	/// </summary>
	GameObject parent_GameObject;
    GameObject child_GameObject;
    public GUIManager GUI_Manager_ref;
    /// <summary>
    /// Reused by each conversion: read from the coin before Destroy, then used to place the special
    /// coin and its effect in the same spot.
    /// </summary>
    Vector3 specialCoinRunTimePosition;
    /// <summary>
    /// Random drop point for gifts: x in -9.797926..10.368, y 20, z in -16.83576..10.05223. The
    /// matching effect uses the same x and z at y 10.
    /// </summary>
    public Vector3 local_gift_position;
    public Animation animation_of_walls;

    /// <summary>
    /// Set by a BonusCoin hit. The next InstantiateFunctionality run for a combo of 1, 2 or 3 picks
    /// different odds when it is true and clears it. Sizes 4 to 6 neither read nor clear it.
    /// </summary>
    bool IsSilverCoinCollided = false;
    bool giantCoinFallForBonus = false;
    bool isPrincessCap = false;
    bool bagOfGold_Bonus = false;
    bool isDragonBonus = false;
    bool specialCoinBonus = false;
    
    
   /// <summary>
   /// Screen size captured once in Start. sw gates shake meter growth in OnTriggerEnter, so a later
   /// resolution change is not seen.
   /// </summary>
   public float sw; 
    public float sh;
 
 public Texture2D coin_texture;
 public Texture2D double_coin_texture;
 public Texture2D tripple_coin_texture;
 public Texture2D coin_attack_texture;
 

    public SoundManager sound_manager;
    public Coin_Destroyer objCoinDestroyer;

	/// <summary>
	/// Runs once before the first trigger call: clears the silver flag and caches the screen size.
	/// </summary>
	void Start () 
	{
		IsSilverCoinCollided = false;
       sw = Screen.width;        // SCREEN WIDTH
        sh = Screen.height;  
	}
		
	/// <summary>
	/// Works in three stages for every entering object: shake meter growth, at most one branch of
	/// the tag chain, then the prize layer checks. The layer checks are separate ifs after the tag
	/// chain, so an object matching both a tag and a prize layer is counted by both.
	/// </summary>
	void OnTriggerEnter (Collider collInfo) 
	{
        //To Animate the shake_power_meter

    if(GUI_Manager_ref.shake_power_meter_incrementer <= 121 && sw > 320  )
       {
          // The first test wins whenever the meter is at most 121 on a screen wider than 320. The
          // second only extends growth up to 220 on screens wider than 960. Example: meter 150
          // with sw 1024 fails the first test, passes the second and gains 0.5 to 1.5. With sw 800
          // it grows no further. Screens 320 wide or less never grow it.
          GUI_Manager_ref.shake_power_meter_incrementer += Random.Range(0.5f,1.5f);
       }     
          
       else if(GUI_Manager_ref.shake_power_meter_incrementer <= 220 && sw > 960  )
       {
          GUI_Manager_ref.shake_power_meter_incrementer += Random.Range(0.5f,1.5f);
       }
        
        
		// The wrap happens before this hit is added, so the hit after a sixth shows as 1 again.
		// That 1 starts a second Timer while the earlier one may still be waiting.
		if(count_coin_collided > 5)
			count_coin_collided=0;
		
		// Only the first matching tag runs. Each branch adds to coins_available and
		// coin_drop_at_exact_location and destroys the entering object. The comparisons are
		// case-sensitive, so scene tags must match these strings exactly.
		if(collInfo.gameObject.tag == "Coin")
		{
            // Plain coin: one level increment, one coin and one combo step, shown by MessagePopup.
            GUI_Manager_ref.level_bucket += GUI_Manager_ref.level_meter_incrementer;
            GUI_Manager_ref.coins_available ++;
			GUI_Manager_ref.coin_drop_at_exact_location ++;
			count_coin_collided+=1;
			MessagePopup(count_coin_collided);
			Destroy(collInfo.gameObject);
		}
        else if (collInfo.gameObject.tag == "BigGoldCoin")
		{
            GUI_Manager_ref.level_bucket += GUI_Manager_ref.level_meter_incrementer;
            // Worth 8 coins, but it still adds only one level increment and one combo step.
            GUI_Manager_ref.coins_available += 8;
			GUI_Manager_ref.coin_drop_at_exact_location += 8;
			count_coin_collided+=1;
			MessagePopup(count_coin_collided);
            Destroy(collInfo.gameObject);
		}
		else if (collInfo.gameObject.tag == "BonusCoin")
		{
            // Silver bonus coin: worth 2, plays sound 9 and sets IsSilverCoinCollided, which
            // changes the odds in the pending InstantiateFunctionality roll for this combo.
            specialCoinBonus = true;
            GUI_Manager_ref.level_bucket += GUI_Manager_ref.level_meter_incrementer;
            IsSilverCoinCollided = true;
            GUI_Manager_ref.coins_available += 2;
			GUI_Manager_ref.coin_drop_at_exact_location += 2;
			count_coin_collided+=1;
            StartCoroutine(sound_manager.Play_Respective_Sound(9));
			MessagePopup(count_coin_collided);
			Destroy(collInfo.gameObject);
		}
        
        else if (collInfo.gameObject.tag == "BonusXP15" || collInfo.gameObject.tag == "BonusXp30")
        {
            // XP bonus coins: worth 1 coin and drop a gift at once, without the one-gift check
            // used elsewhere. There is no base level increment and no MessagePopup call, so the
            // combo count rises without a popup or a new Timer.
            specialCoinBonus = true;
            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
            count_coin_collided += 1;
            local_gift_position = new Vector3(Random.Range(-9.797926f, 10.368f), 20, Random.Range(-16.83576f, 10.05223f));
            // The gift falls from y 20. Its prizes_effect is spawned at y 10 and parented to it so
            // the effect follows the gift.
            parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0, 44)], local_gift_position, Quaternion.identity);
            StartCoroutine(sound_manager.Play_Respective_Sound(9));
            child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
            child_GameObject.transform.parent = parent_GameObject.transform;

            if (collInfo.gameObject.tag == "BonusXP15")
            {
                // Example: with level_meter_incrementer 2, BonusXP15 adds 30 to level_bucket and
                // 16 in all to coin_drop_at_exact_location (1 above plus 15 here). BonusXp30 adds
                // 60 and 31.
                GUI_Manager_ref.level_bucket += GUI_Manager_ref.level_meter_incrementer * 15;
                GUI_Manager_ref.coin_drop_at_exact_location += 15;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
            }
            else if (collInfo.gameObject.tag == "BonusXp30")
            {
                GUI_Manager_ref.level_bucket += GUI_Manager_ref.level_meter_incrementer * 30;
                GUI_Manager_ref.coin_drop_at_exact_location += 30;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
            }

            Destroy(collInfo.gameObject);
        }
		else if (collInfo.gameObject.tag == "CoinGift")
		{
            // Coin gift: worth 1 and not a combo step. It turns up to two existing plain coins
            // into random special coins, then drops a big silver coin.
            specialCoinBonus = true;
            GUI_Manager_ref.level_bucket += GUI_Manager_ref.level_meter_incrementer;
            GUI_Manager_ref.coins_available += 1;
			GUI_Manager_ref.coin_drop_at_exact_location += 1;

			i = 0;
			
            // The check at the top of the loop stops it after two replacements. With fewer
            // Coin-tagged objects, fewer are replaced, and none when no Coin exists.
            foreach(GameObject objCoins in GameObject.FindGameObjectsWithTag("Coin"))
			{
				if(i == 2)
				{
					break;
				}
                // The position is read before Destroy so the special coin appears where the plain
                // coin was.
                specialCoinRunTimePosition = objCoins.transform.position;
                Destroy(objCoins);
                // Each replacement plays sound 15 for the special coin and sound 9 for its effect.
                Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                StartCoroutine(sound_manager.Play_Respective_Sound(15));
                Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                i++;
			}
			i=0;
      
            local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
            // The big silver coin uses the random x and z but y 10, not the 20 used for gifts, and
            // the effect is parented to it.
            parent_GameObject = (GameObject)Instantiate(SilverBigCoin, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
            StartCoroutine(sound_manager.Play_Respective_Sound(9));
            child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
            child_GameObject.transform.parent = parent_GameObject.transform;
			Destroy(collInfo.gameObject);
		}
		else if (collInfo.gameObject.tag == "CoinShower")
		{
            // Coin shower: worth 1 and one combo step without a popup, then a burst of gold coins
            // and a chance of extra rewards.
            specialCoinBonus = true;
            GUI_Manager_ref.level_bucket += GUI_Manager_ref.level_meter_incrementer;
            GUI_Manager_ref.coins_available += 1;
			GUI_Manager_ref.coin_drop_at_exact_location += 1;
			count_coin_collided+=1;

			while(j <= 6)
			{
				// Each coin spawns at y 20 with x and z drawn from these two ranges and plays one
				// of sounds 0 to 3.
				Instantiate(GoldCoin, new Vector3(Random.Range(11.57829f,-11.17152f), 20, Random.Range(28.38765f,14.11805f)), Quaternion.identity);
                StartCoroutine(sound_manager.Play_Respective_Sound(Random.Range(0, 4)));
				j++;
			}
			j=0;
			
			// A roll of 4 or 7 (2 in 10) gives a gift, but only when no gift-tagged object exists.
			// Within that same chance it also drops a special coin every time.
			lessNumberOfChancesForCoinShower = Random.Range(0,10);
			
			if(lessNumberOfChancesForCoinShower == 4 || lessNumberOfChancesForCoinShower == 7 )
			{
                // One gift at a time: a new one drops only when the scene holds no object tagged
                // gift.
                if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
			   {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
              child_GameObject.transform.parent = parent_GameObject.transform;
        }
				
              // The special coin falls with the shower, in the gold coins' spawn area.
              specialCoinRunTimePosition = new Vector3(Random.Range(11.57829f,-11.17152f), 20, Random.Range(28.38765f,14.11805f));
              Instantiate(runtimeSpecalCoins[Random.Range(0,7)], specialCoinRunTimePosition, Quaternion.identity);
              StartCoroutine(sound_manager.Play_Respective_Sound(15));
              Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
            }
			
			// The shower coin is destroyed after the new coins and rewards are spawned.
			Destroy(collInfo.gameObject);
		}
		else if (collInfo.gameObject.tag == "CoinWalls")
		{
            // Walls bonus: worth 1 and one combo step. It starts the wall animation and a delayed
            // sound sequence.
            specialCoinBonus = true;
            GUI_Manager_ref.level_bucket += GUI_Manager_ref.level_meter_incrementer;
            GUI_Manager_ref.coins_available += 1;
			GUI_Manager_ref.coin_drop_at_exact_location += 1;
			animation_of_walls.Play();
			count_coin_collided+=1;
            // Play_Walls_Sound runs as its own coroutine, so the wall sound still plays 2 s and 20
            // s after the hit even if more triggers arrive.
            StartCoroutine(Play_Walls_Sound());
			Destroy(collInfo.gameObject);
		}
		else if (collInfo.gameObject.tag == "GiantCoin")
		{
            // Giant coin: worth 1 and one combo step. It drops a gift at once, without the
            // gift-count check, and plays sound 16.
            specialCoinBonus = true;
            giantCoinFallForBonus = true;
            GUI_Manager_ref.level_bucket += GUI_Manager_ref.level_meter_incrementer;
            GUI_Manager_ref.coins_available += 1;
			GUI_Manager_ref.coin_drop_at_exact_location += 1;
			count_coin_collided+=1;
            local_gift_position = new Vector3(Random.Range(-9.797926f, 10.368f), 20, Random.Range(-16.83576f, 10.05223f));
            parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0, 44)], local_gift_position, Quaternion.identity);
            child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
            child_GameObject.transform.parent = parent_GameObject.transform;
			StartCoroutine(sound_manager.Play_Respective_Sound(16));

            // The delayed big coin drop and the gravity change only run while GameStart is false.
            if (GUI_Manager_ref.GameStart == false)
                StartCoroutine(Instantiate_Big_Coin());
            Destroy(collInfo.gameObject);
		}
		
		// Prize layers 8 to 18 each score one prize family in four colour slots: index 0 red, 1
		// green, 2 pink, 3 blue. Names are matched with and without the "(Clone)" suffix Unity
		// adds to instantiated copies.
		if(collInfo.gameObject.layer == 8)
		{
            if (GUI_Manager_ref.GameStart == false)
            {
                // While GameStart is false, prizes_gameObject is activated, sound 9 plays, and
                // Prizes_Particle bursts effects 1.7 s later.
                prizes_gameObject.active = true;
               StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }
			
            if (collInfo.gameObject.name == "RedMiniCastle" || collInfo.gameObject.name == "RedMiniCastle(Clone)")
                GUI_Manager_ref.objMiniCastle_Scores[0] += 1;
            else if (collInfo.gameObject.name == "GreenMiniCastle" || collInfo.gameObject.name == "GreenMiniCastle(Clone)")
                GUI_Manager_ref.objMiniCastle_Scores[1] += 1;
            else if (collInfo.gameObject.name == "PinkMiniCastle" || collInfo.gameObject.name == "PinkMiniCastle(Clone)")
                GUI_Manager_ref.objMiniCastle_Scores[2] += 1;
            else if (collInfo.gameObject.name == "BlueMiniCastle" || collInfo.gameObject.name == "BlueMiniCastle(Clone)")
                GUI_Manager_ref.objMiniCastle_Scores[3] += 1; // blue - 4
			
            // A prize on these layers adds one coin whether or not its name matched a colour, so
            // an unknown name still counts as a coin.
            GUI_Manager_ref.coins_available += 1;
			GUI_Manager_ref.coin_drop_at_exact_location += 1;
			
            // As on every prize layer, a gift drops only when no gift-tagged object exists.
            if (GameObject.FindGameObjectsWithTag("gift").Length == 0)
            {
                local_gift_position = new Vector3(Random.Range(-9.797926f, 10.368f), 20, Random.Range(-16.83576f, 10.05223f));
                parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0, 44)], local_gift_position, Quaternion.identity);
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
		}

        // Layer 9 scores into objPrincesCap_Scores with the same gating, coin and gift rules as
        // layer 8, and also sets isPrincessCap.
        if (collInfo.gameObject.layer == 9)
        {
            isPrincessCap = true;
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }
            
            if (collInfo.gameObject.name == "RedPrincesCap" || collInfo.gameObject.name == "RedPrincesCap(Clone)")
                GUI_Manager_ref.objPrincesCap_Scores[0]+=1;
            else if (collInfo.gameObject.name == "GreenPrincesCap" || collInfo.gameObject.name == "GreenPrincesCap(Clone)")
                GUI_Manager_ref.objPrincesCap_Scores[1]+=1;
            else if (collInfo.gameObject.name == "PinkPrincesCap" || collInfo.gameObject.name == "PinkPrincesCap(Clone)")
                GUI_Manager_ref.objPrincesCap_Scores[2]+=1;
            else if (collInfo.gameObject.name == "BluePrincesCap" || collInfo.gameObject.name == "BluePrincesCap(Clone)")
                GUI_Manager_ref.objPrincesCap_Scores[3]+=1;

            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;

            if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }

        // Layer 10 scores into objHorse_Scores with the same rules as layer 8.
        if (collInfo.gameObject.layer == 10)
        {
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }

            if (collInfo.gameObject.name == "RedHorse" || collInfo.gameObject.name == "RedHorse(Clone)")
                GUI_Manager_ref.objHorse_Scores[0]+=1;
			else if (collInfo.gameObject.name == "GreenHorse" || collInfo.gameObject.name == "GreenHorse(Clone)")
                GUI_Manager_ref.objHorse_Scores[1]+=1;
			else if (collInfo.gameObject.name == "PinkHorse" || collInfo.gameObject.name == "PinkHorse(Clone)")
                GUI_Manager_ref.objHorse_Scores[2]+=1;
			else if (collInfo.gameObject.name == "BlueHorse" || collInfo.gameObject.name == "BlueHorse(Clone)")
                GUI_Manager_ref.objHorse_Scores[3]+=1;

            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
			if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }

        // Layer 11 scores into objRegalChair_Scores with the same rules as layer 8.
        if (collInfo.gameObject.layer == 11)
        {
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }
            
            if (collInfo.gameObject.name == "RedRegalChair" || collInfo.gameObject.name == "RedRegalChair(Clone)")
                GUI_Manager_ref.objRegalChair_Scores[0]+=1;
            else if (collInfo.gameObject.name == "GreenRegalChair" || collInfo.gameObject.name == "GreenRegalChair(Clone)")
                GUI_Manager_ref.objRegalChair_Scores[1]+=1;
            else if (collInfo.gameObject.name == "PinkRegalChair" || collInfo.gameObject.name == "PinkRegalChair(Clone)")
                GUI_Manager_ref.objRegalChair_Scores[2]+=1;
            else if (collInfo.gameObject.name == "BlueRegalChair" || collInfo.gameObject.name == "BlueRegalChair(Clone)")
                GUI_Manager_ref.objRegalChair_Scores[3]+=1;
            
            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
            if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }

        // Layer 12 scores into objBagOfGold_Scores with the same rules as layer 8, and also sets
        // bagOfGold_Bonus.
        if (collInfo.gameObject.layer == 12)
        {
            bagOfGold_Bonus = true;
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }

            if (collInfo.gameObject.name == "RedBagOfGold" || collInfo.gameObject.name == "RedBagOfGold(Clone)")
                GUI_Manager_ref.objBagOfGold_Scores[0]+=1;
            else if (collInfo.gameObject.name == "GreenBagOfGold" || collInfo.gameObject.name == "GreenBagOfGold(Clone)")
                GUI_Manager_ref.objBagOfGold_Scores[1]+=1;
			else if (collInfo.gameObject.name == "PinkBagOfGold" || collInfo.gameObject.name == "PinkBagOfGold(Clone)")
                GUI_Manager_ref.objBagOfGold_Scores[2]+=1;
			else if (collInfo.gameObject.name == "BlueBagOfGold" || collInfo.gameObject.name == "BlueBagOfGold(Clone)")
                GUI_Manager_ref.objBagOfGold_Scores[3]+=1;

            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
			if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }

        // Layer 13 scores into objChalice_Scores with the same rules as layer 8.
        if (collInfo.gameObject.layer == 13)
        {
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }
            
            if (collInfo.gameObject.name == "RedChalice" || collInfo.gameObject.name == "RedChalice(Clone)")
                GUI_Manager_ref.objChalice_Scores[0]+=1;
            else if (collInfo.gameObject.name == "GreenChalice" || collInfo.gameObject.name == "GreenChalice(Clone)")
                GUI_Manager_ref.objChalice_Scores[1]+=1;
            else if (collInfo.gameObject.name == "PinkChalice" || collInfo.gameObject.name == "PinkChalice(Clone)")
                GUI_Manager_ref.objChalice_Scores[2]+=1;
            else if (collInfo.gameObject.name == "BlueChalice" || collInfo.gameObject.name == "BlueChalice(Clone)")
                GUI_Manager_ref.objChalice_Scores[3]+=1;

            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
            if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }

        // Layer 14 scores into objDragon_Scores with the same rules as layer 8, and also sets
        // isDragonBonus.
        if (collInfo.gameObject.layer == 14)
        {
            isDragonBonus = true;
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }

            if (collInfo.gameObject.name == "RedDragon" || collInfo.gameObject.name == "RedDragon(Clone)")
                GUI_Manager_ref.objDragon_Scores[0]+=1;
			else if (collInfo.gameObject.name == "GreenDragon" || collInfo.gameObject.name == "GreenDragon(Clone)")
                GUI_Manager_ref.objDragon_Scores[1]+=1;
			else if (collInfo.gameObject.name == "PinkDragon" || collInfo.gameObject.name == "PinkDragon(Clone)")
                GUI_Manager_ref.objDragon_Scores[2]+=1;
			else if (collInfo.gameObject.name == "BlueDragon" || collInfo.gameObject.name == "BlueDragon(Clone)")
                GUI_Manager_ref.objDragon_Scores[3]+=1;
            
            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
			if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }

        // Layer 15 scores into objHuntingHorn_Scores with the same rules as layer 8.
        if (collInfo.gameObject.layer == 15)
        {
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }
            
            if (collInfo.gameObject.name == "RedHuntingHorn" || collInfo.gameObject.name == "RedHuntingHorn(Clone)")
                GUI_Manager_ref.objHuntingHorn_Scores[0]+=1;
            else if (collInfo.gameObject.name == "GreenHuntingHorn" || collInfo.gameObject.name == "GreenHuntingHorn(Clone)")
                GUI_Manager_ref.objHuntingHorn_Scores[1]+=1;
            else if (collInfo.gameObject.name == "PinkHuntingHorn" || collInfo.gameObject.name == "PinkHuntingHorn(Clone)")
                GUI_Manager_ref.objHuntingHorn_Scores[2]+=1;
            else if (collInfo.gameObject.name == "BlueHuntingHorn" || collInfo.gameObject.name == "BlueHuntingHorn(Clone)")
                GUI_Manager_ref.objHuntingHorn_Scores[3]+=1;

            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
            if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }
            
        // Layer 16 scores into objSword_Scores with the same rules as layer 8.
        if (collInfo.gameObject.layer == 16)
        {
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }

            if (collInfo.gameObject.name == "RedSword" || collInfo.gameObject.name == "RedSword(Clone)")
                GUI_Manager_ref.objSword_Scores[0]+=1;
            else if (collInfo.gameObject.name == "GreenSword" || collInfo.gameObject.name == "GreenSword(Clone)")
                GUI_Manager_ref.objSword_Scores[1]+=1;
            else if (collInfo.gameObject.name == "PinkSword" || collInfo.gameObject.name == "PinkSword(Clone)")
                GUI_Manager_ref.objSword_Scores[2]+=1;
            else if (collInfo.gameObject.name == "BlueSword" || collInfo.gameObject.name == "BlueSword(Clone)")
                GUI_Manager_ref.objSword_Scores[3]+=1;

            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
            if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }

        // Layer 17 scores into objHelmet_Scores with the same rules as layer 8.
        if (collInfo.gameObject.layer == 17)
        {
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }

            if (collInfo.gameObject.name == "RedHelmet" || collInfo.gameObject.name == "RedHelmet(Clone)")
                GUI_Manager_ref.objHelmet_Scores[0]+=1;
            else if (collInfo.gameObject.name == "GreenHelmet" || collInfo.gameObject.name == "GreenHelmet(Clone)")
                GUI_Manager_ref.objHelmet_Scores[1]+=1;
            else if (collInfo.gameObject.name == "PinkHelmet" || collInfo.gameObject.name == "PinkHelmet(Clone)")
                GUI_Manager_ref.objHelmet_Scores[2]+=1;
            else if (collInfo.gameObject.name == "BlueHelmet" || collInfo.gameObject.name == "BlueHelmet(Clone)")
                GUI_Manager_ref.objHelmet_Scores[3]+=1;

            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
            if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }

        // Layer 18 scores into objRing_Scores with the same rules as layer 8.
        if (collInfo.gameObject.layer == 18)
        {
            if (GUI_Manager_ref.GameStart == false)
            {
                prizes_gameObject.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(9));
                StartCoroutine(Prizes_Particle());
            }

            if (collInfo.gameObject.name == "RedRing" || collInfo.gameObject.name == "RedRing(Clone)")
                GUI_Manager_ref.objRing_Scores[0]+=1;
            else if (collInfo.gameObject.name == "GreenRing" || collInfo.gameObject.name == "GreenRing(Clone)")
                GUI_Manager_ref.objRing_Scores[1]+=1;
            else if (collInfo.gameObject.name == "PinkRing" || collInfo.gameObject.name == "PinkRing(Clone)")
                GUI_Manager_ref.objRing_Scores[2]+=1;
            else if (collInfo.gameObject.name == "BlueRing" || collInfo.gameObject.name == "BlueRing(Clone)")
                GUI_Manager_ref.objRing_Scores[3]+=1;

            GUI_Manager_ref.coins_available += 1;
            GUI_Manager_ref.coin_drop_at_exact_location += 1;
            if(GameObject.FindGameObjectsWithTag("gift").Length==0 )
            {
				local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
				parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
				StartCoroutine(sound_manager.Play_Respective_Sound(9));
                child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                child_GameObject.transform.parent = parent_GameObject.transform;
            }
        }
	}
	
	/// <summary>
	/// Picks the popup texture by combo size: 1 single, 2 double, 3 triple, 4 or more attack. The
	/// texture is set even while GameStart is true, but the popup and its sound (4 to 7) only
	/// appear while it is false. A count below 1 does nothing.
	/// </summary>
	public void MessagePopup(int count_coin)
	{
		if(count_coin == 1)
		{
            coin_popup.guiTexture.texture = coin_texture;
			if(GUI_Manager_ref.GameStart == false)
            {
                coin_popup.active = true;
				StartCoroutine(sound_manager.Play_Respective_Sound(4));
			}
			// Only a count of 1 starts Timer, so one 3 s window covers all the hits that follow
			// it. Example: hits at 0 s, 1 s and 2 s give 1, 2 and 3; Timer fires at 3 s and reads
			// 3.
			numberOfCoinsDropped = count_coin;
			StartCoroutine(Timer());
		}
		else if(count_coin == 2)
		{	
           coin_popup.guiTexture.texture = double_coin_texture;
			if(GUI_Manager_ref.GameStart == false)
			{
                coin_popup.active = true;
				StartCoroutine(sound_manager.Play_Respective_Sound(5));
			}
			numberOfCoinsDropped = count_coin;
		}
		else if(count_coin == 3)
		{
			coin_popup.guiTexture.texture = tripple_coin_texture;
			if(GUI_Manager_ref.GameStart == false)
			{
                coin_popup.active = true;
				StartCoroutine(sound_manager.Play_Respective_Sound(6));
			}
			numberOfCoinsDropped = count_coin;	
		}
		else if (count_coin >= 4)
		{
			coin_popup.guiTexture.texture = coin_attack_texture;
			if(GUI_Manager_ref.GameStart == false)
			{
                coin_popup.active = true;
                StartCoroutine(sound_manager.Play_Respective_Sound(7));
			}
			numberOfCoinsDropped = count_coin;
		}
	}
	
	/// <summary>
	/// After 3 s, closes the combo window. The bonus roll runs for the combo size the window closed
	/// on. The count is always reset to 0 so the next coin starts a new combo.
	/// </summary>
	public IEnumerator Timer()
	{
		yield return new WaitForSeconds(3f);
		if(numberOfCoinsDropped >= 1)
		{
			// Started as a separate coroutine, so its 0.5 s waits do not delay the reset below.
			StartCoroutine(InstantiateFunctionality());	
		}
		
		count_coin_collided = 0;
	}
	
	/// <summary>
	/// Rolls the reward for the combo's final size. A gift drops onto the field, or a conversion
	/// destroys the gold coin found at the start and puts a random special coin and effect in its
	/// place. Before the first wait, a conversion skips the replacement if a special coin of a
	/// listed kind exists, but it still destroys the gold coin. Sizes outside 1 to 6 do nothing.
	/// </summary>
	public IEnumerator InstantiateFunctionality()
	{
		// Only one gold coin is fetched per run. If none is found, every conversion in this run is
		// skipped.
		GoldCoin_Main = GameObject.Find("Gold_Coin_FinalNew(Clone)");
		
		if(numberOfCoinsDropped == 1)
		{
			if(IsSilverCoinCollided)
			{
				// Single coin with the silver flag: two separate 2-in-10 rolls 0.5 s apart (4 or
				// 8, then 6 or 1). Both target the same gold coin, so the second can only convert
				// it if the first did not. A single coin without the flag gets nothing.
				lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 4 || lessNumberOfChances == 8)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        if (!GameObject.Find("BonusCoin(Clone)") && !GameObject.Find("BonusXp15(Clone)") && !GameObject.Find("BonusXp30(Clone)") && !GameObject.Find("GiantCoin(Clone)"))
                        {
                            Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                            StartCoroutine(sound_manager.Play_Respective_Sound(15));
                            Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
                        }
					}
				
				
				// The wait lets the first Destroy take effect, so the later truth test on
				// GoldCoin_Main sees a destroyed coin as false.
				yield return new WaitForSeconds(0.5f);
                lessNumberOfChances = Random.Range(0, 10);
				if(lessNumberOfChances == 6 || lessNumberOfChances == 1)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        if (!GameObject.Find("BonusCoin(Clone)") && !GameObject.Find("BonusXp15(Clone)") && !GameObject.Find("BonusXp30(Clone)") && !GameObject.Find("GiantCoin(Clone)"))
                        {
                            Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                            StartCoroutine(sound_manager.Play_Respective_Sound(15));
                            Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
                        }
					}
				
				IsSilverCoinCollided = false;
			}
		}
		else if(numberOfCoinsDropped == 2)
		{
			if(IsSilverCoinCollided)
			{
				// Two coins with the silver flag: a roll of 7, 5 or 4 (3 in 10) gives both a gift,
				// if none exists, and a conversion.
				lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 7 || lessNumberOfChances == 5 || lessNumberOfChances == 4)
				{
                    if (GameObject.FindGameObjectsWithTag("gift").Length == 0)
                    {
						local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
						parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
						StartCoroutine(sound_manager.Play_Respective_Sound(9));
                        child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                        child_GameObject.transform.parent = parent_GameObject.transform;
                    }
					
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
						specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        if (!GameObject.Find("BonusCoin(Clone)") && !GameObject.Find("BonusXp15(Clone)") && !GameObject.Find("BonusXp30(Clone)") && !GameObject.Find("GiantCoin(Clone)"))
                        {
                            Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                            StartCoroutine(sound_manager.Play_Respective_Sound(15));
                            Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
                        }
					}
					
				}
				
				IsSilverCoinCollided = false;
			}
			else
			{
				// Two coins without the flag: a roll of 5 or 8 (2 in 10) gives a gift only, if
				// none exists.
				lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 5 || lessNumberOfChances == 8)
                    if (GameObject.FindGameObjectsWithTag("gift").Length == 0)
                    {
						local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
						parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
						StartCoroutine(sound_manager.Play_Respective_Sound(9));
                        child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                        child_GameObject.transform.parent = parent_GameObject.transform;
                    }
			}
		}
		else if(numberOfCoinsDropped == 3)
		{
			if(IsSilverCoinCollided)
			{
				// The flag is cleared before the roll, and one roll drives both outcomes. Example:
				// 7 gives a gift and a conversion, 3 only a gift, 1, 5 or 4 only a conversion, and
				// any other value nothing.
				IsSilverCoinCollided = false;
				
				lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 3 || lessNumberOfChances == 7)
                    if (GameObject.FindGameObjectsWithTag("gift").Length == 0)
                    {
						local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
						parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
						StartCoroutine(sound_manager.Play_Respective_Sound(9));
                        child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                        child_GameObject.transform.parent = parent_GameObject.transform;
                    }
				
				if(lessNumberOfChances == 1 || lessNumberOfChances == 5 || lessNumberOfChances == 7 || lessNumberOfChances == 4)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        if (!GameObject.Find("BonusCoin(Clone)") && !GameObject.Find("BonusXp15(Clone)") && !GameObject.Find("BonusXp30(Clone)") && !GameObject.Find("GiantCoin(Clone)"))
                        {
                            Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                            StartCoroutine(sound_manager.Play_Respective_Sound(15));
                            Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
                        }
					}
			}
			else
			{
				// Without the flag, 4 drops a gift without checking for an existing one and also
				// converts. 1, 5 or 7 only convert.
				lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 4)
				{
					local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
					parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
					StartCoroutine(sound_manager.Play_Respective_Sound(9));
                    child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                    child_GameObject.transform.parent = parent_GameObject.transform;
				}
				
				if(lessNumberOfChances == 1 || lessNumberOfChances == 5 || lessNumberOfChances == 7 || lessNumberOfChances == 4)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        if (!GameObject.Find("BonusCoin(Clone)") && !GameObject.Find("BonusXp15(Clone)") && !GameObject.Find("BonusXp30(Clone)") && !GameObject.Find("GiantCoin(Clone)"))
                        {
                            Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                            StartCoroutine(sound_manager.Play_Respective_Sound(15));
                            Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
                        }
					}
			}
		}
		else if(numberOfCoinsDropped == 4)
		{
			// Four coins: one roll serves all three checks, including the one after the wait. 8
			// drops a gift, if none exists, and later converts. 2, 4 or 9 convert now. 7 converts
			// now, and after the wait the coin is gone. 5 or 1 convert after the wait.
			lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 8)
                    if (GameObject.FindGameObjectsWithTag("gift").Length == 0)
                    {
						local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
						parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
						StartCoroutine(sound_manager.Play_Respective_Sound(9));
                        child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                        child_GameObject.transform.parent = parent_GameObject.transform;
                    }
				
				if(lessNumberOfChances == 2 || lessNumberOfChances == 4 || lessNumberOfChances == 7 || lessNumberOfChances == 9)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        // From four coins up, this check also blocks the replacement when a
                        // CoinGift, CoinShower or CoinWalls clone exists.
                        if (!GameObject.Find("BonusCoin(Clone)") && !GameObject.Find("BonusXp15(Clone)") && !GameObject.Find("BonusXp30(Clone)") && !GameObject.Find("CoinGift(Clone)") && !GameObject.Find("CoinShower(Clone)") && !GameObject.Find("CoinWalls(Clone)") && !GameObject.Find("GiantCoin(Clone)"))
                        {
                            Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                            StartCoroutine(sound_manager.Play_Respective_Sound(15));
                            Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
                        }
					}
				
				
				
				yield return new WaitForSeconds(0.5f);
				
				// This later conversion has no special-coin check, so it can add a special coin
				// next to an existing one.
				if(lessNumberOfChances == 5 || lessNumberOfChances == 7 || lessNumberOfChances == 8 || lessNumberOfChances == 1)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                        StartCoroutine(sound_manager.Play_Respective_Sound(15));
                        Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
					}
				
		}
		else if(numberOfCoinsDropped == 5)
		{
			// Five coins: the same first roll as four, but a fresh roll after the wait, so 5, 7, 8
			// or 1 gives a second 4-in-10 chance independent of the first.
			lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 8)
                    if (GameObject.FindGameObjectsWithTag("gift").Length == 0)
                    {
						local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
						parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
						StartCoroutine(sound_manager.Play_Respective_Sound(9));
                        child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                        child_GameObject.transform.parent = parent_GameObject.transform;
                    }
				
				if(lessNumberOfChances == 2 || lessNumberOfChances == 4 || lessNumberOfChances == 7 || lessNumberOfChances == 9)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        if (!GameObject.Find("BonusCoin(Clone)") && !GameObject.Find("BonusXp15(Clone)") && !GameObject.Find("BonusXp30(Clone)") && !GameObject.Find("CoinGift(Clone)") && !GameObject.Find("CoinShower(Clone)") && !GameObject.Find("CoinWalls(Clone)") && !GameObject.Find("GiantCoin(Clone)"))
                        {
                            Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                            StartCoroutine(sound_manager.Play_Respective_Sound(15));
                            Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
                        }
					}
				
				
				yield return new WaitForSeconds(0.5f);
				
				lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 5 || lessNumberOfChances == 7 || lessNumberOfChances == 8 || lessNumberOfChances == 1)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                        StartCoroutine(sound_manager.Play_Respective_Sound(15));
                        Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
					}
				
		}
		else if(numberOfCoinsDropped == 6)
		{
			// Six coins: like five, but the set after the wait has 2 in place of 1.
			lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 8)
                    if (GameObject.FindGameObjectsWithTag("gift").Length == 0)
                    {
						local_gift_position = new Vector3(Random.Range(-9.797926f,10.368f), 20, Random.Range(-16.83576f,10.05223f));
						parent_GameObject = (GameObject)Instantiate(runtimeGiftsInstantiate[Random.Range(0,44)], local_gift_position, Quaternion.identity);
						StartCoroutine(sound_manager.Play_Respective_Sound(9));
                        child_GameObject = (GameObject)Instantiate(prizes_effect, new Vector3(local_gift_position.x, 10, local_gift_position.z), Quaternion.identity);
                        child_GameObject.transform.parent = parent_GameObject.transform;
                    }
				
				if(lessNumberOfChances == 2 || lessNumberOfChances == 4 || lessNumberOfChances == 7 || lessNumberOfChances == 9)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        if (!GameObject.Find("BonusCoin(Clone)") && !GameObject.Find("BonusXp15(Clone)") && !GameObject.Find("BonusXp30(Clone)") && !GameObject.Find("CoinGift(Clone)") && !GameObject.Find("CoinShower(Clone)") && !GameObject.Find("CoinWalls(Clone)") && !GameObject.Find("GiantCoin(Clone)"))
                        {
                            Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                            StartCoroutine(sound_manager.Play_Respective_Sound(15));
                            Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
                        }
					}
				
				
				yield return new WaitForSeconds(0.5f);
				
				lessNumberOfChances = Random.Range(0,10);
				if(lessNumberOfChances == 5 || lessNumberOfChances == 7 || lessNumberOfChances == 8 || lessNumberOfChances == 2)
					if(GoldCoin_Main)
					{
						specialCoinRunTimeGameObject = GoldCoin_Main;
				        specialCoinRunTimePosition = specialCoinRunTimeGameObject.transform.position;
                        Destroy(specialCoinRunTimeGameObject);
                        Instantiate(runtimeSpecalCoins[Random.Range(0, 7)], specialCoinRunTimePosition, Quaternion.identity);
                        StartCoroutine(sound_manager.Play_Respective_Sound(15));
                        Instantiate(prizes_effect, specialCoinRunTimePosition, Quaternion.identity);
					}
				
		}
	}

    /// <summary>
    /// After 2.3 s a bigGoldCoin spawns at y 20, tilted -75 degrees on x, at x -9..10.368 and z
    /// 5..10.05223. Physics.gravity is global, so the y values written here (-500 for 0.2 s, then
    /// -90) apply to every rigidbody, and -90 stays in place afterwards.
    /// </summary>
    public IEnumerator Instantiate_Big_Coin()
	{
		yield return new WaitForSeconds(2.3f);
		Instantiate(bigGoldCoin,new Vector3(Random.Range(-9f,10.368f), 20, Random.Range(5f,10.05223f)), Quaternion.Euler(-75,0,0));
		Vector3 gravity = Physics.gravity;
		gravity.y = -500;
		Physics.gravity = gravity;
		yield return new WaitForSeconds(0.2f);
		gravity = Physics.gravity;
		gravity.y = -90;
		Physics.gravity = gravity;

		// Shakes model for 1 s with iTween, amplitude 0.8 on x and 1 on z, then vibrates the
		// device.
		Hashtable ht1 = new Hashtable();
		ht1.Add("z", 1f);
		ht1.Add("x", .8f);
		ht1.Add("time", 1f);
		iTween.ShakePosition(model,ht1);

		iPhoneUtils.Vibrate();

		// Every plain coin gets a new velocity: x is an integer from Random.Range(-5, 5), so -5 to
		// 4, y is 0, and z is negative.
		foreach(GameObject objCoin in GameObject.FindGameObjectsWithTag("Coin"))
      	objCoin.rigidbody.velocity = new Vector3(Random.Range(-5,5), 0, Random.Range(-5,-8));
	}
	
	/// <summary>
	/// After 1.7 s, four prizes_effect copies appear at a fixed point: three at (14, 19, 0) and one
	/// at (14, 20, 0).
	/// </summary>
	public IEnumerator Prizes_Particle()
	{
		yield return new WaitForSeconds(1.7f);
		
		Instantiate(prizes_effect, new Vector3(14, 19, 0), Quaternion.identity);
		Instantiate(prizes_effect, new Vector3(14, 19, 0), Quaternion.identity);
		Instantiate(prizes_effect, new Vector3(14, 19, 0), Quaternion.identity);
		Instantiate(prizes_effect, new Vector3(14, 20, 0), Quaternion.identity);
	}	
	
	/// <summary>
	/// Sound 12 plays 2 s after the wall hit and again 18 s later, 20 s after the hit.
	/// </summary>
	public IEnumerator Play_Walls_Sound()
	{
		yield return new WaitForSeconds(2);
		StartCoroutine(sound_manager.Play_Respective_Sound(12));
		yield return new WaitForSeconds(18);
		StartCoroutine(sound_manager.Play_Respective_Sound(12));
	}
	
}
