/*
 * Sets up the match scene from saved choices: the "saha" PlayerPrefs value picks which of three
 * stadium objects stays active, and the "player" value switches on one five-player squad. All of
 * the work happens in Start, and Update is empty.
 */
using UnityEngine;

public class selectplayer : MonoBehaviour {

	/// <summary>
	/// Each squad has five slots, and all five are enabled together by the "player" choice in
	/// Start.
	/// </summary>
	public GameObject Team2Player1;
	public GameObject Team2Player2;
	public GameObject Team2Player3;
	public GameObject Team2Player4;
	public GameObject Team2Player5;

	public GameObject Team1Player1;
	public GameObject Team1Player2;
	public GameObject Team1Player3;
	public GameObject Team1Player4;
	public GameObject Team1Player5;

	public GameObject IconPlayer1;
	public GameObject IconPlayer2;
	public GameObject IconPlayer3;
	public GameObject IconPlayer4;
	public GameObject IconPlayer5;

	public GameObject AltPlayer1;
	public GameObject AltPlayer2;
	public GameObject AltPlayer3;
	public GameObject AltPlayer4;
	public GameObject AltPlayer5;

	public GameObject RedPlayer1;
	public GameObject RedPlayer2;
	public GameObject RedPlayer3;
	public GameObject RedPlayer4;
	public GameObject RedPlayer5;

	/// <summary>
	/// These are three stadium variants, and exactly one is shown when "saha" is 1, 2 or 3.
	/// </summary>
	public GameObject stad;
	public GameObject stad2;
	public GameObject stad3;

	public GameObject BluePlayer1;
	public GameObject BluePlayer2;
	public GameObject BluePlayer3;
	public GameObject BluePlayer4;
	public GameObject BluePlayer5;

	// Use this for initialization
	void Start () {
		// Values 1 to 3 activate one stadium and hide the other two; any other value, including
		// the 0 returned when the key is unset, leaves all three as the scene set them.
		int saha = PlayerPrefs.GetInt ("saha");
		if (saha == 1) {
			stad.SetActive (true);
			stad2.SetActive (false);
			stad3.SetActive (false);
		}
		if (saha == 2) {
			stad2.SetActive (true);
			stad.SetActive (false);
			stad3.SetActive (false);
		}
		if (saha == 3) {
			stad3.SetActive (true);
			stad2.SetActive (false);
			stad.SetActive (false);
		}
		// Choices 1 to 6 map to the Team1, Team2, Icon, Alt, Red and Blue squads; this code only
		// activates, so squads not chosen keep whatever active state the scene gives them.
		if (PlayerPrefs.GetInt ("player") == 1) {
			Team1Player1.SetActive (true);
			Team1Player2.SetActive (true);
			Team1Player3.SetActive (true);
			Team1Player4.SetActive (true);
			Team1Player5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("player") == 2) {
			Team2Player1.SetActive (true);
			Team2Player2.SetActive (true);
			Team2Player3.SetActive (true);
			Team2Player4.SetActive (true);
			Team2Player5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("player") == 3) {
			IconPlayer1.SetActive (true);
			IconPlayer2.SetActive (true);
			IconPlayer3.SetActive (true);
			IconPlayer4.SetActive (true);
			IconPlayer5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("player") == 4) {
			AltPlayer1.SetActive (true);
			AltPlayer2.SetActive (true);
			AltPlayer3.SetActive (true);
			AltPlayer4.SetActive (true);
			AltPlayer5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("player") == 4) {
			AltPlayer1.SetActive (true);
			AltPlayer2.SetActive (true);
			AltPlayer3.SetActive (true);
			AltPlayer4.SetActive (true);
			AltPlayer5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("player") == 5) {
			RedPlayer1.SetActive (true);
			RedPlayer2.SetActive (true);
			RedPlayer3.SetActive (true);
			RedPlayer4.SetActive (true);
			RedPlayer5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("player") == 6) {
			BluePlayer1.SetActive (true);
			BluePlayer2.SetActive (true);
			BluePlayer3.SetActive (true);
			BluePlayer4.SetActive (true);
			BluePlayer5.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
