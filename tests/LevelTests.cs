/*
 * Checks lives and restarts through the host from the printed status lines and output. It covers
 * the ground and crashes, game over and its restart, moving between levels and the menu, pause,
 * quitting, and InappPurchases' Buy.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void GroundCostsALifeAndRestartsTheLevelUntilTheGameIsOver()
	{
		string[] screens = Game.Screens(Game.Play("click MainMenu Play; hit kite1 kite2; wait 0.7; tap; wait 4; tap; wait 4; tap; wait 4; wait 0.5; wait 2; click GamePlayUI RestartGame; tap; wait 0.3"));
		// After the first fall a life goes and the level restarts with kite2 back, while the score
		// of 5 stays.
		Assert.Contains("KiteFlying | Score: 5 | Life: 2 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 | dialogs | volume 1 |", screens[5]);
		Assert.Contains("KiteFlying | Score: 5 | Life: 1 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 | dialogs | volume 1 |", screens[7]);
		// At 0 lives the kite stays on the ground at y -0.30 and nothing restarts; GameOver shows
		// 0.5 to 2.5 s later with the volume at 0, and RestartGame brings back 0 points and 3
		// lives.
		Assert.Contains("Score: 5 | Life: 0 | kite (0.00, -0.30) | rivals kite2 kite3 kite4 kite5 | dialogs | volume 1 |", screens[9]);
		Assert.Contains("Life: 0 | kite (0.00, -0.30) | rivals kite2 kite3 kite4 kite5 | dialogs | volume 1 |", screens[10]);
		Assert.Contains("Life: 0 | kite (0.00, -0.30) | rivals kite2 kite3 kite4 kite5 | dialogs GameOver | volume 0 |", screens[11]);
		Assert.Equal("KiteFlying | Score: 0 | Life: 3 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 | dialogs | volume 1 | timeScale 1", screens[12]);
		Assert.True(Game.KiteY(screens[14]) > 2.1f);
		// Held down on the ground before a tap, the level does not restart, and only one life goes.
		screens = Game.Screens(Game.Play("click MainMenu Play; axis Vertical -1; wait 0.05; axis Vertical 0; wait 0.1"));
		Assert.Contains("Life: 2 | kite (0.00, -0.30) |", screens[^1]);
	}

	[Fact]
	public void CrashRestartsTheLevelKeepingLivesWhichOnlyRestartAndTheMenuReset()
	{
		string[] screens = Game.Screens(Game.Play("click MainMenu Play; hit kite1 kite2; wait 0.7; hit Kiteobject rival2; tap; wait 0.5; hit Kiteobject rival2; wait 0.1"));
		// A crash before the kite is freed changes nothing; after the tap, the same crash restarts
		// the level with kite2 back and keeps the score and all three lives.
		Assert.Contains("Score: 5 | Life: 3 | kite (0.00, 2.00) | rivals kite3 kite4 kite5 |", screens[4]);
		Assert.Contains("Score: 5 | Life: 3 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 |", screens[^1]);
		screens = Game.Screens(Game.Play("click MainMenu Play; hit kite1 kite2; wait 0.7; tap; wait 4; click GamePlayUI NextLevel; click GamePlayUI Restart"));
		// NextLevel keeps the score and lives, and Restart sets them back to 0 and 3.
		Assert.Contains("KiteFlying 1 | Score: 5 | Life: 2 |", screens[6]);
		Assert.Contains("KiteFlying 1 | Score: 0 | Life: 3 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 kite6 kite7 |", screens[7]);
		string output = Game.Play("click MainMenu Play; hit kite1 kite2; wait 0.7; tap; wait 4; click GamePlayUI MianMenu; click MainMenu Play; click GamePlayUI Play");
		screens = Game.Screens(output);
		Assert.Contains("ads: hide banner ADMOB_BANNER_ID", output);
		// MianMenu hides the banner and opens the menu, and Play from there starts over at 0
		// points and 3 lives.
		Assert.Equal("MainMenu | dialogs | volume 1 | timeScale 1", screens[6]);
		Assert.Contains("KiteFlying | Score: 0 | Life: 3 |", screens[7]);
		Assert.Contains("KiteFlying | Score: 0 | Life: 3 |", screens[8]);
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilPressedAgain()
	{
		string[] screens = Game.Screens(Game.Play("click MainMenu Play; hit kite1 kite2; click GamePlayUI Pause; wait 1"));
		// While paused, game time stands still, so one second of frames does not finish the cut,
		// and the pause button gives way to play.
		Assert.Contains("Score: 0 | Life: 3 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 | dialogs | volume 0 | timeScale 0", screens[^1]);
		Assert.True(GameObject.Find("play"));
		Assert.False(GameObject.Find("pause"));
		screens = Game.Screens(Game.Play("click MainMenu Play; hit kite1 kite2; click GamePlayUI Pause; wait 1; click GamePlayUI Pause; wait 0.7"));
		Assert.Contains("Score: 5 | Life: 3 | kite (0.00, 2.00) | rivals kite3 kite4 kite5 | dialogs | volume 1 | timeScale 1", screens[^1]);
		Assert.False(GameObject.Find("play"));
		Assert.True(GameObject.Find("pause"));
		// Leaving for the menu while paused lets the next level run.
		screens = Game.Screens(Game.Play("click MainMenu Play; click GamePlayUI Pause; click GamePlayUI MianMenu; click MainMenu Play; hit kite1 kite2; wait 0.7"));
		// Leaving for the menu while paused leaves the time scale back at 1, so the next level's
		// cut completes.
		Assert.Contains("Score: 5 | Life: 3 | kite (0.00, 2.00) | rivals kite3 kite4 kite5 | dialogs | volume 1 | timeScale 1", screens[^1]);
	}

	[Fact]
	public void QuitGameShowsAnInterstitialAndQuitsThreeSecondsLater()
	{
		string output = Game.Play("click MainMenu Play; click GamePlayUI QuitGame; wait 2.9; wait 0.2; wait 1");
		string[] screens = Game.Screens(output);
		// The quit falls 2.9 to 3.1 s after QuitGame, inside the wait 0.2, so that command prints
		// no line and the last wait is never read.
		Assert.Equal(4, screens.Length);
		Assert.Contains("ads: interstitial ADMOB_INTERSTITIAL_ID\n" + screens[2], output);
		Assert.EndsWith(screens[3] + "\nquit\n", output);
	}

	[Fact]
	public void BuyingDoesNothing()
	{
		string output = Game.Play("click InappPurchases Buy coins");
		// Buying changes nothing on screen: there is only the start line and the line after the
		// click.
		Assert.Equal("MainMenu | dialogs | volume 1 | timeScale 1\nMainMenu | dialogs | volume 1 | timeScale 1\n", output);
	}
}
