/*
 * Each test builds a new Scene, which sends Start to its scripts, and then drives them by hand: it
 * places the ball, sends trigger, collision and Update messages with SendMessage, and checks
 * velocities, positions, tilts, saved values and screen text. PlayerPrefs is one static dictionary
 * written to a file, so a test that depends on "first", "total", "goal", "saha" or "player" sets
 * them first.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the scene does, through the scripts as the example's Scene joins them, then the
/// rules they rest on. Saved values are shared by the whole run, so the tests stay in one class, run one by one.
/// </summary>
public class SceneTests {

	/// <summary>
	/// Sends Update only to the scripts on this component's object, so only that object advances
	/// while the rest of the scene stands still.
	/// </summary>
	static void Frames (Component script, int count) {
		for (int i = 0; i < count; i++) {
			script.gameObject.SendMessage ("Update");
		}
	}
	/// <summary>
	/// Places the ball at x on the zone's z line before the message, so the zone's script reads the
	/// same ball position that Scene.Pass would give it.
	/// </summary>
	static void Enter (Component zone, Collider ball, float x) {
		ball.transform.position = new Vector3 (x, 0, zone.transform.position.z);
		zone.gameObject.SendMessage ("OnTriggerEnter", ball);
	}

	// The kick, and the push of a stalled ball.
	[Fact]
	public void FootKicksTheBallAwayAndAStalledBallIsPushedForward () {
		Scene scene = new Scene ();
		// A collision with something other than the foot is expected to leave the ball at rest.
		scene.ball.gameObject.SendMessage ("OnCollisionEnter", new Collision (scene.keeper.Keeper));
		Assert.Equal (0, scene.kicker.Body.velocity.z);
		scene.ball.gameObject.SendMessage ("OnCollisionEnter", new Collision (scene.foot));
		Assert.Equal (4, scene.kicker.Body.velocity.z, 3);
		// After 198 more frames the velocity is still 4. The next frame is expected to push it up
		// to 5.
		Frames (scene.kicker, 198);
		Assert.Equal (4, scene.kicker.Body.velocity.z, 3);
		Frames (scene.kicker, 1);
		Assert.Equal (5, scene.kicker.Body.velocity.z, 3);
	}
	[Fact]
	public void ABallThatMovedAThirdBetweenFrames100And200IsNotPushed () {
		Scene scene = new Scene ();
		Frames (scene.kicker, 99);
		// The ball is moved 0.3 after frame 99, so the following 100 frames are expected to bring
		// no push.
		scene.ball.transform.position = new Vector3 (0, 0, 0.3f);
		Frames (scene.kicker, 100);
		Assert.Equal (0, scene.kicker.Body.velocity.z);
	}

	// The wall, and Escape.
	[Fact]
	public void WallFollowsTheBallAndTiltsWhileItIsInside () {
		Scene scene = new Scene ();
		Transform blocker = scene.wall.Blocker.transform;
		Enter (scene.wall, scene.ball, 5);
		// The range 1.1 to 1.5 allows for Jitter. The Theory below removes Jitter to check the
		// exact place.
		Assert.InRange (blocker.position.x, 1.1f, 1.5f);
		Frames (scene.wall, 1);
		// The tilt is kept in [0, 360) by Transform.Wrap, so a turn of -5 degrees reads as 355.
		Assert.Equal (355, blocker.eulerAngles.x);
		scene.ball.transform.position = new Vector3 (-5, 0, 9);
		scene.wall.gameObject.SendMessage ("OnTriggerStay", scene.ball);
		Assert.InRange (blocker.position.x, -1.5f, -1.1f);
		scene.wall.gameObject.SendMessage ("OnTriggerStay", scene.ball);
		// The second Stay at -5 is expected to land exactly on -1.3.
		Assert.Equal (-1.3f, blocker.position.x, 3);
		Frames (scene.wall, 1);
		// A further -5 degrees brings the tilt to 350. After the exit, one frame brings it back to
		// 0.
		Assert.Equal (350, blocker.eulerAngles.x);
		scene.wall.gameObject.SendMessage ("OnTriggerExit", scene.ball);
		Frames (scene.wall, 1);
		Assert.Equal (0, blocker.eulerAngles.x);
	}
	[Theory]
	[InlineData (-5f, -1.3f)]
	[InlineData (1f, 1f)]
	[InlineData (3.5f, 0f)]
	[InlineData (-3.5f, 0f)]
	[InlineData (7.25f, 0f)]
	[InlineData (-7.25f, 0f)]
	public void WallTakesItsPlaceByTheBandOfTheBall (float x, float expected) {
		Scene scene = new Scene ();
		Enter (scene.wall, scene.ball, x);
		// Subtracting Jitter leaves the band's place. Balls at ±3.5 and ±7.25 expect 0, a ball at
		// 1 expects 1, and a ball at -5 expects -1.3.
		Assert.Equal (expected, scene.wall.Blocker.transform.position.x - scene.wall.Jitter, 3);
	}
	[Fact]
	public void EscapeLoadsTheMenu () {
		Scene scene = new Scene ();
		// loadedLevel is static, so it is reset here so that the change to 0 comes from this test
		// alone.
		Application.loadedLevel = 1;
		Frames (scene.wall, 1);
		Assert.Equal (1, Application.loadedLevel);
		Input.keysDown.Add (KeyCode.Escape);
		Frames (scene.wall, 1);
		Input.keysDown.Clear ();
		Assert.Equal (0, Application.loadedLevel);
	}

	// The keeper and the defenders.
	[Fact]
	public void KeeperStepsEvery11FramesAndTiltsWhileTheBallIsInside () {
		Scene scene = new Scene ();
		Transform body = scene.keeper.Keeper.transform;
		Frames (scene.keeper, 10);
		Assert.Equal (0, body.position.x);
		Frames (scene.keeper, 1);
		Assert.Equal (0.2f, body.position.x, 3);
		Enter (scene.keeper, scene.ball, 0);
		Frames (scene.keeper, 1);
		// A tilt of -20 degrees reads as 340.
		Assert.Equal (340, body.eulerAngles.x);
		scene.keeper.gameObject.SendMessage ("OnTriggerExit", scene.ball);
		Frames (scene.keeper, 1);
		Assert.Equal (0, body.eulerAngles.x);
	}
	[Theory]
	[InlineData ("keeper", 1f, 11, 0.7f, 0.9f)]
	[InlineData ("Untagged", 1f, 21, 0.7f, 0.9f)]
	[InlineData ("mid", 1f, 21, 1.2f, 1.2f)]
	[InlineData ("mid", 3f, 21, 2.7f, 2.9f)]
	public void KeeperTurnsAtItsLimitsAndDefendersStepEvery21Frames (string tag, float x, int frames, float min, float max) {
		Scene scene = new Scene ();
		Transform body = scene.keeper.Keeper.transform;
		scene.keeper.Keeper.tag = tag;
		body.position = new Vector3 (x, 0, 19);
		Frames (scene.keeper, frames - 1);
		Assert.Equal (x, body.position.x);
		Frames (scene.keeper, 1);
		// The 0.0001 margin absorbs float rounding at the ends of the range.
		Assert.InRange (body.position.x, min - 0.0001f, max + 0.0001f);
	}

	// The round of three balls, the saved total and the goals.
	[Fact]
	public void ARoundOfThreeBallsEndsWithTheGameOverScreen () {
		PlayerPrefs.SetInt ("first", 1986);
		PlayerPrefs.SetInt ("total", 30);
		Scene scene = new Scene ();
		restrart round = scene.round;
		// Set after the Scene is built, because GoalCounter.Start resets "goal" to 0.
		PlayerPrefs.SetInt ("goal", 2);
		Animation play = scene.ball.GetComponent<Animation> ();
		for (int i = 0; i < 2; i++) {
			scene.kicker.Body.velocity = Vector3.forward;
			play.isPlaying = false;
			Enter (round, scene.ball, 0);
			Assert.Equal (0, scene.kicker.Body.velocity.z);
			Assert.True (play.isPlaying);
		}
		Frames (round, 1);
		Assert.Null (round.total.text);
		Enter (round, scene.ball, 0);
		// The third lost ball destroys the ball's collider. Object.Destroy takes the component off
		// its object, and Shoot then returns "no ball".
		Assert.Null (scene.ball.GetComponent<Collider> ());
		// There is one "lbt" for each of the two earlier balls.
		Assert.Equal (new string[] { "lbt", "lbt" }, round.LostBallAnimator.triggers);
		// Update runs every frame; the round's points are added once.
		Frames (round, 2);
		Assert.Equal ("Score:2", round.score.text);
		Assert.Equal ("Points:20", round.points.text);
		// The saved total of 30 plus the round's 20 points gives 50.
		Assert.Equal ("Total Points:50", round.total.text);
		Assert.Contains ("got", round.goan.triggers);
	}
	[Fact]
	public void TheTotalIsResetOnlyOnTheFirstRunAndEachLoadHasThreeBalls () {
		PlayerPrefs.SetInt ("first", 0);
		PlayerPrefs.SetInt ("total", 50);
		PlayerPrefs.SetInt ("ballok", 5);
		Scene scene = new Scene ();
		Assert.Equal (0, PlayerPrefs.GetInt ("total"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ballok"));
		PlayerPrefs.SetInt ("total", 30);
		PlayerPrefs.SetInt ("balls", 0);
		scene.round.gameObject.SendMessage ("Start");
		Assert.Equal (30, PlayerPrefs.GetInt ("total"));
		Assert.Equal (3, PlayerPrefs.GetInt ("balls"));
	}
	[Fact]
	public void GoalsOfTheRoundAreScoredAndANewLoadStartsAtNone () {
		PlayerPrefs.SetInt ("first", 1986);
		PlayerPrefs.SetInt ("total", 10);
		Scene scene = new Scene ();
		// The keeper's collider is tagged "keeper", so GoalCounter does not count it.
		Enter (scene.goal.transform, scene.keeper.Keeper.AddComponent<Collider> (), 0);
		// Only 1.5 and -2 fall inside half the goal width of 3.66, which gives the 2 goals checked
		// below. The saved total of 10 plus 20 points gives 30.
		scene.Shoot (1.5f);
		scene.Shoot (5);
		scene.Shoot (-2);
		Assert.Equal ("Score:2", scene.round.score.text);
		Assert.Equal ("Points:20", scene.round.points.text);
		Assert.Equal ("Total Points:30", scene.round.total.text);
		scene.goal.SendMessage ("Start");
		Assert.Equal (0, PlayerPrefs.GetInt ("goal"));
	}

	// The stadium and team saved by the menu.
	[Theory]
	[InlineData (2, 3, "IconPlayer1 IconPlayer2 IconPlayer3 IconPlayer4 IconPlayer5 stad2")]
	[InlineData (4, 0, "stad stad2 stad3")]
	public void TheSavedStadiumAndTeamAreShown (int saha, int player, string shown) {
		// These are saved before the Scene is built, so the scripts' Start reads them.
		PlayerPrefs.SetInt ("saha", saha);
		PlayerPrefs.SetInt ("player", player);
		Assert.Equal (shown, new Scene ().Shown ());
	}
}
