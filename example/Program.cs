// Does the engine's part for the scene's scripts: lays the scene out as a scene file would, sends
// Start, Update and the trigger and collision messages, and prints what the screen would show.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's objects, laid out and wired as the scene file would, loaded with Start on each.
/// </summary>
public class Scene {
	// The goal mouth is 7.32 wide, centred on x 0, on the line z 20.
	public const float GoalWidth = 7.32f;
	public BallKicker kicker;
	public Collider ball;
	public GameObject foot;
	public BlockerPositioner wall;
	public KeeperMover keeper;
	public GameObject goal;
	public restrart round;
	public selectplayer select;
	GameObject[] scripted;

	static GameObject Make (string name, string tag, float z) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.position = new Vector3 (0, 0, z);
		return go;
	}

	public Scene () {
		GameObject ballObject = Make ("ball", "ball", 0);
		kicker = ballObject.AddComponent<BallKicker> ();
		kicker.Body = ballObject.AddComponent<Rigidbody> ();
		ball = ballObject.AddComponent<Collider> ();
		ballObject.AddComponent<Animation> ();
		foot = Make ("foot", "foot", -1);
		wall = Make ("wall zone", "Untagged", 9).AddComponent<BlockerPositioner> ();
		wall.Blocker = Make ("blocker", "Untagged", 9);
		keeper = Make ("keeper zone", "Untagged", 19).AddComponent<KeeperMover> ();
		keeper.Keeper = Make ("keeper", "keeper", 19);
		goal = Make ("goal zone", "Untagged", 20);
		goal.AddComponent<GoalCounter> ();
		round = Make ("lost-ball zone", "Untagged", 25).AddComponent<restrart> ();
		round.ball = ballObject;
		round.lostball = new GameObject ("lost ball");
		round.lostball.AddComponent<Animator> ();
		round.gameover = new GameObject ("game over");
		round.gameover.AddComponent<Animator> ();
		round.score = new GameObject ("score").AddComponent<Text> ();
		round.points = new GameObject ("points").AddComponent<Text> ();
		round.total = new GameObject ("total").AddComponent<Text> ();
		select = new GameObject ("select").AddComponent<selectplayer> ();
		// The stadiums start shown and the teams hidden.
		foreach (FieldInfo f in typeof (selectplayer).GetFields ()) {
			GameObject go = new GameObject (f.Name);
			go.SetActive (f.Name.StartsWith ("stad"));
			f.SetValue (select, go);
		}
		scripted = new GameObject[] { ballObject, wall.gameObject, keeper.gameObject, goal, round.gameObject, select.gameObject };
		Send ("Start");
	}

	// Sends a message to every scripted object, as Unity sends Start once and Update each frame.
	public void Send (string message) {
		foreach (GameObject go in scripted) {
			go.SendMessage (message);
		}
	}

	// The names of the stadium and players shown.
	public string Shown () {
		string shown = "";
		foreach (FieldInfo f in typeof (selectplayer).GetFields ()) {
			if (((GameObject)f.GetValue (select)).activeSelf) {
				shown += f.Name + " ";
			}
		}
		return shown.Trim ();
	}

	// One shot at x on the goal line: the kick, the wall, the keeper, the goal mouth when |x| is under
	// half the goal's width, then the lost-ball zone. Returns what the screen shows of it.
	public string Shoot (float x) {
		// At the last ball restrart destroys its collider: Unity sends it no more collisions or triggers.
		if (ball.GetComponent<Collider> () == null) {
			return "no ball";
		}
		ball.transform.position = Vector3.zero;
		kicker.Body.velocity = Vector3.zero;
		// The foot stands behind the ball, on the line to the goal at x.
		foot.transform.position = new Vector3 (x, 0, 20) * -0.05f;
		kicker.gameObject.SendMessage ("OnCollisionEnter", new Collision (foot));
		Vector3 v = kicker.Body.velocity;
		string shown = "velocity (" + v.x.ToString ("0.00") + ", " + v.y.ToString ("0.00") + ", " + v.z.ToString ("0.00") + ")";
		shown += "; wall " + Pass (wall.gameObject, wall.Blocker.transform, x, 9);
		shown += "; keeper " + Pass (keeper.gameObject, keeper.Keeper.transform, x, 19);
		bool scored = Mathf.Abs (x) < GoalWidth / 2;
		if (scored) {
			ball.transform.position = new Vector3 (x, 0, 20);
			goal.SendMessage ("OnTriggerEnter", ball);
		}
		ball.transform.position = new Vector3 (x, 0, 25);
		round.gameObject.SendMessage ("OnTriggerEnter", ball);
		Send ("Update");
		return shown + (scored ? "; goal" : "; miss") + "; balls left " + PlayerPrefs.GetInt ("balls");
	}

	// The ball enters a zone, stays three frames and leaves; returns the x and tilt of what the zone moves.
	string Pass (GameObject zone, Transform moved, float x, float z) {
		ball.transform.position = new Vector3 (x, 0, z);
		zone.SendMessage ("OnTriggerEnter", ball);
		for (int i = 0; i < 3; i++) {
			zone.SendMessage ("OnTriggerStay", ball);
			Send ("Update");
		}
		zone.SendMessage ("OnTriggerExit", ball);
		return "x " + moved.position.x.ToString ("0.00") + " tilt " + moved.eulerAngles.x;
	}
}

/// <summary>
/// Plays one round. Arguments: the stadium and team the menu saves, then the x of each shot at the goal.
/// </summary>
public class Program {
	static void Main (string[] args) {
		PlayerPrefs.SetInt ("saha", int.Parse (args [0]));
		PlayerPrefs.SetInt ("player", int.Parse (args [1]));
		// This scene follows the menu, scene 0.
		Application.loadedLevel = 1;
		Scene scene = new Scene ();
		Console.WriteLine ("Shown: " + scene.Shown ());
		for (int i = 2; i < args.Length; i++) {
			Console.WriteLine ("Shot at x " + args [i] + ": " + scene.Shoot (float.Parse (args [i])));
		}
		Console.WriteLine (scene.round.score.text);
		Console.WriteLine (scene.round.points.text);
		Console.WriteLine (scene.round.total.text);
		Input.keysDown.Add (KeyCode.Escape);
		scene.Send ("Update");
		Input.keysDown.Clear ();
		Console.WriteLine ("Escape: scene " + Application.loadedLevel + " loads");
	}
}
