using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the scene, through the scripts as the scene joins them, then the rules the
/// jobs rest on. Saved values are shared by the whole run, so the tests stay in one class, run one by one.
/// </summary>
public class SceneTests {

	static GameObject Make (string tag, float x) {
		GameObject go = new GameObject (tag);
		go.tag = tag;
		go.transform.position = new Vector3 (x, 0, 0);
		return go;
	}
	static void Frames (GameObject go, int count) {
		for (int i = 0; i < count; i++) {
			go.SendMessage ("Update");
		}
	}

	// Job 1: the kick, and the push of a stalled ball.
	static BallKicker Ball () {
		GameObject ball = Make ("ball", 0);
		BallKicker kicker = ball.AddComponent<BallKicker> ();
		kicker.Body = ball.AddComponent<Rigidbody> ();
		ball.SendMessage ("Start");
		return kicker;
	}
	[Fact]
	public void FootKicksTheBallAwayAndAStalledBallIsPushedForward () {
		BallKicker kicker = Ball ();
		kicker.gameObject.SendMessage ("OnCollisionEnter", new Collision (Make ("keeper", -1)));
		Assert.Equal (0, kicker.Body.velocity.x);
		kicker.gameObject.SendMessage ("OnCollisionEnter", new Collision (Make ("foot", -1)));
		Assert.Equal (4, kicker.Body.velocity.x, 3);
		Frames (kicker.gameObject, 198);
		Assert.Equal (0, kicker.Body.velocity.z);
		Frames (kicker.gameObject, 1);
		Assert.Equal (1, kicker.Body.velocity.z, 3);
	}
	[Fact]
	public void ABallThatMovedAThirdBetweenFrames100And200IsNotPushed () {
		BallKicker kicker = Ball ();
		Frames (kicker.gameObject, 99);
		kicker.transform.position = new Vector3 (0, 0, 0.3f);
		Frames (kicker.gameObject, 100);
		Assert.Equal (0, kicker.Body.velocity.z);
	}

	// Jobs 2 and 3: the wall, and Escape.
	static BlockerPositioner Wall () {
		BlockerPositioner wall = new GameObject ("wall zone").AddComponent<BlockerPositioner> ();
		wall.Blocker = Make ("Untagged", 0);
		return wall;
	}
	[Fact]
	public void WallFollowsTheBallAndTiltsWhileItIsInside () {
		BlockerPositioner wall = Wall ();
		Transform blocker = wall.Blocker.transform;
		Collider ball = Make ("ball", 5).AddComponent<Collider> ();
		wall.gameObject.SendMessage ("OnTriggerEnter", ball);
		Assert.InRange (blocker.position.x, 1.1f, 1.5f);
		Frames (wall.gameObject, 1);
		Assert.Equal (355, blocker.eulerAngles.x);
		ball.transform.position = new Vector3 (-5, 0, 0);
		wall.gameObject.SendMessage ("OnTriggerStay", ball);
		Assert.InRange (blocker.position.x, -1.5f, -1.1f);
		wall.gameObject.SendMessage ("OnTriggerStay", ball);
		Assert.Equal (-1.3f, blocker.position.x, 3);
		Frames (wall.gameObject, 1);
		Assert.Equal (350, blocker.eulerAngles.x);
		wall.gameObject.SendMessage ("OnTriggerExit", ball);
		Frames (wall.gameObject, 1);
		Assert.Equal (0, blocker.eulerAngles.x);
	}
	[Theory]
	[InlineData (-5f, -1.3f)]
	[InlineData (1f, 0.9f)]
	[InlineData (3.5f, 0f)]
	[InlineData (-3.5f, 0f)]
	[InlineData (7.25f, 0f)]
	[InlineData (-7.25f, 0f)]
	public void WallTakesItsPlaceByTheBandOfTheBall (float x, float expected) {
		BlockerPositioner wall = Wall ();
		wall.gameObject.SendMessage ("OnTriggerEnter", Make ("ball", x).AddComponent<Collider> ());
		Assert.InRange (wall.Blocker.transform.position.x, expected - 0.2f, expected + 0.2f);
	}
	[Fact]
	public void EscapeLoadsTheMenu () {
		BlockerPositioner wall = Wall ();
		Application.loadedLevel = 1;
		Frames (wall.gameObject, 1);
		Assert.Equal (1, Application.loadedLevel);
		Input.keysDown.Add (KeyCode.Escape);
		Frames (wall.gameObject, 1);
		Input.keysDown.Clear ();
		Assert.Equal (0, Application.loadedLevel);
	}

