/*
 * Runs the driving levels, 2 and 6. In level 2 the chosen car drives while the backgrounds scroll
 * left until background3 is at 0.01. At that point the tyre bursts, the scene freezes and a next
 * button appears, and the sounds depend on GameManager's i_selectedChar. Level 6 keeps scrolling,
 * shows a Chartboost ad, and offers home and replay buttons.
 */
using Xunit;
using static Session;

public class DriveTests
{
	[Fact]
	public void Race_DrivesUntilTheTyreBursts()
	{
		Begin(2);
		// background3 starts at 2.71, so the burst comes within the next 1.5 s with background3 at
		// 0.01.
		string output = Do("place background3 2.71 0", "wait 0.5");
		Assert.Equal(1, Scale("gamplaychar1"));
		Assert.Contains("sound: carRunning plays", output);
		Assert.Contains("sound: ToySound plays", output);
		Assert.True(Find("background1").position.x < 0 && Find("background2").position.x < 0 && Find("background3").position.x < 2.71f);
		Assert.NotEqual(0, Z("gamplaychar1/0"));
		Assert.DoesNotContain("airremove", output);

		output = Do("wait 1");
		Assert.Contains("sound: airremove plays", output);
		Assert.Contains("sound: carRunning stops", output);
		Assert.Contains("particles: blastParticles play", output);
		Assert.Equal(0.01f, Find("background3").position.x, 4);
		Assert.Contains("sprite car1Pucturetyre", Do("show gamplaychar1/0"));
		At("nextBtn", 4.263389f, 1.117242f);
		// A further second leaves background1 and the tyre's z angle unchanged, so scrolling and
		// turning have both stopped.
		float x = Find("background1").position.x, z = Z("gamplaychar1/0");
		Do("wait 1");
		Assert.Equal(x, Find("background1").position.x);
		Assert.Equal(z, Z("gamplaychar1/0"));
		Assert.Contains("level 3 loaded", Do("tap nextBtn BathScene nextBtn"));
		// A fresh Begin(2) is needed because the next tap already left level 2.
		Assert.Contains("level 1 loaded", Begin(2) + Do("tap backBTn BathScene backBTn"));
	}

	[Fact]
	public void Race_TruckSoundRepeats_UntilTheCarHasStopped()
	{
		Begin(2);
		// This is set between Begin(2) and the first wait, so the level shows gamplaychar2 and
		// plays the truck's sound instead of ToySound.
		GameManager.Instance.i_selectedChar = 2;
		string output = Do("place background3 8.11 0", "wait 2.5");
		Assert.Equal(1, Scale("gamplaychar2"));
		// Starting from 8.11 keeps the car driving long enough for truckSound to play twice in 2.5
		// s. After another 3 s it no longer plays.
		Assert.Equal(2, Count(output, "sound: truckSound plays"));
		Assert.DoesNotContain("ToySound", output);
		Do("wait 3");
		Assert.DoesNotContain("truckSound", Do("wait 5"));
	}

	[Fact]
	public void FinalDrive_ScrollsWithoutEnd_WithAChartboostAd()
	{
		string output = Begin(6) + Do("wait 0.1");
		Assert.Equal(1, Scale("gamplaychar1"));
		foreach (string sound in new[] { "ToySound", "goodJob", "carRunning" })
			Assert.Contains("sound: " + sound + " plays", output);
		Assert.Contains("ad: Chartboost interstitial shown", output);
		Assert.NotEqual(0, Z("tyrebutton1"));
		Assert.NotEqual(0, Z("gamplaychar1/1"));

		// Over 8 s "background 2" is printed once and ToySound plays three times. background1, now
		// at a positive x, is still moving left a second later.
		output = Do("wait 8");
		Assert.Equal(1, Count(output, "background 2"));
		Assert.Equal(3, Count(output, "sound: ToySound plays"));
		float x = Find("background1").position.x;
		Assert.True(x > 0);
		Do("wait 1");
		Assert.True(Find("background1").position.x < x);
		Assert.Contains("level 0 loaded", Do("tap homeBtn LastScene homeBtnAction"));
		Assert.Contains("level 1 loaded", Begin(6) + Do("tap replayBtn LastScene replayBtnAction"));
	}
}
