/*
 * Holds the game's audio sources and plays one of them, chosen by an integer index, from a
 * coroutine that callers start with StartCoroutine. For most indexes the chosen source is skipped
 * if it is already playing. Otherwise the coroutine waits a quarter second and then plays it.
 * GameManager uses indexes 0 to 3 for coin drops and 11 when a drop is refused.
 */
using System.Collections;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioSource coin_drop_sound1;
	public AudioSource coin_drop_sound2;
	public AudioSource coin_drop_sound3;
	public AudioSource coin_drop_sound4;
	public AudioSource single_coin_popup;
	public AudioSource double_coin_popup;
	public AudioSource triple_coin_popup;
	public AudioSource multi_coin_popup;
	public AudioSource levelup_popup;
	public AudioSource prizes_popup;
	public AudioSource shake_available;
	public AudioSource shake_not_available;
	public AudioSource special_coin;
	public AudioSource coin_walls;
	public AudioSource coin_regenerate;
	public AudioSource giant_coin;


	public IEnumerator Play_Respective_Sound(int i)
	{
		// Indexes outside 0 to 16 match no case, so the coroutine ends at once without sound.
		// Indexes 14 and 16 both play giant_coin.
		switch(i)
		{
			case 0 :
				if(!coin_drop_sound1.isPlaying)
				{
					// The isPlaying check is made before this delay, so it reflects the source's
					// state at the moment of the call.
					yield return new WaitForSeconds(0.25f);
					coin_drop_sound1.Play();
				}
				break;

			case 1 :
				if(!coin_drop_sound2.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					coin_drop_sound2.Play();
				}
				break;

			case 2 :
				if(!coin_drop_sound3.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					coin_drop_sound3.Play();
				}
				break;

			case 3 :
				if(!coin_drop_sound4.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					coin_drop_sound4.Play();
				}
				break;

			case 4 :
				if(!single_coin_popup.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					single_coin_popup.Play();
				}
				break;

			case 5 :
				// Unlike the other cases there is no isPlaying check, so a call made while the
				// clip plays restarts it after the delay, as AudioSource.Play does.
				yield return new WaitForSeconds(0.25f);
				double_coin_popup.Play();
				break;

			case 6 :
				if(!triple_coin_popup.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					triple_coin_popup.Play();
				}
				break;

			case 7 :
				if(!multi_coin_popup.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					multi_coin_popup.Play();
				}
				break;

			case 8 :
				if(!levelup_popup.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					levelup_popup.Play();
				}
				break;

			case 9 :
				if(!prizes_popup.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					prizes_popup.Play();
				}
				break;

			case 10 :
				if(!shake_available.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					shake_available.Play();
				}
				break;

			case 11 :
				if(!shake_not_available.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					shake_not_available.Play();
				}
				break;

			case 12 :
				if(!coin_walls.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					coin_walls.Play();
				}
				break;

			case 13 :
				if(!coin_regenerate.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					coin_regenerate.Play();
				}
				break;

			case 14 :
				if(!giant_coin.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					giant_coin.Play();
				}
				break;

			case 15 :
				if(!special_coin.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					special_coin.Play();
				}
				break;

			case 16 :
				if(!giant_coin.isPlaying)
				{
					yield return new WaitForSeconds(0.25f);
					giant_coin.Play();
				}
				break;
		}
	}
}