	// Job 4: the keeper and the defenders.
	static KeeperMover Keeper (string tag, float x) {
		KeeperMover keeper = new GameObject ("keeper zone").AddComponent<KeeperMover> ();
		keeper.Keeper = Make (tag, x);
		return keeper;
	}
	[Fact]
	public void KeeperStepsEvery11FramesAndTiltsWhileTheBallIsInside () {
		KeeperMover keeper = Keeper ("keeper", 0);
		Transform body = keeper.Keeper.transform;
		Frames (keeper.gameObject, 10);
		Assert.Equal (0, body.position.x);
		Frames (keeper.gameObject, 1);
		Assert.Equal (0.2f, body.position.x, 3);
		Collider ball = Make ("ball", 0).AddComponent<Collider> ();
		keeper.gameObject.SendMessage ("OnTriggerEnter", ball);
		Frames (keeper.gameObject, 1);
		Assert.Equal (340, body.eulerAngles.x);
		keeper.gameObject.SendMessage ("OnTriggerExit", ball);
		Frames (keeper.gameObject, 1);
		Assert.Equal (0, body.eulerAngles.x);
	}
	[Theory]
	[InlineData ("keeper", 1f, 11, 0.7f, 0.9f)]
	[InlineData ("Untagged", 1f, 21, 0.7f, 0.9f)]
	[InlineData ("mid", 1f, 21, 1.2f, 1.2f)]
	[InlineData ("mid", 3f, 21, 2.7f, 2.9f)]
	public void KeeperTurnsAtItsLimitsAndDefendersStepEvery21Frames (string tag, float x, int frames, float min, float max) {
		KeeperMover keeper = Keeper (tag, x);
		Frames (keeper.gameObject, frames - 1);
		Assert.Equal (x, keeper.Keeper.transform.position.x);
		Frames (keeper.gameObject, 1);
		Assert.InRange (keeper.Keeper.transform.position.x, min - 0.0001f, max + 0.0001f);
	}

