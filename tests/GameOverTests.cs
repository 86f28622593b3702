/*
 * Adds a GameOverScript to a new object and runs one engine frame, which calls its Start after the
 * saved file and statics are set.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameOverTests {

	[Fact]
	public void BanksTheRoundsGoldTimesTheMultiplierAndSavesANewHiscore ()
	{
		File.Delete ("PlayerPrefs.txt");
		Engine.live.Clear ();
		PlayerPrefs.SetInt ("AllGold", 100);
		PlayerPrefs.SetInt ("HiScore", 3000);
		GameplayManagerScript.multiplicate = 2;
		GameOverScript.goldWinThisRound = 40;
		GameOverScript.score = 3500;
		new GameObject ("GameOver").AddComponent<GameOverScript> ();
		Engine.Frame ();
		// 100 saved plus 40 × 2 gives 180.
		Assert.Equal (180, GameOverScript.allGold);
		Assert.Equal (180, PlayerPrefs.GetInt ("AllGold"));
		Assert.True (GameOverScript.newHiscore);
		Assert.Equal (3500, PlayerPrefs.GetInt ("HiScore"));

		GameOverScript.score = 3500;
		// The first script has already started, so this frame runs only the new one's Start: 180 +
		// 80 = 260, and 3500 is not above the saved 3500.
		new GameObject ("GameOver").AddComponent<GameOverScript> ();
		Engine.Frame ();
		Assert.False (GameOverScript.newHiscore);
		Assert.Equal (260, PlayerPrefs.GetInt ("AllGold"));
	}
}
