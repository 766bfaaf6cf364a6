using UnityEngine;

/// <summary>
/// Trigger zone in the goal mouth that counts each ball entering it as a goal.
/// </summary>
public class GoalCounter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Each scene load starts a new round at 0 goals, as restrart starts it with 3 balls.
		PlayerPrefs.SetInt ("goal", 0);
	}
	void OnTriggerEnter(Collider col) {
		if (col.tag == "ball") {
			PlayerPrefs.SetInt ("goal", PlayerPrefs.GetInt ("goal") + 1);
		}
	}
}
