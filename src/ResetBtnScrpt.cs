using UnityEngine;

public class ResetBtnScrpt : MonoBehaviour {

	void OnMouseDown()
	{
		// Clears every saved key and the last round's results, then drops the manager, which would
		// write its values back on quit; the menu reloads and makes a new one that reads the
		// cleared keys.
		PlayerPrefs.DeleteAll ();
		GameOverScript.goldWinThisRound = GameOverScript.score = GameOverScript.numberBonusTake = GameOverScript.allGold = 0;
		GameOverScript.newHiscore = false;
		Destroy (GameObject.Find ("GameplayManager(Clone)"));
		Application.LoadLevel (0);
	}
}
