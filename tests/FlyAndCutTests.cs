/*
 * Plays the levels through the host's typed commands and checks the printed status lines, the
 * output and the scene left after the last command. It covers take-off and falling, steering
 * limits, cutting a rival's string, each level's cut delay and score, level completion and the
 * Android finger rules. Screens gives the first line plus one per command, so screens[n] shows the
 * state after the n-th command.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FlyAndCutTests
{
	[Fact]
	public void TapFreesAndLiftsTheKiteItFallsBackAndTheStringFollows()
	{
		// screens[2] comes before any tap, with the kite still at y 2; screens[4] comes 0.3 s
		// after the tap and screens[5] two seconds later, with the kite falling again.
		string[] screens = Game.Screens(Game.Play("click MainMenu Play; wait 0.5; tap; wait 0.3; wait 2; tap"));
		Assert.Equal(2f, Game.KiteY(screens[2]));
		Assert.True(Game.KiteY(screens[4]) > 2.1f);
		Assert.True(Game.KiteY(screens[5]) < Game.KiteY(screens[4]));
		Assert.False(Game.Find<Rigidbody2D>("Kiteobject").isKinematic);
		Assert.True(Game.Find<Animator>("Kiteobject").enabled);
		Vector3 reel = GameObject.Find("Rollobject").transform.position, kite = GameObject.Find("Kiteobject").transform.position;
		LineRenderer line = Game.Find<LineRenderer>("kite1");
		// The string tracks the reel and the kite: its capsule sits midway between them, with
		// their distance as its height.
		Assert.Equal(reel, line.positions[0]);
		Assert.True((line.positions[1] - kite).magnitude < 0.05f);
		CapsuleCollider capsule = Game.Find<CapsuleCollider>("Collider");
		Assert.Equal(reel + (kite - reel) / 2f, capsule.transform.position);
		Assert.Equal((kite - reel).magnitude, capsule.height);
	}

	[Fact]
	public void AxesAndTiltMoveTheKiteWithinItsBounds()
	{
		string[] screens = Game.Screens(Game.Play("click MainMenu Play; axis Horizontal 1; wait 0.2; axis Horizontal -1; wait 0.2; axis Vertical 1; wait 0.2; axis Vertical 0; axis Horizontal 0; tap; tilt 1 0 0; wait 1"));
		// 0.2 s of full axis pins x at 3.20 or -3.20 and y at 8.70; after that, one second of tilt
		// moves the kite from -3.20 to -3.10.
		Assert.Contains("kite (3.20, ", screens[3]);
		Assert.Contains("kite (-3.20, ", screens[5]);
		Assert.Contains("kite (-3.20, 8.70)", screens[7]);
		Assert.Contains("kite (-3.10, ", screens[^1]);
	}

	[Fact]
	public void CrossedStringIsCutAfterTheDelay()
	{
		string output = Game.Play("click MainMenu Play; wait 0.5; hit kite1 kite2; wait 0.55; wait 0.1");
		string[] screens = Game.Screens(output);
		Assert.Contains("vibrate", output);
		// screens[4], 0.55 s after the hit, still lists kite2; screens[5], 0.1 s later, shows the
		// cut, with kite2 gone and 5 points added.
		Assert.Contains("Score: 0 | Life: 3 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 |", screens[4]);
		Assert.Contains("Score: 5 | Life: 3 | kite (0.00, 2.00) | rivals kite3 kite4 kite5 |", screens[5]);
		Assert.Contains("cut value  1", output);
		Assert.False(Game.Find<Rigidbody2D>("rival2").isKinematic);
		Assert.True(GameObject.Find("rival2").transform.position.y < 6f);
		Assert.NotNull(GameObject.Find("Sparkle Rising(Clone)"));
		MainMenu menu = Object.FindObjectOfType<MainMenu>();
		// In a level the canvas holds the only MainMenu, and its private obj field keeps the cut
		// line's object.
		Assert.Equal("kite2", ((GameObject)typeof(MainMenu).GetField("obj", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu)).name);
	}

	[Fact]
	public void FourthCutThenSixthCompleteTheLevelsAndNextLevelGoesOn()
	{
		string[] screens = Game.Screens(Game.Play("click MainMenu Play; hit kite1 kite2; wait 0.7; hit kite1 kite3; wait 0.7; hit kite1 kite4; wait 2.5; hit kite1 kite5; wait 2.5; wait 0.2; "
			+ "click GamePlayUI NextLevel; hit kite1 kite2; wait 0.4; hit kite1 kite3; wait 0.4; hit kite1 kite4; wait 0.4; hit kite1 kite5; wait 0.4; hit kite1 kite6; wait 2.5; hit kite1 kite7; wait 2.5; "
			+ "click GamePlayUI NextLevel; hit kite1 kite2; wait 0.2"));
		// Level one pays 5 a cut and completes after four cuts, with the dialog appearing 2.5 to
		// 2.7 s after the last cut and the volume at 0. The next level keeps the score, pays 8 a
		// cut and completes after six.
		Assert.Contains("Score: 15 | Life: 3 | kite (0.00, 2.00) | rivals kite5 | dialogs | volume 1 |", screens[7]);
		Assert.Contains("Score: 20 | Life: 3 | kite (0.00, 2.00) | rivals | dialogs | volume 1 |", screens[9]);
		Assert.Contains("Score: 20 | Life: 3 | kite (0.00, 2.00) | rivals | dialogs LevelComplete | volume 0 |", screens[10]);
		Assert.Equal("KiteFlying 1 | Score: 20 | Life: 3 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 kite6 kite7 | dialogs | volume 1 | timeScale 1", screens[11]);
		Assert.Contains("Score: 60 | Life: 3 | kite (0.00, 2.00) | rivals kite7 | dialogs | volume 1 |", screens[21]);
		Assert.Contains("Score: 68 | Life: 3 | kite (0.00, 2.00) | rivals | dialogs LevelComplete | volume 0 |", screens[23]);
		Assert.Contains("KiteFlying 2 | Score: 68 |", screens[24]);
		Assert.Contains("KiteFlying 2 | Score: 76 |", screens[^1]);
	}

	// Each level's cutter releases the cut string's own kite, found by its index among the kites.
	[Theory]
	[InlineData("", 2)]
	[InlineData("", 3)]
	[InlineData("", 4)]
	[InlineData("", 5)]
	[InlineData("click GamePlayUI NextLevel; ", 2)]
	[InlineData("click GamePlayUI NextLevel; ", 3)]
	[InlineData("click GamePlayUI NextLevel; ", 4)]
	[InlineData("click GamePlayUI NextLevel; ", 5)]
	[InlineData("click GamePlayUI NextLevel; ", 6)]
	[InlineData("click GamePlayUI NextLevel; ", 7)]
	public void CutReleasesTheKiteOfThatString(string level, int rival)
	{
		Game.Play("click MainMenu Play; " + level + "hit kite1 kite" + rival + "; wait 1");
		// Only the rival whose string was hit is freed, whatever its place in the level's kite
		// order.
		Assert.Equal(new[] { "rival" + rival }, GameObject.FindGameObjectsWithTag("Kite").Where(k => !k.rigidbody2D.isKinematic).Select(k => k.name));
	}

	[Theory]
	[InlineData("", 0.6f, "Score: 5")]
	[InlineData("click GamePlayUI NextLevel; ", 0.3f, "Score: 8")]
	[InlineData("click GamePlayUI NextLevel; click GamePlayUI NextLevel; ", 0.1f, "Score: 8")]
	public void EachLevelCutsAfterItsOwnDelay(string level, float delay, string score)
	{
		// wait rounds to whole frames, so float noise in delay - 0.05 does no harm: 0.55 s is 33
		// frames, and the next 0.1 s passes the delay.
		string[] screens = Game.Screens(Game.Play("click MainMenu Play; " + level + "hit kite1 kite3; wait " + (delay - 0.05f) + "; wait 0.1"));
		Assert.Contains("Score: 0 |", screens[^2]);
		Assert.Contains(score + " |", screens[^1]);
	}

	[Fact]
	public void OnAndroidAMovingFingerCutsAndNoFingerDropsTheString()
	{
		string[] screens = Game.Screens(Game.Play("click MainMenu Play; touch Moved; hit kite1 kite2; wait 0.7", android: true));
		// A moving finger keeps the string, so the cut counts and the reel's Animator runs; a
		// stationary finger turns the Animator off.
		Assert.Contains("Score: 5 | Life: 3 | kite (0.00, 2.00) | rivals kite3 kite4 kite5 |", screens[^1]);
		Assert.True(Game.Find<Animator>("Rollobject").enabled);
		Game.Play("click MainMenu Play; touch Moved; wait 0.1; touch Stationary", android: true);
		Assert.False(Game.Find<Animator>("Rollobject").enabled);
		screens = Game.Screens(Game.Play("click MainMenu Play; touch none; hit kite1 kite2; wait 0.7", android: true));
		// With no finger, the hit costs a life instead of making a cut, and the player's line
		// kite1 is gone.
		Assert.Contains("Score: 0 | Life: 2 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 |", screens[^1]);
		Assert.Null(GameObject.Find("kite1"));
		screens = Game.Screens(Game.Play("click MainMenu Play; touch none; hit kite1 kite2; wait 0.7; tap; wait 0.5; wait 4", android: true));
		// A tap then frees the kite and it falls; the ground costs a second life and restarts the
		// level with the kite at (0, 2).
		Assert.True(Game.KiteY(screens[6]) < 2f);
		Assert.Contains("Score: 0 | Life: 1 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 |", screens[7]);
	}
}
