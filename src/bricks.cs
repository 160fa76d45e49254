/*
 * Handles hits on a brick: each collision above zero health lowers BrickHealth and recolors the
 * brick, and a hit at zero destroys it, reports to GM and may drop an upgrade.
 */
using UnityEngine;

public class bricks : MonoBehaviour {

	
	
	public GameObject brickParticle;
	public int BrickHealth = 0;
	public GM GameManager;
	void OnCollisionEnter(Collision other) {
		if(BrickHealth == 0) {
			Instantiate(brickParticle, transform.position, Quaternion.identity);
            GM.instance.DestroyBrick();
			
				// Range(0, 8) gives 0 to 7, so half of all hits spawn one of upgrades[0..3].
				int upgradeIndex = Random.Range(0, 8);
				
				
				Destroy(gameObject);
				if (upgradeIndex < 4) {
					Instantiate(GameManager.upgrades[upgradeIndex], transform.position, Quaternion.identity);
				}
			
			
			
		}else{
			BrickHealth--;
			SetBrickColor();
		}
	}
	
	void SetBrickColor(){
		GetComponent<Renderer>().material = GameManager.colors[BrickHealth];
	}
	
	void Start () {
		GameManager = GameObject.FindObjectOfType<GM>();
		SetBrickColor();
	}

	void Update () {
		
	}

    
}
