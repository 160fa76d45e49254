using UnityEngine;

public class DeadZone : MonoBehaviour {

	/// <summary>
	/// Only a collider whose object holds the Ball script costs a life.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<Ball>() != null) {
				GM.instance.LoseLife(); Debug.Log ("it's working");
				
		}
	}
	
	void Update () {
	}
}
