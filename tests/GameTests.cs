/*
 * Drives the game through Program.Step on the stub engine and checks the status lines and objects
 * it leaves. xUnit builds a new instance per test, so the constructor reloads level 0 and checks
 * the opening line each time. Play repeats one input for several frames and returns the last line.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.Object;

public class GameTests {
	/// <summary>
	/// Lives 3, score 0, paddle at x 0 with width 4, one unlaunched ball, 20 bricks, no upgrades.
	/// </summary>
	const string Start = "Lives: 3 | score 0 | paddle 0 wide 4 | balls 1 launched 0 | bricks 20 | upgrades 0";

	public GameTests() {
		Application.build = Program.Load;
		Application.LoadLevel(0);
		Assert.Equal(Start, Program.Step(""));
	}

	/// <summary>
	/// ToArray makes Step run for every frame; asking Last of the lazy sequence alone need not call
	/// it each time.
	/// </summary>
	static string Play(string line, int frames) => Enumerable.Repeat(line, frames).Select(Program.Step).ToArray().Last();

	[Fact]
	public void LevelStarts() {
		var gm = GM.instance;
		Assert.All(FindObjectsOfType<bricks>(), b => Assert.Same(gm.colors[b.BrickHealth], b.GetComponent<Renderer>().material));
		Instantiate(gm.gameObject, new Vector3(), Quaternion.identity);
		Program.Step("");
		Assert.Same(gm, Assert.Single(FindObjectsOfType<GM>()));
	}

	[Fact]
	public void PaddleMovesAndStops() {
		Assert.Contains("paddle -1 ", Program.Step("left"));
		// Eight more left steps after -1 would reach -9, and seventeen right steps from -8 would
		// reach 9, so -8 and 8 show the paddle stopping at the edges.
		Assert.Contains("paddle -8 ", Play("left", 8));
		Assert.Contains("paddle 8 ", Play("right", 17));
		Assert.Equal(-9.5f, FindObjectOfType<Paddle>().transform.position.y);
	}

	[Fact]
	public void FireLaunchesOnce() {
		Assert.Contains("balls 1 launched 1", Play("fire", 2));
		// The stub sums every AddForce, so two launches would show 1200.
		Assert.Equal(new Vector3(600, 600, 0), FindObjectOfType<Ball>().GetComponent<Rigidbody>().force);
	}

	[Fact]
	public void BricksTakeHits() {
		var second = FindObjectsOfType<bricks>()[1];
		// Brick 1 starts at health 1, so two hits are expected to remove brick 0 and lower brick 1
		// to 0.
		Assert.Contains("score 1 | paddle 0 wide 4 | balls 1 launched 0 | bricks 19", Play("hit", 2));
		Assert.Equal(0, second.BrickHealth);
		Assert.Same(GM.instance.colors[0], second.GetComponent<Renderer>().material);
	}

	[Theory]
	[InlineData("hit", 39, " | you won | Score: 20 | next level", "next")]
	[InlineData("fall", 12, "balls 0 launched 0 | bricks 20 | upgrades 0 | game over | play again", "again")]
	public void EndScreensReloadTheLevel(string line, int frames, string shown, string button) {
		Assert.EndsWith(shown, Play(line, frames));
		Assert.Equal(.25f, Time.timeScale);
		Program.Step(button);
		Assert.Equal(Start, Play("", 2));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void FallingBallCostsALife() {
		Program.Step("hit");
		Assert.StartsWith("Lives: 2 | score 0 | paddle none | balls 0 launched 0 | bricks 19", Program.Step("fall"));
		Assert.Contains("paddle 0 wide 4 | balls 1 launched 0 | bricks 19", Program.Step(""));
	}

	[Theory]
	[InlineData(1, "wide 4 | balls 2 launched 0")]
	[InlineData(2, "wide 6 | balls 1")]
	[InlineData(3, "wide 2 | balls 1")]
	public void CaughtUpgradeChangesThePaddleOrBalls(int type, string shown) {
		Instantiate(GM.instance.upgrades[type], new Vector3(0, -9, 0), Quaternion.identity);
		Assert.Contains(shown, Program.Step("catch"));
		Assert.Equal(-7f, FindObjectsOfType<Ball>().Last().transform.position.y);
	}

	[Fact]
	public void UpgradeFallsAndGivesALife() {
		var upgrade = Instantiate(GM.instance.upgrades[0], new Vector3(), Quaternion.identity);
		Program.Step("");
		Assert.Equal(-.1f, upgrade.transform.position.y);
		FindObjectOfType<DeadZone>().gameObject.SendMessage("OnTriggerEnter", upgrade.GetComponent<Collider>());
		upgrade.SendMessage("OnTriggerEnter", FindObjectOfType<Ball>().GetComponent<Collider>());
		Assert.Equal(3, GM.instance.lives);
		Assert.StartsWith("Lives: 4 ", Program.Step("catch"));
	}
}
