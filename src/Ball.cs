using UnityEngine;

public class Ball : MonoBehaviour {

	private Rigidbody rb;
	private bool ballInPlay;
	public float ballInitialVelocity = 600f;
	// Use this for initialization
	void Awake () {

		rb = GetComponent<Rigidbody>();
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire1")&&ballInPlay ==false)
		{
			
			// Detach from the paddle so the ball moves on its own; it stays kinematic until
			// launch.
			this.transform.parent = null;
			ballInPlay = true;
			rb.isKinematic = false;
			
			// Equal x and y force launches the ball up and right at 45 degrees.
			rb.AddForce(new Vector3(ballInitialVelocity, ballInitialVelocity, 0));
		}
	}
}
