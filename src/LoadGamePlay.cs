/*
 * Waits two seconds after the scene starts, then loads the scene named 2_GamePlay.
 */
using System.Collections;
using UnityEngine;

public class LoadGamePlay : MonoBehaviour
{
	void Start () {
		StartCoroutine(Load_Next_Level());
	}

	public IEnumerator Load_Next_Level () {
		yield return new WaitForSeconds(2);
		Application.LoadLevel("2_GamePlay");
	}
}
