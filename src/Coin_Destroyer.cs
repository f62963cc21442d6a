using UnityEngine;

/// <summary>
/// Destroys whatever enters its trigger: what falls past the tray or off the board.
/// </summary>
public class Coin_Destroyer : MonoBehaviour
{
	void OnTriggerEnter(Collider collInfo)
	{
		Destroy(collInfo.gameObject);
	}
}