	// Jobs 5 and 6: the round of three balls and the saved total.
	static restrart Round () {
		restrart round = new GameObject ("lost-ball zone").AddComponent<restrart> ();
		round.ball = Make ("ball", 0);
		round.ball.AddComponent<Rigidbody> ();
		round.ball.AddComponent<Collider> ();
		round.ball.AddComponent<Animation> ();
		round.lostball = new GameObject ("lost ball");
		round.lostball.AddComponent<Animator> ();
		round.gameover = new GameObject ("game over");
		round.gameover.AddComponent<Animator> ();
		round.score = new GameObject ("score").AddComponent<Text> ();
		round.points = new GameObject ("points").AddComponent<Text> ();
		round.total = new GameObject ("total").AddComponent<Text> ();
		round.gameObject.SendMessage ("Start");
		return round;
	}
	[Fact]
	public void ARoundOfThreeBallsEndsWithTheGameOverScreen () {
		PlayerPrefs.SetInt ("first", 1986);
		PlayerPrefs.SetInt ("total", 30);
		restrart round = Round ();
		PlayerPrefs.SetInt ("goal", 2);
		Collider ball = round.ball.GetComponent<Collider> ();
		Animation play = round.ball.GetComponent<Animation> ();
		for (int i = 0; i < 2; i++) {
			ball.attachedRigidbody.velocity = Vector3.forward;
			play.isPlaying = false;
			round.gameObject.SendMessage ("OnTriggerEnter", ball);
			Assert.Equal (0, ball.attachedRigidbody.velocity.z);
			Assert.True (play.isPlaying);
		}
		Frames (round.gameObject, 1);
		Assert.Null (round.total.text);
		round.gameObject.SendMessage ("OnTriggerEnter", ball);
		Assert.Null (round.ball.GetComponent<Collider> ());
		Assert.Equal (new string[] { "lbt", "lbt" }, round.LostBallAnimator.triggers);
		// Update runs every frame; the round's points are added once.
		Frames (round.gameObject, 2);
		Assert.Equal ("Score:2", round.score.text);
		Assert.Equal ("Points:20", round.points.text);
		Assert.Equal ("Total Points:50", round.total.text);
		Assert.Contains ("got", round.goan.triggers);
	}
	[Fact]
	public void TheTotalIsResetOnlyOnTheFirstRunAndEachLoadHasThreeBalls () {
		PlayerPrefs.SetInt ("first", 0);
		PlayerPrefs.SetInt ("total", 50);
		PlayerPrefs.SetInt ("ballok", 5);
		Round ();
		Assert.Equal (0, PlayerPrefs.GetInt ("total"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ballok"));
		PlayerPrefs.SetInt ("total", 30);
		PlayerPrefs.SetInt ("balls", 0);
		Round ();
		Assert.Equal (30, PlayerPrefs.GetInt ("total"));
		Assert.Equal (3, PlayerPrefs.GetInt ("balls"));
	}

	[Fact]
	public void GoalsOfTheRoundAreScoredAndANewLoadStartsAtNone () {
		PlayerPrefs.SetInt ("first", 1986);
		PlayerPrefs.SetInt ("total", 10);
		GameObject goal = new GameObject ("goal zone");
		goal.AddComponent<GoalCounter> ();
		goal.SendMessage ("Start");
		restrart round = Round ();
		Collider ball = round.ball.GetComponent<Collider> ();
		goal.SendMessage ("OnTriggerEnter", ball);
		goal.SendMessage ("OnTriggerEnter", Make ("keeper", 0).AddComponent<Collider> ());
		goal.SendMessage ("OnTriggerEnter", ball);
		for (int i = 0; i < 3; i++) {
			round.gameObject.SendMessage ("OnTriggerEnter", ball);
		}
		Frames (round.gameObject, 1);
		Assert.Equal ("Score:2", round.score.text);
		Assert.Equal ("Points:20", round.points.text);
		Assert.Equal ("Total Points:30", round.total.text);
		goal.SendMessage ("Start");
		Assert.Equal (0, PlayerPrefs.GetInt ("goal"));
	}

	// Job 7: the stadium and team saved by the menu.
	static string Shown (int saha, int player) {
		PlayerPrefs.SetInt ("saha", saha);
		PlayerPrefs.SetInt ("player", player);
		selectplayer select = new GameObject ("select").AddComponent<selectplayer> ();
		// The scene starts with the stadiums shown and the teams hidden.
		foreach (FieldInfo f in typeof (selectplayer).GetFields ()) {
			GameObject go = new GameObject (f.Name);
			go.SetActive (f.Name.StartsWith ("stad"));
			f.SetValue (select, go);
		}
		select.gameObject.SendMessage ("Start");
		string shown = "";
		foreach (FieldInfo f in typeof (selectplayer).GetFields ()) {
			if (((GameObject)f.GetValue (select)).activeSelf) {
				shown += f.Name + " ";
			}
		}
		return shown;
	}
	[Fact]
	public void TheSavedStadiumAndTeamAreShown () {
		Assert.Equal ("IconPlayer1 IconPlayer2 IconPlayer3 IconPlayer4 IconPlayer5 stad2 ", Shown (2, 3));
	}
	[Fact]
	public void AStadiumOutside1To3LeavesTheSceneAsItIs () {
		Assert.Equal ("stad stad2 stad3 ", Shown (4, 0));
	}
}
