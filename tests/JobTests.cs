/*
 * Runs Program.Main in this process on scripted input, then checks the printed screens and the
 * PlayerPrefs file. Save writes the starting progress. Run resets the engine's shared state,
 * redirects the console and splits the output into one string per screen, and Count tallies
 * matches within one screen. The engine and the scripts keep static state, so each test calls Save
 * before Run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job as a user runs it: the example on typed commands, against the real scripts.
/// </summary>
public class JobTests {

	/// <summary>
	/// Empties the saved progress, then saves each "Key=Value" given.
	/// </summary>
	static void Save (params string[] prefs)
	{
		File.Delete ("PlayerPrefs.txt");
		foreach (string pref in prefs)
			PlayerPrefs.SetInt (pref.Split ('=') [0], int.Parse (pref.Split ('=') [1]));
	}

	/// <summary>
	/// Starts the example as a new process would, on these commands; returns the screens it
	/// printed, each after its "level ".
	/// </summary>
	static string[] Run (params string[] commands)
	{
		Engine.live.Clear ();
		// Main runs again in the same process, so the statics of an earlier test would otherwise
		// carry over into this one.
		GameOverScript.goldWinThisRound = GameOverScript.score = GameOverScript.numberBonusTake = GameOverScript.allGold = 0;
		GameOverScript.newHiscore = false;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// Once the commands run out, ReadLine returns null, so Main leaves its loop and
		// Engine.Quit sends OnApplicationQuit.
		Console.SetIn (new StringReader (string.Join ("\n", commands)));
		Program.Main ();
		// The text before the first "level " is dropped, so each entry starts with its level's
		// digit. A message printed before a redraw ends up in the previous screen's entry.
		return output.ToString ().Split ("level ").Skip (1).ToArray ();
	}

	static int Count (string screen, string text)
	{
		// Occurrences equal the pieces minus one: "a x b x" split on "x" gives 3 pieces, so the
		// count is 2.
		return screen.Split (text).Length - 1;
	}

	[Fact]
	public void StartCreatesTheManagerOnceAndShowsSavedProgress ()
	{
		Save ("AllGold=120", "Multiplicate=2", "HiScore=900");
		string screen = Run () [0];
		// The prefab is outside Engine.live and never prints, so the one match is the spawner's
		// clone.
		Assert.Equal (1, Count (screen, "GameplayManager(Clone)"));
		Assert.Contains ("TxtGold 1x1 \"120\"", screen);
		Assert.Contains ("TxtMultiplicate 1x1 \"X 2\"", screen);
		Assert.Contains ("Objectif1DetailTxt 1x1 \"Avoir un nouveau HISCORE 900\"", screen);
		Assert.Contains ("Objectif2DetailTxt 1x1 \"Recuperer 200 Gold en une partie\"", screen);
		Assert.Contains ("Objectif3DetailTxt 1x1 \"Récuperer 3 bonus en une partie\"", screen);
	}

	[Fact]
	public void ButtonsOpenTheirLevelsAndTheManagerLivesOnAlone ()
	{
		Save ();
		string[] screens = Run ("click BtnShop", "click Nothing", "click BtnQuit", "click BtnPlay");
		// Screens: start 0, shop 3, the missed click redraws 3, quit returns to 0, play gives 1.
		Assert.Equal ("03301", string.Concat (screens.Select (screen => screen [0])));
		Assert.All (screens, screen => Assert.Equal (1, Count (screen, "GameplayManager(Clone)")));
		Assert.Contains ("Nothing is not on screen", screens [1]);
	}

	[Fact]
	public void GoldParticlesAreDrawnToTheCharacterAndTheObjectGoesAfterASecond ()
	{
		Save ();
		string[] screens = Run ("click BtnPlay", "frames 15", "frames 40");
		// screens[1] is drawn just after level 1 loads, screens[2] after 15 more frames and
		// screens[3] after 40 more.
		Assert.Contains ("GoldParticle 1x1 (-1.7, -2.7) (1.9, -2.7) (-1.7, 2.7) (1.9, 2.7)\n", screens [1]);
		Assert.Contains ("GoldParticle 1x1\n", screens [2]);
		Assert.DoesNotContain ("GoldParticle", screens [3]);
	}

	[Fact]
	public void GameOverBanksTheRoundAndSavesANewHiscore ()
	{
		Save ("AllGold=100", "Multiplicate=2");
		// Entry 1 is the screen after "round"; its first character is the level.
		Assert.Equal ('2', Run ("round 40 3500 0") [1] [0]);
		Assert.Equal (180, PlayerPrefs.GetInt ("AllGold"));
		Assert.Equal (3500, PlayerPrefs.GetInt ("HiScore"));
	}

	[Theory]
	[InlineData ("Multiplicate=1", "X 2", "round 50 5000 0", "round 150 0 0")]
	[InlineData ("Multiplicate=2 HiScore=1000", "X 3", "round 100 2000 3")]
	[InlineData ("Multiplicate=3 AllGold=400", "X 4", "click BtnShop", "click Bonus1", "click BtnMenuBuy", "click BtnQuit", "round 200 0 0")]
	public void ThreeCompletedGoalsRaiseTheMultiplierAndResetTheGoals (string prefs, string raised, params string[] commands)
	{
		Save (prefs.Split (' '));
		// The extra "frames 2" adds a last screen, so the screen at Length - 2 is the one after
		// the final real command.
		string[] screens = Run (commands.Append ("frames 2").ToArray ());
		Assert.Equal (3, Count (screens [screens.Length - 2], "\"Objectif Completed\""));
		Assert.Contains ("TxtMultiplicate 1x1 \"" + raised + "\"", screens [screens.Length - 1]);
		Assert.Equal (0, PlayerPrefs.GetInt ("Objectif1"));
	}

	[Fact]
	public void ProgressIsSavedOnQuitAndReadAtTheNextStart ()
	{
		Save ();
		Run ("round 50 5000 0");
		string screen = Run () [0];
		Assert.Contains ("TxtGold 1x1 \"50\"", screen);
		Assert.Equal (2, Count (screen, "\"Objectif Completed\""));
		Assert.Contains ("Objectif3DetailTxt 1x1 \"Avoir un total de 200 Gold\"", screen);
	}

	[Theory]
	[InlineData ("BtnMenuUpgrade", "Bonus1")]
	[InlineData ("BtnMenuSkin", "Skin1")]
	[InlineData ("BtnMenuMoney", "Money1")]
	public void EachShopTabShowsItsListAloneAndIsDrawnLarger (string tab, string item)
	{
		Save ();
		string screen = Run ("click BtnShop", "click BtnMenuSkin", "click " + tab).Last ();
		// The open tab is drawn at 3.5x1.5 and the other two at 3x1.
		Assert.Contains (tab + " 3.5x1.5", screen);
		Assert.Equal (2, Count (screen, " 3x1\n"));
		foreach (string listed in new [] { "Bonus1", "Skin1", "Money1" })
			Assert.Equal (listed == item, screen.Contains ("\n" + listed + " "));
	}

	[Fact]
	public void AClickedShopItemGrowsAndTheOneBeforeShrinksBack ()
	{
		Save ();
		string screen = Run ("click BtnShop", "click Bonus1", "click Bonus2").Last ();
		Assert.Contains ("Bonus1 1x1\n", screen);
		Assert.Contains ("Bonus2 1.3x1.3\n", screen);
	}

	[Theory]
	[InlineData ("Bonus1")]
	[InlineData ("Bonus2")]
	[InlineData ("Bonus3")]
	[InlineData ("Bonus4")]
	public void BuyingRaisesABonusOneLevelAClick (string bonus)
	{
		Save ("AllGold=1500");
		string[] screens = Run ("click BtnShop", "click " + bonus, "click BtnMenuBuy", "click BtnMenuBuy");
		Assert.Contains ("TxtGold 1x1 \"1200\"", screens [3]);
		// Screens 3 and 4 follow the two buys: 1500 - 300 = 1200, then 1200 - 900 = 300, and the
		// level rises from 1 to 3.
		Assert.Contains ("TxtGold 1x1 \"300\"", screens [4]);
		Assert.Equal (300, PlayerPrefs.GetInt ("AllGold"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Level" + bonus));
	}

	[Theory]
	[InlineData ("AllGold=200", "Bonus1")]
	[InlineData ("AllGold=1000", "BtnMenuBuy")]
	public void NothingIsBoughtWithoutEnoughGoldOrASelection (string gold, string selected)
	{
		Save (gold);
		string screen = Run ("click BtnShop", "click " + selected, "click BtnMenuBuy").Last ();
		// Substring(8) strips "AllGold=", leaving the unchanged amount. The cases are too little
		// gold with Bonus1 selected, and enough gold when the last click was the buy button
		// itself.
		Assert.Contains ("TxtGold 1x1 \"" + gold.Substring (8) + "\"", screen);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelBonus1"));
	}

	[Fact]
	public void ResetClearsEverySavedKeyAndQuitDoesNotWriteThemBack ()
	{
		Save ("AllGold=50", "HiScore=900", "Multiplicate=3", "LevelBonus1=2", "Objectif1=1");
		string screen = Run ("round 150 0 0", "click BtnShop", "click BtnQuit", "click BtnReset").Last ();
		Assert.Contains ("TxtMultiplicate 1x1 \"X 1\"", screen);
		Assert.Equal (0, Count (screen, "\"Objectif Completed\""));
		Assert.Equal (0, PlayerPrefs.GetInt ("AllGold"));
		Assert.Equal (0, PlayerPrefs.GetInt ("HiScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Multiplicate"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelBonus1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Objectif1"));
	}
}
