/*
 * Turns a tap on a drop zone into a dropped coin, limited by a coin balance on the GUIManager
 * reference and a star count in static GUIManager.star_display. Update reads the first touch and
 * raycasts it into the scene. On a hit tagged Instantiate_Position it hides the tap hints and
 * records the tapped zone in PlayerPrefs. It then spends one star and one coin through the first
 * free of four slots. A used slot runs its own five-second timer in the same Update, and when that
 * ends the slot frees and one star returns, so at most four drops happen before a wait.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	private Touch touchRef;
	private RaycastHit hit;
	public GameObject[] coin;
	public float touch_1_timer;
	public float touch_2_timer;
	public float touch_3_timer;
	public float touch_4_timer;

	public GameObject tapHere_ref;

	public GameObject tapHere_Obj_1;
	public GameObject tapHere_Obj_2;
	public GameObject tapHere_Obj_3;
	public GameObject tapHere_Obj_4;
	public GameObject tapHere_Obj_5;
	public GUIManager GUI_Manager_ref;
	public static int star_display;
	public int position;
	public bool touch_1_enabled;
	public bool touch_2_enabled;
	public bool touch_3_enabled;
	public bool touch_4_enabled;
	public bool notTouch;

	public SoundManager sound_manager;

	void Start()
	{
		notTouch = true;
		position = 0;
		touch_1_enabled = true;
		touch_2_enabled = true;
		touch_3_enabled = true;
		touch_4_enabled = true;
	}

	void Update () 
	{
		if (Input.touchCount > 0 && notTouch == true) 
		{
			// Only the first touch is examined; any extra fingers are ignored.
			touchRef = Input.GetTouch(0);
			// Only the frame in which a touch begins counts, so a held finger triggers once rather
			// than every frame.
			if (touchRef.phase == TouchPhase.Began && Physics.Raycast(Camera.main.ScreenPointToRay(touchRef.position), out hit) && hit.collider.tag == "Instantiate_Position")
			{
				if(tapHere_ref.renderer.enabled)
					tapHere_ref.renderer.enabled=false;
				if(hit.collider.gameObject.name=="Top-2")
				{
					tapHere_Obj_2.renderer.enabled=false;
					PlayerPrefs.SetInt("tapHere_ref", 2 );
				}
				if(hit.collider.gameObject.name=="Top-3")
				{
					tapHere_Obj_3.renderer.enabled=false;
					PlayerPrefs.SetInt("tapHere_ref", 3 );
				}   
				if(hit.collider.gameObject.name=="Top-4")
				{
					tapHere_Obj_4.renderer.enabled=false;
					PlayerPrefs.SetInt("tapHere_ref", 4 );
				}
				if(hit.collider.gameObject.name=="Top-5")
				{
					tapHere_Obj_5.renderer.enabled=false;
					PlayerPrefs.SetInt("tapHere_ref", 5 );
				}
				// Runs only when no zone index has ever been stored, for example a first tap on a
				// zone not named Top-2 to Top-5, and then hides all four hints.
				if(!PlayerPrefs.HasKey("tapHere_ref"))
				{
					tapHere_Obj_2.renderer.enabled=false;
					tapHere_Obj_3.renderer.enabled=false;
					tapHere_Obj_4.renderer.enabled=false;
					tapHere_Obj_5.renderer.enabled=false;
				}

				// Both counts must be positive. The slots are tried in order and only the first
				// enabled one fires, so one tap uses at most one star and one coin.
				if((GUI_Manager_ref.coins_available >0  ) && (GUIManager.star_display>0 ))
				{
					if(touch_1_enabled)
					{
						GUIManager.star_display--;
						// Random.Range with int bounds excludes the upper one, so the prefab is
						// coin[0] or coin[1], spawned 6 units above the hit point, and the sound
						// index below is 0 to 3.
						Instantiate(coin[Random.Range(0,2)],new Vector3(hit.point.x, hit.point.y+6, hit.point.z), Quaternion.identity);
						GUI_Manager_ref.coins_available--;
						StartCoroutine(sound_manager.Play_Respective_Sound(Random.Range(0,4)));
						touch_1_enabled = false;	
					}
					else if(touch_2_enabled)
					{
						GUIManager.star_display--;
						Instantiate(coin[Random.Range(0,2)],new Vector3(hit.point.x, hit.point.y+6, hit.point.z), Quaternion.identity);
						GUI_Manager_ref.coins_available--;
						StartCoroutine(sound_manager.Play_Respective_Sound(Random.Range(0,4)));
						touch_2_enabled = false;
					}
					else if(touch_3_enabled)
					{
						GUIManager.star_display--;
						Instantiate(coin[Random.Range(0,2)],new Vector3(hit.point.x, hit.point.y+6, hit.point.z), Quaternion.identity);
						GUI_Manager_ref.coins_available--;
						StartCoroutine(sound_manager.Play_Respective_Sound(Random.Range(0,4)));
						touch_3_enabled = false;
					}
					else if(touch_4_enabled)
					{
						GUIManager.star_display--;
						Instantiate(coin[Random.Range(0,2)],new Vector3(hit.point.x, hit.point.y+6, hit.point.z), Quaternion.identity);
						GUI_Manager_ref.coins_available--;
						StartCoroutine(sound_manager.Play_Respective_Sound(Random.Range(0,4)));
						touch_4_enabled = false;
					}
				}
				else
				{ 
					// Index 11 is the shake_not_available clip; the popup flag is set only when
					// coins, not stars, have run out.
					StartCoroutine(sound_manager.Play_Respective_Sound(11));
					if(GUI_Manager_ref.coins_available<=0)
						GUI_Manager_ref.show_out_of_coin_popup=true;
				}	
			}	
		}

		// touch 1 refresh time
		if(touch_1_enabled==false)
		{	
			// At 60 frames per second deltaTime is about 0.0167, so the timer passes 5 after
			// roughly 301 frames. Resetting to 0 throws away the overshoot.
			touch_1_timer += Time.deltaTime;
			if(touch_1_timer > 5)
			{
				touch_1_timer = 0;
				GUIManager.star_display = GUIManager.star_display + 1;
				touch_1_enabled = true;
			}
		}	

		// touch 2 refresh time
		if(touch_2_enabled==false)
		{	
			touch_2_timer += Time.deltaTime;
			if(touch_2_timer > 5)
			{
				touch_2_timer = 0;
				GUIManager.star_display = GUIManager.star_display + 1;
				touch_2_enabled = true;
			}
		}	
		// touch 3 refresh time
		if(touch_3_enabled==false)
		{	
			touch_3_timer += Time.deltaTime;
			if(touch_3_timer > 5)
			{
				touch_3_timer = 0;
				GUIManager.star_display = GUIManager.star_display + 1;
				touch_3_enabled = true;
			}
		}	
		// touch 4 refresh time
		if(touch_4_enabled==false)
		{	
			touch_4_timer += Time.deltaTime;
			if(touch_4_timer > 5)
			{
				touch_4_timer = 0;
				GUIManager.star_display = GUIManager.star_display + 1;
				touch_4_enabled = true;
			}
		}	

	}
}
