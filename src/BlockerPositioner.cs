/*
 * Aligns a blocker with the ball's x while the ball is in this trigger and tips it forward, then
 * stands it back up after the ball leaves; Escape reloads scene 0. The trigger callbacks only set
 * the rotate flags, and Update applies them each frame.
 */
using UnityEngine;

public class BlockerPositioner : MonoBehaviour {

	public GameObject Blocker;
	public bool RotateLeft,RotateRight;
	public float XOffset;
	public float Jitter;
	public float Depth;
	public Vector3 ball;
	public bool CanRandomize=true;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (0);
		}
		if (RotateLeft) {
			Blocker.transform.RotateAround (Blocker.transform.position, Vector3.left, 5.0f);
		} 



		if (RotateRight) {
			// Turning by 360 minus the current x angle returns that angle to zero, provided the
			// object is rotated only about x.
			Blocker.transform.RotateAround (Blocker.transform.position, Vector3.right, 360F - Blocker.transform.eulerAngles.x);
		}
		
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "ball") {
			Jitter=Random.Range(-0.2f,0.2f);
			float ox = 0.0f;
			float ballX = col.transform.position.x;
			// Inside ±3.5 the ball's x is copied, and on the bands out to ±7.25 it is pulled 3.7
			// toward the centre, so x=5 gives 1.3; anywhere else ox stays 0.
			if (ballX > 3.5f && ballX < 7.25f) {
				ox = ballX - 3.7f;
			}
			if (ballX < 3.5f && ballX > -3.5f) {
				ox = ballX;
			}
			if (ballX > -7.25f && ballX < -3.5f) {
				ox = ballX + 3.7f;
			}
			Blocker.transform.position = new Vector3 (ox+Jitter, Blocker.transform.position.y, Blocker.transform.position.z);
			RotateLeft = true;
			RotateRight = false;
		}

	}
	void OnTriggerStay(Collider col){
		if (col.tag == "ball") {
			float shift = 0.0f;
			// Only the first stay frame after startup or an exit gets a random shift; later frames
			// use 0.
			if (CanRandomize) {
				shift = Random.Range (-0.2f, 0.2f);
				CanRandomize = false;
			}
			float ox = 0.0f;
			float ballX = col.transform.position.x;
			if (ballX > 3.5f && ballX < 7.25f) {
				ox = ballX - 3.7f;
			}
			if (ballX < 3.5f && ballX > -3.5f) {
				ox = ballX;
			}
			if (ballX > -7.25f && ballX < -3.5f) {
				ox = ballX + 3.7f;
			}
			Blocker.transform.position = new Vector3 (ox+shift, Blocker.transform.position.y, Blocker.transform.position.z);
			RotateLeft = true;
		}
	}
	void OnTriggerExit(Collider col){
		if (col.tag == "ball") {
			RotateLeft = false;
			RotateRight = true;
			CanRandomize = true;
		}
	}
}
