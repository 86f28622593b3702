/*
 * Holds the goal multiplier, the four bonus levels and three goal flags for the whole session,
 * loading them from PlayerPrefs on wake and saving them on quit. Each frame it finds the goal text
 * objects in the current scene, writes the current tier's goals, and sets a flag to 1 once the
 * GameOverScript results meet that goal. When all three flags are 1 the multiplier rises by one
 * and the flags reset, which moves play to the next tier's goals. The shop reads and raises the
 * static bonus levels.
 */
using UnityEngine;

public class GameplayManagerScript : MonoBehaviour {

	/// <summary>
	/// Static, so the shop and any other script read the same value without holding a reference to
	/// this object.
	/// </summary>
	public static int multiplicate = 1;

	public static int levelBonus1 = 1;
	public static int levelBonus2 = 1;
	public static int levelBonus3 = 1;
	public static int levelBonus4 = 1;

	/// <summary>
	/// Each goal flag is 0 while open and 1 once met for the current multiplier tier.
	/// </summary>
	public int objectif1;
	public int objectif2;
	public int objectif3;

	public GameObject objectif1Txt;
	public GameObject objectif2Txt;
	public GameObject objectif3Txt;

	public GameObject multiplicateTxt;



	public bool canSave;

	void Awake()
	{
		// Keeps one manager alive across scene loads; the goal text objects below belong to
		// scenes, so they are looked up again each frame.
		DontDestroyOnLoad(transform.gameObject);

		// GetInt returns 0 for a key that was never saved, so a first launch reads all zeros and
		// the clamps below lift the multiplier and bonus levels to 1.
		multiplicate = PlayerPrefs.GetInt ("Multiplicate");

		levelBonus1 = PlayerPrefs.GetInt ("LevelBonus1");
		levelBonus2 = PlayerPrefs.GetInt ("LevelBonus2");
		levelBonus3 = PlayerPrefs.GetInt ("LevelBonus3");
		levelBonus4 = PlayerPrefs.GetInt ("LevelBonus4");

		objectif1 = PlayerPrefs.GetInt ("Objectif1");
		objectif2 = PlayerPrefs.GetInt ("Objectif2");
		objectif3 = PlayerPrefs.GetInt ("Objectif3");

		if(multiplicate <= 1)
			multiplicate = 1;


		if(levelBonus1 < 1)
			levelBonus1 = 1;
		if(levelBonus2 < 1)
			levelBonus2 = 1;
		if(levelBonus3 < 1)
			levelBonus3 = 1;
		if(levelBonus4 < 1)
			levelBonus4 = 1;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Find returns null in scenes without these objects, so every text write below checks for
		// null first.
		objectif1Txt = GameObject.Find ("Objectif1DetailTxt");
		objectif2Txt = GameObject.Find ("Objectif2DetailTxt");
		objectif3Txt = GameObject.Find ("Objectif3DetailTxt");
		multiplicateTxt = GameObject.Find ("TxtMultiplicate");

		if (multiplicateTxt != null) {
						multiplicateTxt.GetComponent<TextMesh> ().text = "X " + multiplicate;
		}
		// This runs before the tier checks, so after a rise the new tier's checks run later in
		// this same frame against the same round results.
		if (objectif1 == 1 && objectif2 == 1 && objectif3 == 1) {
				multiplicate++;
				objectif1 = 0;
				objectif2 = 0;
				objectif3 = 0;
		}


			#region multiplicate1
		if (objectif1Txt != null && multiplicate == 1) {
			objectif1Txt.GetComponent<TextMesh> ().text = "Ramasser 50 Gold en une partie";

		}
		// Gold from the round is scaled by the multiplier before the check: at tier 1 a round with
		// 50 gold completes it, while the tier 2 check needs 100 raw gold to reach 200.
		if(objectif1 == 0 && multiplicate == 1 && GameOverScript.goldWinThisRound*GameplayManagerScript.multiplicate >= 50)
		{

			objectif1 = 1;
		}

		if (objectif2Txt != null && multiplicate == 1) {
			objectif2Txt.GetComponent<TextMesh> ().text = "Faire un score de 5000";
			
		}
		if(objectif2 == 0 && multiplicate == 1 && GameOverScript.score >= 5000)
		{
			
			objectif2 = 1;
		}

		if (objectif3Txt != null && multiplicate == 1) {
			objectif3Txt.GetComponent<TextMesh> ().text = "Avoir un total de 200 Gold";
			
		}
		if(objectif3 == 0 && multiplicate == 1 && GameOverScript.allGold >= 200)
		{
			
			objectif3 = 1;
		}
			#endregion

			#region multiplicate2
		if (objectif1Txt != null && multiplicate == 2) {
			objectif1Txt.GetComponent<TextMesh> ().text = "Avoir un nouveau HISCORE " + PlayerPrefs.GetInt ("HiScore");
	
		}
		if(objectif1 == 0 && multiplicate == 2 && GameOverScript.newHiscore == true)
		{
			
			objectif1 = 1;
		}
		
		if (objectif2Txt != null && multiplicate == 2) {
			objectif2Txt.GetComponent<TextMesh> ().text = "Recuperer 200 Gold en une partie";
			
		}
		if(objectif2 == 0 && multiplicate == 2 && GameOverScript.goldWinThisRound*GameplayManagerScript.multiplicate >= 200)
		{
			
			objectif2 = 1;
		}
		
		if (objectif3Txt != null && multiplicate == 2) {
			objectif3Txt.GetComponent<TextMesh> ().text = "Récuperer 3 bonus en une partie";
			
		}
		if(objectif3 == 0 && multiplicate == 2 && GameOverScript.numberBonusTake >= 3)
		{
			
			objectif3 = 1;
		}
			#endregion

			#region multiplicate3
		if (objectif1Txt != null && multiplicate == 3) {
			objectif1Txt.GetComponent<TextMesh> ().text = "Ramasser 400 Gold en une partie";
		}
		if(objectif1 == 0 && multiplicate == 3 && GameOverScript.goldWinThisRound*GameplayManagerScript.multiplicate >= 400)
		{
			
			objectif1 = 1;
		}
		
		if (objectif2Txt != null && multiplicate == 3) {
			objectif2Txt.GetComponent<TextMesh> ().text = "Acheter une amelioration de bonus";
		}
		// Met as soon as any bonus level is above 1, including levels bought before reaching this
		// tier.
		if(objectif2 == 0 && multiplicate == 3)
		{
			if(levelBonus1 > 1 || levelBonus2 > 1 || levelBonus3 > 1 || levelBonus4 > 1)
				objectif2 = 1;
		}
		
		if (objectif3Txt != null && multiplicate == 3) {
			objectif3Txt.GetComponent<TextMesh> ().text = "Avoir un total de 500 Gold";
		}
		if(objectif3 == 0 && multiplicate == 3 && GameOverScript.allGold >= 500)
		{
			
			objectif3 = 1;
		}
			#endregion


		// Runs after the tier blocks, so a met goal shows this text in place of its description
		// every frame.
		if (objectif1 == 1) {
			if(objectif1Txt != null)
			{
				objectif1Txt.GetComponent<TextMesh>().text = "Objectif Completed";
			}
		}


		if (objectif2 == 1) {
			if(objectif2Txt != null)
			{
				objectif2Txt.GetComponent<TextMesh>().text = "Objectif Completed";
			}
		}

		if (objectif3 == 1) {
			if(objectif3Txt != null)
			{
				objectif3Txt.GetComponent<TextMesh>().text = "Objectif Completed";
			}
		}

	
	}
	/// <summary>
	/// Progress is written on quit (the shop also saves each bonus level it sells), so a crash or
	/// forced stop loses goal and multiplier changes since launch.
	/// </summary>
	void OnApplicationQuit()
	{
		PlayerPrefs.SetInt ("Multiplicate", multiplicate);
		
		PlayerPrefs.SetInt ("LevelBonus1", levelBonus1);
		PlayerPrefs.SetInt ("LevelBonus2", levelBonus2);
		PlayerPrefs.SetInt ("LevelBonus3", levelBonus3);
		PlayerPrefs.SetInt ("LevelBonus4", levelBonus4);

		PlayerPrefs.SetInt ("Objectif1", objectif1);
		PlayerPrefs.SetInt ("Objectif2", objectif2);
		PlayerPrefs.SetInt ("Objectif3", objectif3);
	}


}
