/*
 * Moves the paddle along x from the Horizontal axis, clamped to between -8 and 8 at a fixed
 * height.
 */
using UnityEngine;

public class Paddle : MonoBehaviour {
	public float paddleSpeed = 1f;
	private Vector3 playerPos = new Vector3(0, -9.5f, 0);
	
	void Update () {
		
		float xPos = transform.position.x + (Input.GetAxis("Horizontal")*paddleSpeed);

		playerPos = new Vector3(Mathf.Clamp(xPos, -8f, 8f), -9.5f, 0f);
		transform.position = playerPos;
		
	}
}
