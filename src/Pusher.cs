/*
 * Moves the rigidbody back and forth along z in a sine wave each physics step.
 */
using UnityEngine;

public class Pusher : MonoBehaviour
{
	public Vector3 origin;

	void Awake() {
		origin = rigidbody.position;
		// With this offset of 6, the swing of ±6 spans from the start z to 12 beyond it. One cycle
		// lasts 2π/1.3, about 4.8 seconds.
		origin.z+=6;
	}

	public string dozer_state = "";

	void FixedUpdate() {

		Vector3 wave = new Vector3(0,0,Mathf.Sin(Time.time*1.3f));

		rigidbody.MovePosition(origin + wave*6);
	}
}
