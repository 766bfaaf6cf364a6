/*
 * Pushes the ball away from anything tagged "foot" that it hits, and nudges it forward when it has
 * stalled along z.
 */
using UnityEngine;
using UnityEngine.UI;
public class BallKicker : MonoBehaviour {
	public Rigidbody Body;
	public GameObject orta;
	public float speed;
	public Slider SpeedSlider;
	public Slider SecondSlider;
	public int FrameCounter=1;
	public Vector3 StartPosition;
	public Vector3 CheckPosition;
	// Use this for initialization
	void Start () {
		StartPosition = Body.transform.position;
	}
	
	void OnCollisionEnter(Collision c){
		if (c.gameObject.tag == "foot") {
			Vector3 dir=(c.gameObject.transform.position-transform.position);
			dir=-dir.normalized;
			Body.AddForce(dir*200);

		}
	}
	void Update () {
		FrameCounter++;
		if (FrameCounter == 100) {
			StartPosition = Body.transform.position;
		}
		if (FrameCounter == 200) {
			FrameCounter = 0;
			CheckPosition = Body.transform.position;
			// The reference z is taken at frame 100 and checked at frame 200, so moving less than
			// 0.3 over those 100 frames counts as stalled.
			if (Mathf.Abs (StartPosition.z - CheckPosition.z) < 0.3f) {
				Body.AddForce (Vector3.forward * 50);
			}

		}
	}
}
