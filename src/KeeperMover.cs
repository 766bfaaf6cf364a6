/*
 * Patrols a keeper sideways at a random speed between x bounds and tips it while the ball is in
 * this trigger, righting it after the ball leaves. Update counts frames and moves the keeper in
 * steps: every 11 frames for the "keeper" tag and every 21 otherwise.
 */
using UnityEngine;

public class KeeperMover : MonoBehaviour {
	public GameObject Keeper;
	public bool RotateLeft,RotateRight;
	public float MoveSpeed = 0.2f;
	public float OffsetY;
	public float OffsetZ;
	public Vector3 ball;

	public int time;

	public bool CanRandomize=true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		time++;
		if (RotateLeft) {
			Keeper.transform.RotateAround (Keeper.transform.position, Vector3.left, 20.0f);
		} 



		if (RotateRight) {
			// This is the same return-to-zero turn about x that the blocker uses.
			Keeper.transform.RotateAround (Keeper.transform.position, Vector3.right, 360F - Keeper.transform.eulerAngles.x);
		}
		// Objects tagged "mid" turn at ±3 and all others at ±1; past a bound, a new speed of 0.1
		// to 0.3 toward the centre is drawn every frame until the keeper is back inside.
		if (Keeper.tag == "mid") {
			if (Keeper.transform.position.x <= -3.0f) {
				MoveSpeed = Random.Range (0.1f, 0.3f);

			} 
			if (Keeper.transform.position.x >=3.0f) {
				MoveSpeed = Random.Range (-0.1f, -0.3f);

			} 
		} else {
			if (Keeper.transform.position.x <= -1.0f) {
				MoveSpeed = Random.Range (0.1f, 0.3f);

			} 
			if (Keeper.transform.position.x >=1.0f) {
				MoveSpeed = Random.Range (-0.1f, -0.3f);

			} 
		}
		if (Keeper.tag == "keeper") {
			if (time > 10) {
				Keeper.transform.position = new Vector3 (Keeper.transform.position.x + MoveSpeed, Keeper.transform.position.y, Keeper.transform.position.z);					
				time = 0;
			}
		} else {
			if (time > 20) {
				Keeper.transform.position = new Vector3 (Keeper.transform.position.x + MoveSpeed, Keeper.transform.position.y, Keeper.transform.position.z);					
				time = 0;
			}
		}
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "ball") {
			RotateLeft = true;
			RotateRight = false;
		}
	}
	void OnTriggerStay(Collider col){
		if (col.tag == "ball") {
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
