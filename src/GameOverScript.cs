using UnityEngine;

/// <summary>
/// Game-over scene: banks the round's gold, scaled by the multiplier, into the saved total and
/// checks the round's score against the saved hiscore.
/// </summary>
public class GameOverScript : MonoBehaviour {

	// The round's results, set before this scene loads.
	public static int goldWinThisRound;
	public static int score;
	public static int numberBonusTake;

	public static int allGold;
	public static bool newHiscore;

	// Use this for initialization
	void Start () {
		allGold = PlayerPrefs.GetInt ("AllGold") + goldWinThisRound * GameplayManagerScript.multiplicate;
		PlayerPrefs.SetInt ("AllGold", allGold);

		newHiscore = score > PlayerPrefs.GetInt ("HiScore");
		if (newHiscore)
			PlayerPrefs.SetInt ("HiScore", score);
	}
}
