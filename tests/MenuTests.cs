/*
 * Covers the main menu (level 0) and the ad and music singletons that outlive it. The tests check
 * eye-opening timing, the store and play buttons, quitting on Escape, and a single AdMob banner
 * setup across level loads. They also check each ad call's printed line and that BgSoundController
 * keeps its first instance. The Escape test feeds Player.Play a script instead of using Do.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Session;

public class MenuTests
{
	[Fact]
	public void Menu_OpensTheEyesForHalfASecond_AfterOneAndAHalf()
	{
		Begin();
		Assert.Equal(0, Scale("OpenEyes"));
		Do("wait 1.4");
		// OpenEyes is at scale 0 until 1.4 s, at 1 by 1.6 s, and at 0 again by 2.1 s.
		Assert.Equal(0, Scale("OpenEyes"));
		Do("wait 0.2");
		Assert.Equal(1, Scale("OpenEyes"));
		Do("wait 0.5");
		Assert.Equal(0, Scale("OpenEyes"));
	}

	[Fact]
	public void MenuButtons_OpenTheStorePages_AndPlayLoadsTheCars()
	{
		Begin();
		Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=", Do("tap moreBtn MainMenu moreGameAction"));
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=", Do("tap rateBtn MainMenu rateUseButtonAction"));
		string output = Do("tap playBtn MainMenu playButtonAction", "wait 1");
		Assert.Contains("level 1 loaded", output);
		Assert.Contains("ad: AdMob interstitial shown", output);
	}

	[Fact]
	public void BackButton_QuitsAndEndsTheProgram()
	{
		Begin();
		// The show after Escape prints no OpenEyes line, so nothing runs after quit.
		Player.Play(Program.Levels, new StringReader("key Escape\nshow OpenEyes\n"));
		string output = Output();
		Assert.Contains("back button pressed\nquit", output);
		Assert.DoesNotContain("OpenEyes:", output);
	}

	[Fact]
	public void AdsController_SetsUpTheAdsOnce_AndRefreshesTheIdentifiers()
	{
		// Begin's own output holds exactly one banner line.
		Assert.Equal(1, Count(Begin(), "ad: AdMob banner shown"));
		Do("tap playBtn MainMenu playButtonAction", "wait 0.1", "tap backBtn selectionScene backBTNAction");
		// Set after returning to the menu. The next frame prints no second banner, and the
		// Leadbolt call then uses the new section name.
		GameObject.Find("AdsController").GetComponent<AdsController>().LbIntstl = "menu";
		Assert.DoesNotContain("banner", Do("wait 0.02"));
		AdsController.ShowLeadboltInterstitial();
		Assert.Contains("ad: Leadbolt ad shown (section \"menu\")", Output());
	}

	[Fact]
	public void AdCalls_ReachTheirSdks()
	{
		Begin();
		AdsController.showChartboost();
		AdsController.ShowAdmobInterstitial();
		AdsController.showLeadboltAlert();
		AdsController.ShowLeadboltInterstitial();
		AdsHandler.Instance.HideAdmob();
		AdsHandler.Instance.VisibleAdmob();
		string output = Output();
		Assert.Contains("ad: Chartboost interstitial shown", output);
		Assert.Contains("ad: AdMob interstitial shown", output);
		// showLeadboltAlert and ShowLeadboltInterstitial each print one Leadbolt line.
		Assert.Equal(2, Count(output, "ad: Leadbolt ad shown"));
		Assert.Contains("ad: AdMob banner hidden\nad: AdMob banner shown", output);
	}

	[Fact]
	public void Music_OutlivesLevelLoads_AndStaysTheFirst()
	{
		Begin();
		BgSoundController first = BgSoundController.Instance;
		// Going to the car list and back loads level 0 again. The first instance is still current,
		// still alive, and is the object found by name.
		Do("tap playBtn MainMenu playButtonAction", "wait 0.1", "tap backBtn selectionScene backBTNAction", "wait 0.1");
		Assert.Same(first, BgSoundController.Instance);
		Assert.True(first);
		Assert.Same(first.gameObject, GameObject.Find("BgSoundController"));
	}
}
