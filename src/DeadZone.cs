using UnityEngine;

public class DeadZone : MonoBehaviour {

	/// <summary>
	/// Only an entry matching GM.instance.Ball costs a life.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other == GM.instance.Ball) {
				GM.instance.LoseLife(); Debug.Log ("it's working");
				
		}
	}
	
	void Update () {
	}
}
