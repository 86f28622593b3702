// The example: does the engine's part for the game's scripts. It builds the levels, feeds typed
// clicks, runs frames and prints the screen.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Prefab handed to the level-0 spawner; it stays out of Engine.live, so only its clones take
	/// part in frames.
	/// </summary>
	static GameObject gameplayManager;

	public static void Main ()
	{
		// The manager's prefab: in no level, so it neither updates nor is found.
		gameplayManager = new GameObject ("GameplayManager");
		Engine.live.Remove (gameplayManager);
		// Added after the removal, so Attach finds the object outside Engine.live and sends no
		// Awake to the prefab's script.
		gameplayManager.AddComponent<GameplayManagerScript> ();

		// Must be set before the first frame, because Frame calls buildLevel when it finishes a
		// pending load.
		Engine.buildLevel = Build;
		// Only records index 0; the level is built at the end of the first frame that Draw runs.
		Application.LoadLevel (0);
		Draw ();
		string line;
		while ((line = Console.ReadLine ()) != null && line != "quit") {
			string[] words = line.Split (' ');
			if (words [0] == "click") {
				// Substring(6) keeps everything after "click ", so names with spaces such as "Main
				// Camera" still match; Find sees active objects only.
				GameObject target = GameObject.Find (line.Substring (6));
				if (target == null)
					Console.WriteLine (line.Substring (6) + " is not on screen");
				else
					Engine.Click (target);
			} else if (words [0] == "frames") {
				for (int i = int.Parse (words [1]); i > 0; i--)
					Engine.Frame ();
			} else if (words [0] == "round") {
				// Stands in for the game's own play, which the scripts don't hold.
				GameOverScript.goldWinThisRound = int.Parse (words [1]);
				GameOverScript.score = int.Parse (words [2]);
				GameOverScript.numberBonusTake = int.Parse (words [3]);
				// GameOverScript.Start reads the statics set above once level 2 is built and its
				// first frame runs.
				Application.LoadLevel (2);
			} else {
				Console.WriteLine ("commands: click NAME, frames N, round GOLD SCORE BONUSES, quit");
			}
			// Runs after every command, even an unknown one or a missed click, so each command
			// yields exactly one screen that begins with "level ".
			Draw ();
		}
		Engine.Quit ();
	}

	/// <summary>
	/// Prints the screen once a level that just loaded, or an object just created, has had its
	/// frames.
	/// </summary>
	static void Draw ()
	{
		// After LoadLevel(0), the first frame builds the level and later frames start its scripts,
		// including any they instantiate, before anything prints.
		while (Engine.Busy)
			Engine.Frame ();
		Console.WriteLine ("level " + Engine.level);
		// Engine.live keeps creation order, so objects kept from earlier levels print before the
		// new level's.
		foreach (GameObject obj in Engine.live) {
			if (!obj.activeSelf)
				continue;
			string line = obj.name + " " + Number (obj.transform.localScale.x) + "x" + Number (obj.transform.localScale.y);
			if (obj.GetComponent<TextMesh> () != null)
				line += " \"" + obj.GetComponent<TextMesh> ().text + "\"";
			if (obj.GetComponent<ParticleSystem> () != null) {
				ParticleSystem.Particle[] particles = new ParticleSystem.Particle[1000];
				int count = obj.GetComponent<ParticleSystem> ().GetParticles (particles);
				for (int i = 0; i < count; i++)
					line += " (" + Number (particles [i].position.x) + ", " + Number (particles [i].position.y) + ")";
			}
			Console.WriteLine (line);
		}
	}

	static string Number (float value)
	{
		// Up to two decimals, trailing zeros dropped, point as separator: 1.30 prints "1.3" and 1
		// prints "1".
		return value.ToString ("0.##", CultureInfo.InvariantCulture);
	}

	static void Build (int level)
	{
		// Every level gets a camera because Engine.Frame takes the click ray from Camera.main.
		Make ("Main Camera", 0, 0).AddComponent<Camera> ();
		if (level == 0) {
			Make ("GameplayManagerSpawner", 0, 0).AddComponent<InstantiateGameplayManager> ().gmObj = gameplayManager;
			Make ("MainMenu", 0, 0).AddComponent<MainMenuScript> ().txtList = new GameObject[] { Text ("TxtGold", 0, 6) };
			Goals ();
			GameObject[] buttons = Buttons (-4, "BtnPlay", "BtnShop", "BtnReset");
			buttons [0].AddComponent<PlayScript> ();
			buttons [1].AddComponent<ShopBtnScript> ();
			buttons [2].AddComponent<ResetBtnScrpt> ();
		} else if (level == 1) {
			Make ("2D Character", 0, 0);
			GameObject gold = Make ("GoldParticle", 0, 0);
			gold.AddComponent<GoldParticleScript> ();
			// Four particles at the corners: i=0 gives (-2,-3), i=1 (2,-3), i=2 (-2,3) and i=3
			// (2,3); a lifetime of 5 keeps SetParticles from dropping them.
			ParticleSystem.Particle[] particles = new ParticleSystem.Particle[4];
			for (int i = 0; i < 4; i++)
				particles [i] = new ParticleSystem.Particle { position = new Vector3 (i % 2 * 4 - 2, i / 2 * 6 - 3, 0), lifetime = 5 };
			gold.AddComponent<ParticleSystem> ().SetParticles (particles, 4);
		} else if (level == 2) {
			Make ("GameOver", 0, 0).AddComponent<GameOverScript> ();
			Goals ();
			GameObject[] buttons = Buttons (-4, "BtnPlay", "BtnShop");
			buttons [0].AddComponent<PlayScript> ();
			buttons [1].AddComponent<ShopBtnScript> ();
		} else if (level == 3) {
			ShopScript shop = Make ("Shop", 0, 0).AddComponent<ShopScript> ();
			shop.menuList = Buttons (4, "BtnMenuUpgrade", "BtnMenuSkin", "BtnMenuMoney");
			shop.bonusList = Buttons (2, "Bonus1", "Bonus2", "Bonus3", "Bonus4");
			shop.skinList = Buttons (0, "Skin1", "Skin2");
			shop.moneyList = Buttons (-2, "Money1", "Money2");
			shop.goldTxt = Text ("TxtGold", 0, 6);
			Buttons (-4, "BtnMenuBuy", "BtnQuit");
		}
	}

	static GameObject Make (string name, float x, float y)
	{
		GameObject obj = new GameObject (name);
		obj.transform.position = new Vector3 (x, y, 0);
		return obj;
	}

	static GameObject Text (string name, float x, float y)
	{
		GameObject obj = Make (name, x, y);
		obj.AddComponent<TextMesh> ();
		return obj;
	}

	static void Goals ()
	{
		Text ("TxtMultiplicate", -8, 6);
		for (int i = 1; i <= 3; i++)
			Text ("Objectif" + i + "DetailTxt", 8, 7 - i);
	}

	/// <summary>
	/// A row of clickables, centred, five units apart so that no two boxes overlap.
	/// </summary>
	static GameObject[] Buttons (float y, params string[] names)
	{
		GameObject[] row = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			// x = (i - (n-1)/2) × 5, so four names give -7.5, -2.5, 2.5 and 7.5.
			row [i] = Make (names [i], (i - (names.Length - 1) / 2f) * 5, y);
			// Physics.Raycast hits only objects with a Collider, testing a box the size of the
			// object's scale around its position.
			row [i].AddComponent<Collider> ();
		}
		return row;
	}
}
