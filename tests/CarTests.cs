/*
 * Drives the car-selection level (level 1) through the Session helpers. Each test starts a fresh
 * run with Begin(1), sends taps and waits with Do, and checks the printed output and object
 * transforms. The tests step forward and back through char1 to char3, check that taps are refused
 * while a car rolls, and check that picking a car or going back loads another level while
 * GameManager keeps the choice.
 */
using UnityEngine;
using Xunit;
using static Session;

public class CarTests
{
	/// <summary>
	/// X position where the car being shown comes to rest after a roll; checks compare against it
	/// to five decimals.
	/// </summary>
	const float Centre = -0.3635501f;

	[Fact]
	public void NextCar_RollsTheNextCarIn_RefusingTapsUntilItStops()
	{
		// The output of this 0.7 s wait must already hold the stopped star particles and the AdMob
		// interstitial.
		string output = Begin(1) + Do("wait 0.7");
		Assert.Contains("particles: starParticles stop", output);
		Assert.Equal(30, GameObject.Find("starParticles").particleSystem.renderer.sortingOrder);
		Assert.Contains("ad: AdMob interstitial shown", output);
		// An empty result means the tap printed nothing, because on the first car the back button
		// does nothing.
		Assert.Equal("", Do("tap backcarBtn selectionScene backCarBtnAction"));

		Do("tap nextcarBtn selectionScene nextCarBtnAction");
		Assert.Equal(1, Scale("backcarBtn"));
		Assert.Equal(1, Scale("nextcarBtn"));
		// While char2 rolls in, its collider and the next button's collider are off, so a tap on
		// char2 prints nothing.
		Assert.False(ColliderOn("char2") || ColliderOn("nextcarBtn"));
		Assert.Equal("", Do("tap char2 selectionScene charcater2Action"));
		// After 3 s the roll is over: breakSound has played, char2 sits at Centre, its two
		// children show a non-zero z angle, and every car and button collider is back on.
		Assert.Contains("sound: breakSound plays", Do("wait 3"));
		Assert.Equal(Centre, Find("char2").position.x, 5);
		Assert.NotEqual(0, Z("char2/0"));
		Assert.NotEqual(0, Z("char2/1"));
		foreach (string name in new[] { "nextcarBtn", "backcarBtn", "char1", "char2", "char3" })
			Assert.True(ColliderOn(name));

		// On the last car the next button is scaled to 0 and its tap prints nothing.
		Do("tap nextcarBtn selectionScene nextCarBtnAction", "wait 3");
		Assert.Equal(Centre, Find("char3").position.x, 5);
		Assert.Equal(0, Scale("nextcarBtn"));
		Assert.Equal("", Do("tap nextcarBtn selectionScene nextCarBtnAction"));
	}

	[Fact]
	public void BackCar_WalksBackToTheFirstCar()
	{
		Begin(1);
		Do("wait 0.7", "tap nextcarBtn selectionScene nextCarBtnAction", "wait 3", "tap nextcarBtn selectionScene nextCarBtnAction", "wait 3");
		Do("tap backcarBtn selectionScene backCarBtnAction", "wait 3");
		Assert.Equal(Centre, Find("char2").position.x, 5);
		// Leaving the last car brings the next button back to scale 1. Reaching char1 hides the
		// back button.
		Assert.Equal(1, Scale("nextcarBtn"));
		Do("tap backcarBtn selectionScene backCarBtnAction", "wait 3");
		Assert.Equal(Centre, Find("char1").position.x, 5);
		Assert.Equal(0, Scale("backcarBtn"));
	}

	[Fact]
	public void PickingACar_StoresItAndStartsTheRace_WithAFreshInterstitial()
	{
		Begin(1);
		// Only 0.1 s passes before the pick, so a car can be chosen during the opening. The pick
		// stores 3 and prints particles, end sound and the level 2 load in that order.
		string output = Do("wait 0.1", "tap char3 selectionScene charcater3Action");
		Assert.Equal(3, GameManager.Instance.i_selectedChar);
		Assert.Contains("particles: starParticles play\nsound: endSound plays\nlevel 2 loaded", output);
		Assert.Contains("ad: AdMob interstitial shown", Do("tap backBTn BathScene backBTn", "wait 0.1"));
	}

	[Fact]
	public void BackFromTheCars_LoadsTheMenu_KeepingTheChoice_WithAFreshInterstitial()
	{
		Begin(1);
		// The pick loads level 2, and its back button returns here. The 0.1 s wait lets level 1
		// start before backBtn is tapped.
		Do("tap char2 selectionScene charcater2Action", "tap backBTn BathScene backBTn", "wait 0.1");
		Assert.Contains("level 0 loaded", Do("tap backBtn selectionScene backBTNAction"));
		// The choice of char2 survives the round trip and the load of the menu, level 0.
		Assert.Equal(2, GameManager.Instance.i_selectedChar);
		Assert.Contains("ad: AdMob interstitial shown", Do("tap playBtn MainMenu playButtonAction", "wait 0.1"));
	}
}
