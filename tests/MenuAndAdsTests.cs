/*
 * Two xUnit tests run Game.Play on semicolon-separated scripts of clicks and waits, then check the
 * returned text: state lines plus "ads:" lines. The first test covers the dialog, level start and
 * exit; the second covers ad setup at level start and video ads.
 */
using Xunit;

public class MenuAndAdsTests
{
	[Fact]
	public void MenuOpensInfoPlaysAndExits()
	{
		string output = Game.Play("click MainMenu InfoDialog; click MainMenu CloseDialog; click MainMenu Play; click MainMenu ExitMethod");
		string[] lines = output.Split('\n');
		Assert.StartsWith("MainMenu | dialogs | volume 1", lines[0]);
		// Index 0 shows no dialog open, index 1 shows Info open, and index 2 shows it closed
		// again.
		Assert.StartsWith("MainMenu | dialogs Info |", lines[1]);
		Assert.StartsWith("MainMenu | dialogs |", lines[2]);
		Assert.Contains("KiteFlying | Score: 0 | Life: 3 | kite (0.00, 2.00) | rivals kite2 kite3 kite4 kite5 | dialogs | volume 1 | timeScale 1", output);
		Assert.EndsWith("ads: interstitial ADMOB_INTERSTITIAL_ID\nquit\n", output);
	}

	[Fact]
	public void LevelStartShowsAdsAndCachesTheVideoLater()
	{
		string output = Game.Play("click MainMenu Play; wait 1.9");
		Assert.Contains("ads: initialize banner ADMOB_BANNER_ID at top, interstitial ADMOB_INTERSTITIAL_ID, Unity Ads UNITY_ADS_ID\nads: interstitial ADMOB_INTERSTITIAL_ID\nads: banner ADMOB_BANNER_ID\n", output);
		Assert.DoesNotContain("cache", output);
		// A fresh run waits 2.1 instead of 1.9, then clicks both video buttons.
		output = Game.Play("click MainMenu Play; wait 2.1; click ADSintializer videoAd; click ADSintializer callUnityAds");
		Assert.Contains("ads: cache Leadbolt video\n", output);
		Assert.Contains("ads: Leadbolt video\n", output);
		Assert.Contains("ads: Unity Ads video UNITY_ADS_ID\n", output);
	}
}
