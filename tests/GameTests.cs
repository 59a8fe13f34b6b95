/*
 * Drives the game scripts through the player's public calls. Each test loads a scene with
 * Program.Load, moves it on with Wait, Tap or Contact, and then checks the scene list, component
 * fields, PlayerPrefs or Program.level. Load clears the scene, but PlayerPrefs outlive it, so
 * tests that depend on an earlier best score set it first. The stub never moves objects by their
 * velocity, so everything stays where it was placed, and the position checks rely on that.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene is shared, static state: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Single throws if there is no object with the name or more than one, so a lookup that goes
	/// wrong fails the test.
	/// </summary>
	static GameObject One(string name) { return GameObject.scene.Single(go => go.name == name); }
	static string TextOf(string name) { return One(name).GetComponent<Text>().text; }
	static void TapOn(GameObject go) { Program.Tap(go.transform.position.x, go.transform.position.y); }
	static Balloon[] Balloons() { return GameObject.scene.Select(go => go.GetComponent<Balloon>()).Where(b => b != null).ToArray(); }

	/// <summary>A block from the launchers' prefabs, as it is once dropped: its collider on.</summary>
	static GameObject Block(string colour)
	{
		// Instantiate puts the copy straight into the scene with shallow clones of the prefab's
		// components, so enabling the copy's collider leaves the prefab's collider off.
		var block = Object.Instantiate(Object.FindObjectOfType<BlockLauncher>().blockPrefabs.Single(b => b.tag == colour), new Vector3(0, 0, 0), Quaternion.identity);
		block.GetComponent<BoxCollider2D>().enabled = true;
		return block;
	}

	[Fact]
	public void StartButtonLoadsTheGameAndEmptySpaceDoesNothing()
	{
		Program.Load(0);
		// The Start button is 4 by 1 at the origin. At y 3 the doubled distance is 6, which is
		// more than its height of 1, so the tap hits nothing.
		Program.Run("tap 0 3");
		Assert.Equal(0, Program.level);
		Program.Run("tap 0 0");
		Assert.Equal(1, Program.level);
	}

	[Fact]
	public void EachLauncherSendsABlockOnABalloonAtItsVelocityButNoneWhilePaused()
	{
		Program.Load(1);
		// Wait rounds 1.1 / 0.02 to 55 frames.
		Program.Wait(1.1f);
		Assert.Equal(2, Balloons().Length);
		foreach (var launcher in Object.FindObjectsOfType(typeof(BlockLauncher)).Cast<BlockLauncher>())
		{
			var balloon = Balloons().Single(b => b.transform.position.x == launcher.transform.position.x);
			Assert.Equal(launcher.right, balloon.right);
			Assert.Equal(balloon.transform.position, balloon.block.transform.position);
			Assert.Equal((Vector2)launcher.vel, balloon.GetComponent<Rigidbody2D>().velocity);
			Assert.Equal((Vector2)launcher.vel, balloon.block.GetComponent<Rigidbody2D>().velocity);
		}
		Program.Load(1);
		TapOn(One("Pause"));
		Program.Wait(4);
		Assert.Empty(Balloons());
	}

	[Fact]
	public void TappingABalloonDropsItsBlockAndScoresButNotWhilePaused()
	{
		Program.Load(1);
		Program.Wait(1.1f);
		var balloon = Balloons()[0];
		TapOn(One("Pause"));
		TapOn(balloon.gameObject);
		Assert.Contains(balloon.gameObject, GameObject.scene);
		TapOn(One("Pause"));
		TapOn(balloon.gameObject);
		Assert.DoesNotContain(balloon.gameObject, GameObject.scene);
		Assert.Equal(1, balloon.block.GetComponent<Rigidbody2D>().gravityScale);
		Assert.True(balloon.block.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal("1", TextOf("Score"));
		var printed = new System.IO.StringWriter();
		System.Console.SetOut(printed);
		TapOn(balloon.block);
		// Sounds and caught script errors both print to the console, so empty output shows that
		// tapping the dropped block played nothing and failed nothing.
		Assert.Equal("", printed.ToString());
	}

	[Fact]
	public void OnlyThreeTouchingBlocksOfOneColourVanishAndAddFiveSeconds()
	{
		Program.Load(1);
		GameObject a = Block("red"), b = Block("red"), c = Block("red"), other = Block("blue");
		// Runs one frame so that Settle wakes and starts the four new blocks before any contact is
		// reported.
		Program.Wait(0.02f);
		var timer = Object.FindObjectOfType<Timer>();
		float before = timer.timeLeft;
		Program.Contact(a, b, true);
		Program.Contact(b, other, true);
		Program.Contact(a, b, false);
		Program.Contact(b, c, true);
		Assert.All(new[] { a, b, c, other }, go => Assert.Contains(go, GameObject.scene));
		// Only now are a, b and c in contact at once. The blue block touching b stays.
		Program.Contact(a, b, true);
		Assert.Equal(new[] { other }, GameObject.scene.Where(go => go.name == "Block"));
		Assert.Equal(before + 5, timer.timeLeft);
	}

	[Fact]
	public void TheCountdownShowsWholeSecondsThenSavesTheScoreAndEnds()
	{
		PlayerPrefs.SetInt("highscore", 0);
		Program.Load(1);
		Program.Wait(1.3f);
		Assert.Equal("49'", TextOf("Timer"));
		Object.FindObjectOfType<ScoreManager>().score = 2;
		Object.FindObjectOfType<Timer>().timeLeft = 0.01f;
		// A frame of 0.02 seconds is more than the 0.01 left, so the countdown ends.
		Program.Wait(0.02f);
		Assert.Equal("GameOver", Program.level);
		Assert.Equal(2, PlayerPrefs.GetInt("newscore"));
		Assert.Equal(2, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void ABlockAtTheBottomStopsLaunchingAndRaisesTheBestOnlyWhenBeaten()
	{
		PlayerPrefs.SetInt("highscore", 5);
		Program.Load(1);
		Object.FindObjectOfType<ScoreManager>().score = 3;
		// The DeathTrigger's collider is a trigger, so both objects get OnTriggerEnter2D. The
		// score of 3 does not beat the best of 5.
		Program.Contact(Block("red"), One("DeathTrigger"), true);
		Assert.Equal(3, PlayerPrefs.GetInt("newscore"));
		Assert.Equal(5, PlayerPrefs.GetInt("highscore"));
		Program.Wait(4);
		Assert.Empty(Balloons());
		Object.FindObjectOfType<ScoreManager>().score = 6;
		Program.Contact(Block("green"), One("DeathTrigger"), true);
		Assert.Equal(6, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void TheTriggerBelowEndsTheGame()
	{
		Program.Load(1);
		Program.Run("touch " + Block("blue").GetInstanceID() + " " + One("GameOverTrigger").GetInstanceID());
		Assert.Equal("GameOver", Program.level);
	}

	[Fact]
	public void PauseStopsTheTimerAndBalloonsAndResumeGivesThemBack()
	{
		Program.Load(1);
		Program.Wait(1.1f);
		var button = One("Pause");
		var timer = Object.FindObjectOfType<Timer>();
		TapOn(button);
		float left = timer.timeLeft;
		Program.Wait(1);
		Assert.Equal(left, timer.timeLeft);
		Assert.Equal("play", button.GetComponent<SpriteRenderer>().sprite.name);
		Assert.NotEmpty(Balloons());
		foreach (var balloon in Balloons())
		{
			Assert.Equal(Vector2.zero, balloon.GetComponent<Rigidbody2D>().velocity);
			Assert.Equal(Vector2.zero, balloon.block.GetComponent<Rigidbody2D>().velocity);
		}
		TapOn(button);
		Assert.Equal("pause", button.GetComponent<SpriteRenderer>().sprite.name);
		foreach (var balloon in Balloons())
		{
			// The launcher at x -9 sends to the right at (1, 0.3); the one at 9 sends to the left
			// at (-1, 0.3).
			var velocity = new Vector2(balloon.right ? 1 : -1, 0.3f);
			Assert.Equal(velocity, balloon.GetComponent<Rigidbody2D>().velocity);
			Assert.Equal(velocity, balloon.block.GetComponent<Rigidbody2D>().velocity);
		}
	}

	[Fact]
	public void TheLastScreenShowsScoreAndBestAndPlaysAgain()
	{
		PlayerPrefs.SetInt("newscore", 3);
		PlayerPrefs.SetInt("highscore", 7);
		Program.Load("GameOver");
		Assert.Equal("Score: 3", TextOf("Score"));
		Assert.Equal("Best: 7", TextOf("Best"));
		TapOn(One("Replay"));
		Assert.Equal(1, Program.level);
	}

	[Fact]
	public void TheObjectWithAnInitialVelocityHasItFromTheStart()
	{
		// Load ends with Settle, so Start has already set the velocity before any frame runs.
		Program.Load(1);
		Assert.Equal(new Vector2(0.5f, 0), One("Cloud").GetComponent<Rigidbody2D>().velocity);
	}
}
