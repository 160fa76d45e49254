/*
 * A pickup that falls each frame; when an object tagged Player touches it, typeUpgrade picks the
 * effect: an extra life, another ball, or a wider or narrower Player.
 */
using UnityEngine;

public class upgrades : MonoBehaviour {
	public int typeUpgrade;

	void Start () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("Player")){
			if(typeUpgrade == 0){ //more lives
			GameObject.FindObjectOfType<GM>().lives++;
			GM.instance.livesText.text = "Lives: " + GM.instance.lives;
			}
			if(typeUpgrade == 1){ //extra ball
			Instantiate(GameObject.FindObjectOfType<GM>().Ball, GameObject.FindObjectOfType<GM>().transform.position + Vector3.up * -7f, Quaternion.identity);
			}
			if(typeUpgrade == 2){ //bigger paddle
			other.transform.localScale = new Vector3(6f,1f,1f);
			Debug.Log("bigger");
			}
			if(typeUpgrade == 3){ // smaller paddle
			other.transform.localScale = new Vector3(2f,1f,1f);
			Debug.Log("smaller");
			}	
		}
	}
	void Update () {
	// Moves 0.1 units down per frame, so the fall speed depends on the frame rate.
	transform.Translate(0,-.1f,0);
	}
}
