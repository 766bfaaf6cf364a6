/*
 * Tracks a round's three balls in PlayerPrefs, counting one lost each time a ball enters this
 * trigger, and shows the score panel once none remain. Start resets the ball count and, when the
 * marker key is unset, the running totals. OnTriggerEnter decrements the count and arms once, and
 * Update then adds goals×10 to the stored total once per arming.
 */
using UnityEngine;
using UnityEngine.UI;

public class restrart : MonoBehaviour {

	public GameObject lostball;
	public GameObject ball;
	public Animator LostBallAnimator;
	public Animation anball;
	public GameObject gameover;
	public Animator goan;
	public Animation lbanim;
	public bool once;
	public Text score;
	public Text points;
	public Text total;

	// Use this for initialization
	void Start () {
		anball = ball.GetComponent<Animation> ();
		anball.Play ();
		Rigidbody rb = ball.GetComponent<Rigidbody> ();
		rb.velocity = Vector3.zero;
		// The "first" key acts as a marker: until it holds this value, total and ballok are
		// zeroed.
		if (PlayerPrefs.GetInt ("first") != 1986) {
			PlayerPrefs.SetInt ("total",0);
			PlayerPrefs.SetInt("ballok",0);
			PlayerPrefs.SetInt ("first", 1986);
		}

		PlayerPrefs.SetInt ("balls", 3);
		LostBallAnimator = lostball.GetComponent<Animator> ();
		goan = gameover.GetComponent<Animator> ();
		once = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("balls") <= 0) {
			int point = PlayerPrefs.GetInt ("goal");
			// Each goal is worth 10 points, so 4 goals add 40 to the total.
			point = point * 10;
			int tot = PlayerPrefs.GetInt ("total");
			tot = tot + point;
			score.text = "Score:"+PlayerPrefs.GetInt ("goal");
			points.text = "Points:"+PlayerPrefs.GetInt ("goal")*10;
			if (once) {
				PlayerPrefs.SetInt ("total", tot);
				once=false;	
			}

			total.text = "Total Points:"+PlayerPrefs.GetInt ("total");
			goan.SetTrigger ("got");
		}
		
	}
	void OnTriggerEnter(Collider col) {
		if (col.tag == "ball") {
			ball = col.gameObject;
			anball = ball.GetComponent<Animation> ();
			PlayerPrefs.SetInt ("balls", PlayerPrefs.GetInt ("balls") - 1);
			if (PlayerPrefs.GetInt ("balls") <= 0) {

				Destroy (col);
				once=true;
			} else {
				LostBallAnimator.SetTrigger ("lbt");
				anball.Play ();
				col.attachedRigidbody.velocity = Vector3.zero;
			}
		}
	}
}
