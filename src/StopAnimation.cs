/*
 * Deactivates its GameObject on the first frame its Animation is no longer playing.
 */
using UnityEngine;

public class StopAnimation : MonoBehaviour
{
	void Update () 
	{
		if(!gameObject.animation.isPlaying)
			gameObject.active = false;
	}
}
