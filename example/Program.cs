// Plays the host's part: builds the level's scene in code and turns each typed line into one frame.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Object;

public class Program {
	/// <summary>
	/// Makes a text label on its own GameObject, which stays outside the scene; Step reads its text
	/// back through the field of the scene copy.
	/// </summary>
	static Text Label(string text) {
		var t = new GameObject().AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The Collider is added before T, so Step can hand GetComponent&lt;Collider&gt;() to
	/// OnTriggerEnter; the object stays outside the scene until Instantiate copies it.
	/// </summary>
	static T Prefab<T>() where T : MonoBehaviour, new() {
		var g = new GameObject();
		g.AddComponent<Collider>();
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Wires one level object and its prefabs, then copies that object and a DeadZone into the
	/// scene; Application.LoadLevel reaches this through Application.build.
	/// </summary>
	public static void Load(int level) {
		var gm = new GameObject().AddComponent<GM>();
		gm.livesText = Label("Lives: 3");
		gm.score = Label("0");
		gm.afterLevelScore = Label("");
		gm.gameOver = new GameObject { active = false };
		gm.youWon = new GameObject { active = false };
		gm.playAgain = new GameObject();
		gm.nextLevel = new GameObject();
		gm.deathParticles = new GameObject();
		gm.paddle = Prefab<Paddle>().gameObject;
		gm.paddle.tag = "Player";
		// Step prints this x scale as the paddle's width, giving "wide 4" in the opening line.
		gm.paddle.transform.localScale = new Vector3(4, 1, 1);
		gm.Ball = Prefab<Ball>().gameObject;
		// Step counts a kinematic ball as not launched, so the ball starts unlaunched.
		gm.Ball.AddComponent<Rigidbody>().isKinematic = true;
		gm.colors = new[] { new Material(), new Material(), new Material() };
		gm.bricksPrefab = new GameObject();
		// Each brick becomes a child of bricksPrefab, so copying that one object copies them all.
		for (int i = 0; i < gm.bricks; i++) {
			var b = Prefab<bricks>();
			b.transform.parent = gm.bricksPrefab.transform;
			b.gameObject.AddComponent<Renderer>();
			b.brickParticle = gm.deathParticles;
			// Health cycles 0, 1, 2 by index (brick 4 gets 1), which keeps it within the three
			// materials above.
			b.BrickHealth = i % 3;
		}
		// The four upgrade prefabs stay out of the scene, and typeUpgrade is set to their index, 0
		// to 3.
		gm.upgrades = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			var u = Prefab<upgrades>();
			u.typeUpgrade = i;
			gm.upgrades[i] = u.gameObject;
		}
		Instantiate(gm.gameObject, new Vector3(), Quaternion.identity);
		Instantiate(Prefab<DeadZone>().gameObject, new Vector3(0, -11, 0), Quaternion.identity);
	}

	public static string Step(string line) {
		// Looks up the first live object of each kind before applying input, because the commands
		// below act on these.
		var gm = FindObjectOfType<GM>();
		var ball = FindObjectOfType<Ball>();
		var upgrade = FindObjectOfType<upgrades>();
		var paddle = FindObjectOfType<Paddle>();
		// Input lasts for this frame only, since Frame clears it.
		if (line == "left" || line == "right") Input.axes["Horizontal"] = line == "left" ? -1 : 1;
		if (line == "fire") Input.down.Add("Fire1");
		if (line == "hit") FindObjectOfType<bricks>()?.gameObject.SendMessage("OnCollisionEnter", new Collision());
		if (line == "fall" && ball != null) {
			// The message goes out while the ball is still live, and only then is the ball
			// destroyed; only the first ball found falls.
			FindObjectOfType<DeadZone>().gameObject.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
			Destroy(ball.gameObject);
		}
		if (line == "catch" && upgrade != null && paddle != null) {
			upgrade.gameObject.SendMessage("OnTriggerEnter", paddle.GetComponent<Collider>());
			Destroy(upgrade.gameObject);
		}
		if (line == "again" && gm.playAgain.active) gm.playAgainF();
		if (line == "next" && gm.nextLevel.active) gm.nextLevelF();
		// Half a second, scaled by Time.timeScale.
		Frame(.5f);
		// Looked up again because the frame may have removed or replaced the paddle.
		paddle = FindObjectOfType<Paddle>();
		var balls = FindObjectsOfType<Ball>();
		var s = $"{gm.livesText.text} | score {gm.score.text} | paddle " + (paddle == null ? "none" : $"{paddle.transform.position.x} wide {paddle.transform.localScale.x}")
			+ $" | balls {balls.Length} launched {balls.Count(b => !b.GetComponent<Rigidbody>().isKinematic)}"
			+ $" | bricks {FindObjectsOfType<bricks>().Length} | upgrades {FindObjectsOfType<upgrades>().Length}";
		if (gm.youWon.active) s += " | you won";
		if (gm.gameOver.active) s += " | game over";
		if (gm.afterLevelScore.text != "") s += " | " + gm.afterLevelScore.text;
		if (gm.nextLevel.active) s += " | next level";
		if (gm.playAgain.active) s += " | play again";
		return s;
	}

	public static void Main() {
		// Must be set before LoadLevel, which calls it.
		Application.build = Load;
		Application.LoadLevel(0);
		// An empty line runs the first frame, calling Start on the new behaviours, and prints the
		// opening state.
		System.Console.WriteLine(Step(""));
		// Each trimmed line is one frame, and the loop ends when input runs out.
		for (string line; (line = System.Console.ReadLine()) != null;) System.Console.WriteLine(Step(line.Trim()));
	}
}
