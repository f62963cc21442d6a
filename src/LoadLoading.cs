/*
 * Waits one second after the scene starts, then loads the scene named 1_LoadingScreen.
 */
using System.Collections;
using UnityEngine;

public class LoadLoading : MonoBehaviour
{
	void Start () {
		StartCoroutine(Load_Next_Level());
	}

	public IEnumerator Load_Next_Level () {
		yield return new WaitForSeconds(1);
		Application.LoadLevel("1_LoadingScreen");
	}
}
