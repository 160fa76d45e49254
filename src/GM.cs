/*
 * Runs one round of a brick-breaking game from a single shared instance. Start spawns the brick
 * set once, and Setup spawns a paddle and a ball. DeadZone and bricks report events through
 * LoseLife and DestroyBrick, which update lives, bricks and the score text and then check for an
 * end. At the end a win or loss panel shows, time slows to a quarter, and the next-level or
 * play-again button turns on; either button reloads the current scene after resetDelay.
 */
using UnityEngine;
using UnityEngine.UI;

public class GM : MonoBehaviour {

	public int lives = 3;
	public int bricks = 20;
	public float resetDelay = 1f;
	public Text livesText;
	public Text afterLevelScore;
	public GameObject gameOver;
	public GameObject youWon;
	public GameObject bricksPrefab;
	public GameObject paddle;
	public GameObject Ball;
	public GameObject deathParticles;
	public static GM instance = null;
	public Material[] colors;
	public bool won = false;
	public bool lost = false;
	private GameObject clonePaddle;
	public Text score;
	public int scoreNum;
	public GameObject playAgain;
	public GameObject nextLevel;
	public GameObject[] upgrades;
	

    /// <summary>
    /// The first GM to start becomes instance, and any later one destroys its own object.
    /// </summary>
    void Start() {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy(gameObject);
		}
		Setup();
        Instantiate(bricksPrefab, transform.position, Quaternion.identity);
		won = false; 
		lost = false;
		playAgain.active = false; 
		nextLevel.active = false;
	}

    public void Setup() {
		clonePaddle = Instantiate(paddle, transform.position, Quaternion.identity);
		Instantiate(Ball, transform.position + Vector3.up * -7f, Quaternion.identity);
		Debug.Log ("Its Working steup");
		
		
	}

    void CheckGameOver() {

		if(bricks<1){
			youWon.SetActive(true);
			Time.timeScale = .25f;
			won = true;
			checkifWon();
			
		}

		if(lives <1){
			gameOver.SetActive(true);
			Time.timeScale = .25f;
			lost = true;
			checkifWon();
			
		}
	}
	void checkifWon(){
		if(won){
			afterLevelScore.text = "Score: " + scoreNum.ToString();
			nextLevel.active = true;
		}
		if(!won){
			afterLevelScore.text = string.Empty;
			nextLevel.active = false;

		}
		if(lost){
			playAgain.active = true;
		}
		if(!lost){
			playAgain.active = false;
		}
	}
    void Reset() {
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
	}

    public void LoseLife() {
        lives--;
        livesText.text = "Lives: " + lives;
		// Particles spawn at the paddle before it is destroyed; a new paddle and ball follow only
		// while lives remain.
		Instantiate(deathParticles, clonePaddle.transform.position, Quaternion.identity);
		scoreNum = 0;
		score.text = scoreNum.ToString();
		Destroy(clonePaddle);
		if (lives > 0) Invoke("Setup", resetDelay);
        CheckGameOver();
    }

    public void DestroyBrick() {
        bricks--;
		scoreNum++;
		CheckGameOver();
		score.text = scoreNum.ToString();
    }

	void Update () {

	}

	public void playAgainF(){
		// Time scale is restored first because Invoke waits in scaled time, so at 0.25 the delay
		// would take four times as long.
		Time.timeScale = 1f;
		Invoke("Reset", resetDelay);
	}

	public void nextLevelF(){
		Time.timeScale = 1f;
        Invoke("Reset", resetDelay);
	}

}
