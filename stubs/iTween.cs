// Small working replacement of the outside script iTween: only ShakePosition, which the game calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// Keys "x", "y", "z" (amounts, missing ones 0) and "time" (seconds): for that long the target
	// stands each frame at its start plus a random offset within each amount, then at its start again.
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().StartCoroutine(Shake(target.transform, target.transform.position,
			Amount(args, "x"), Amount(args, "y"), Amount(args, "z"), Amount(args, "time")));
	}

	static float Amount(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? (float)args[key] : 0;
	}

	static IEnumerator Shake(Transform target, Vector3 start, float x, float y, float z, float time)
	{
		for (float elapsed = 0; elapsed < time; elapsed += Time.deltaTime)
		{
			target.position = start + new Vector3(Random.Range(-x, x), Random.Range(-y, y), Random.Range(-z, z));
			yield return null;
		}
		target.position = start;
	}
}
