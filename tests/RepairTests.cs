/*
 * Plays the repair levels through Session: jacking the car and removing the wheel (3), fixing the
 * tube's puncture (4), and fitting the repaired tyre (5). Each step is unlocked by the previous
 * one. The tests check that only the current tool has a Drag or an enabled collider, that the
 * guiding hand, checked with HandAt, moves on to it, and that missed drops and early taps are
 * refused.
 */
using UnityEngine;
using Xunit;
using static Session;

public class RepairTests
{
	/// <summary>
	/// Where the bolt gun stands after each of the first four of its five bolts. After the fifth it
	/// parks at (5.202161, -1.675746). Levels 3 and 5 share these spots.
	/// </summary>
	static readonly float[,] GunSpots = { { 0.9130929f, -1.596563f }, { 0.807516f, -1.359015f }, { 1.031867f, -1.213846f }, { 1.229824f, -1.359015f } };

	static string BeginJack()
	{
		// Adds gamplaychar1/frontTyre and waits 1 s. The Leadbolt ad must show within that second.
		string output = Begin(3) + Do("add gamplaychar1/frontTyre", "wait 1");
		Assert.Contains("ad: Leadbolt ad shown", output);
		return output;
	}

	[Fact]
	public void JackAndWheelOff_PlaysThroughToTheNextButton()
	{
		string output = BeginJack();
		Assert.Contains("particles: starParticles stop", output);
		Assert.Equal(30, GameObject.Find("starParticles").particleSystem.renderer.sortingOrder);
		Assert.Equal(3, GameManager.Instance.i_SceneNo);
		Assert.Equal(1, Scale("gamplaychar1"));
		At("jeckbase", 3.349403f, 0);
		// At the start the hand points at the jack base, the lever's collider is off, and the bolt
		// gun's collider is on.
		HandAt(3.440526f, -1.284852f);
		Assert.False(ColliderOn("jeckbase/1"));
		Assert.True(ColliderOn("boltGun"));

		// A drop on target snaps the jack to (1.774287, -2.243543) and removes its Drag. It also
		// moves the hand, turns the lever on, and plays stars and endSound.
		output = Do("drag jeckbase 0 0");
		At("jeckbase", 1.774287f, -2.243543f);
		Assert.False(Has<Drag>("jeckbase"));
		HandAt(3.05945f, -1.170529f);
		Assert.True(ColliderOn("jeckbase/1"));
		Assert.Contains("particles: starParticles play\nsound: endSound plays", output);

		for (int lift = 1; lift <= 5; lift++)
		{
			// Each lever tap, given 1.3 s, raises the car's z angle by 1 and the jack top by 0.05.
			// After lift 3 that is z 3 and y -2.243543 + 0.15.
			Assert.Contains("sound: leverSound plays", Do("tap jeckbase/1 HairCut leverBtnAction", "wait 1.3"));
			Assert.Equal(lift, Z("gamplaychar1"), 4);
			Assert.Equal(-2.243543f + 0.05f * lift, Find("jeckbase/0").position.y, 4);
		}
		// A sixth tap ends lifting: the lever switches off and the bolt gun becomes draggable at x
		// 2.536689.
		Do("tap jeckbase/1 HairCut leverBtnAction", "wait 0.6");
		Assert.False(ColliderOn("jeckbase/1"));
		Assert.True(Has<Drag>("boltGun"));
		Assert.Equal(2.536689f, Find("boltGun").position.x, 4);
		HandAt(3.46532f, -1.056378f);

		Do("drag boltGun 0 0");
		Assert.True(GameManager.Instance.isBoltGunSet);
		At("boltGun", 1.201054f, -1.587631f);
		HandAt(2.171608f, -1.348098f);
		for (int bolt = 0; bolt < 5; bolt++)
		{
			// Each bolt takes one tap. nutMachine plays within 0.7 s and nutSound only in the next
			// 1.8 s. By then the bolt (children 2 to 6) is at y -2.946252 and the gun has moved to
			// its next spot.
			output = Do("tap boltGun HairCut boltGunBtnAction", "wait 0.7");
			Assert.Contains("sound: nutMachine plays", output);
			Assert.DoesNotContain("nutSound", output);
			Assert.Contains("sound: nutSound plays", Do("wait 1.8"));
			Assert.Equal(-2.946252f, Find("gamplaychar1/" + (bolt + 2)).position.y, 4);
			if (bolt < 4)
				At("boltGun", GunSpots[bolt, 0], GunSpots[bolt, 1]);
		}
		At("boltGun", 5.202161f, -1.675746f);
		Assert.True(Has<Drag>("gamplaychar1/0"));
		HandAt(1.108914f, -1.056378f);
		Assert.Equal(1, Scale("gameplaychar1Tyre"));
		// The new tyre is at scale 1 but hidden, with alpha 0 on it and on its child.
		Assert.Equal(0, Alpha("gameplaychar1Tyre"));
		Assert.Equal(0, Alpha("gameplaychar1Tyre/0"));

		// Dragging the front tyre away shows the new one, hides and locks the dragged tyre, and
		// brings up nextBatn with goodJob.
		output = Do("drag gamplaychar1/frontTyre 0 0", "wait 0.5");
		Assert.Equal(1, Alpha("gameplaychar1Tyre"));
		Assert.Equal(1, Alpha("gameplaychar1Tyre/0"));
		Assert.Equal(0, Alpha("frontTyre"));
		Assert.False(Has<Drag>("frontTyre"));
		At("nextBatn", 4.24051f, 1.80699f);
		Assert.Contains("sound: goodJob plays", output);
		Assert.Contains("level 4 loaded", Do("tap nextBatn HairCut nextBtnAction"));
	}

	[Fact]
	public void Jack_RefusesMissedDrops_EarlyTaps_AndTapsWhileTheLeverIsOff()
	{
		BeginJack();
		// Before the jack is placed, a bolt gun tap leads to no nutMachine and a lever tap prints
		// nothing. A drop at (3,3) sends the jack back, still draggable.
		Do("tap boltGun HairCut boltGunBtnAction");
		Assert.DoesNotContain("nutMachine", Do("wait 1"));
		Assert.Equal("", Do("tap jeckbase/1 HairCut leverBtnAction"));
		Do("drag jeckbase 3 3");
		At("jeckbase", 3.349403f, 0);
		Assert.True(Has<Drag>("jeckbase"));
		HandAt(3.440526f, -1.284852f);

		Do("drag jeckbase 0 0", "tap jeckbase/1 HairCut leverBtnAction");
		// A second lever tap during a lift prints nothing, and only one degree of lift results.
		Assert.Equal("", Do("tap jeckbase/1 HairCut leverBtnAction"));
		Do("wait 1.3");
		Assert.Equal(1, Z("gamplaychar1"), 4);
		Assert.Contains("level 2 loaded", Do("tap backBtn HairCut backBtnAction"));
	}

	[Fact]
	public void PunctureRepair_PlaysThroughToTheNextButton()
	{
		string output = Begin(4) + Do("wait 0.1");
		// Level 4 starts with tubeParticles stopped, the later stages' sprites transparent, the
		// hand hidden, and only the nail tool draggable and pulsing.
		Assert.Contains("particles: tubeParticles stop", output);
		Assert.Equal(19, GameObject.Find("tubeParticles").particleSystem.renderer.sortingOrder);
		foreach (string name in new[] { "greenlotion", "puncture2", "RectSprite", "rubbedSarface" })
			Assert.Equal(0, Alpha(name));
		Assert.True(Has<Drag>("nailBtn") && Has<scaleAim>("nailBtn"));
		Assert.Equal(0, Scale("handinstruction"));

		Do("drag nailBtn 0 0", "wait 1.4");
		// A dropped nail tool loses Drag and scaleAim and turns to z 278.1. 1.6 s later the nail
		// is at y -4.86599, the tool is parked, and the cloth is next.
		Assert.False(Has<Drag>("nailBtn") || Has<scaleAim>("nailBtn"));
		At("nailBtn", -2.21838f, -2.071577f);
		Assert.Equal(278.1f, Z("nailBtn"), 3);
		output = Do("wait 1.6");
		Assert.Equal(-4.86599f, Find("nail").position.y, 4);
		At("nailBtn", 0.5264537f, 0.9762006f);
		Assert.Contains("particles: starParticles play\nsound: endSound plays", output);
		Assert.True(Has<Drag>("clothBtn") && Has<scaleAim>("clothBtn"));

		// The third drag value is 151 for the cloth and 210 for the brush and tube. Each finished
		// stage parks its tool and unlocks the next.
		output = Do("drag clothBtn 0 0 151", "wait 0.2");
		Assert.Contains("sound: clothSound plays", output);
		Assert.Contains("sound: clothSound stops", output);
		At("clothBtn", 2.632757f, 0.9101298f);
		Assert.True(Has<Drag>("brushBtn") && Has<scaleAim>("brushBtn"));

		output = Do("drag brushBtn 0 0 210", "wait 0.2");
		Assert.Contains("particles: tubeParticles play", output);
		Assert.Contains("sound: rubSound plays", output);
		Assert.True(Alpha("rubbedSarface") >= 1);
		At("brushBtn", -0.211067f, -1.013633f);
		Assert.True(Has<Drag>("tubeBtn"));

		output = Do("drag tubeBtn 0 0 210", "wait 0.2");
		Assert.Contains("sound: lotionSound plays", output);
		Assert.True(Alpha("greenlotion") >= 1);
		At("tubeBtn", 3.510997f, -0.999693f);
		Assert.True(Has<Drag>("pinctureBtn"));

		// The patch reaches (-2.54698, -0.75625) at 1.9 s and is parked 0.8 s later with puncture2
		// opaque. The air filler comes next, with the hand at it.
		Do("drag pinctureBtn 0 0", "wait 1.9");
		At("pinctureBtn", -2.54698f, -0.75625f);
		Do("wait 0.8");
		Assert.Equal(1, Alpha("puncture2"));
		At("pinctureBtn", 1.615114f, -2.239769f);
		At("airFillerBtn", -1.95632f, 2.224524f);
		HandAt(-2.518595f, 1.717241f);

		Do("tap airFillerBtn punctureScene airFillerBtnAction");
		Assert.False(ColliderOn("airFillerBtn"));
		// After the tap the filler's collider is off and leverSound plays. The tube sprite then
		// steps from airintube1 to airintube4 at one-second intervals, and the trailing comma
		// stops airintube1 from matching a longer name.
		Assert.Contains("sound: leverSound plays", Do("wait 1.2"));
		At("airFillerBtn", -2.945333f, 1.372874f);
		for (int air = 1; air <= 4; air++)
		{
			output = Do("wait 1");
			Assert.Contains("sprite airintube" + air + ",", Do("show punctureTuber"));
		}
		// The fourth step also plays goodJob and stops leverSound. 1.1 s later the filler has left
		// and nextBtn is in place.
		Assert.Contains("sound: goodJob plays", output);
		Assert.Contains("sound: leverSound stops", output);
		Do("wait 1.1");
		At("airFillerBtn", -2.080616f, 6.448864f);
		At("nextBtn", 4.153373f, -2.758253f);
		Assert.Contains("level 5 loaded", Do("tap nextBtn punctureScene nextBtnAction"));
	}

	[Fact]
	public void Puncture_RefusesToolsOutOfTurn_AndMissedDrops()
	{
		Begin(4);
		// A cloth drag before the nail stage leaves the cloth at (0,0). A nail missed at (3,3)
		// returns there still draggable, with the hand hidden.
		Do("wait 0.1", "drag clothBtn 0 0 151");
		At("clothBtn", 0, 0);
		Do("drag nailBtn 3 3");
		At("nailBtn", 0, 0);
		Assert.True(Has<Drag>("nailBtn"));
		Assert.Equal(0, Scale("handinstruction"));
		Assert.Contains("level 3 loaded", Do("tap backBTn punctureScene backBTnAction"));
	}

	[Fact]
	public void Cloth_PlaysItsSoundAgain_OnASecondRub()
	{
		Begin(4);
		Do("wait 0.1", "drag nailBtn 0 0", "wait 3");
		// Each short rub prints a stop of clothSound, and the second rub prints a new play.
		Assert.Contains("sound: clothSound stops", Do("drag clothBtn 0 0 20"));
		Assert.Contains("sound: clothSound plays", Do("drag clothBtn 0 0 20"));
	}

	[Fact]
	public void TyreFitting_PlaysThroughToTheNextButton()
	{
		Begin(5);
		// The car is tilted 5 before the first frame. The wheel then starts hidden, with bolts 2
		// to 6 at y -1.
		Find("gamplaychar1").Rotate(new Vector3(0, 0, 5));
		Do("wait 0.02");
		Assert.Equal(1, Scale("gamplaychar1"));
		Assert.Equal(0, Alpha("gamplaychar1/0"));
		for (int bolt = 2; bolt <= 6; bolt++)
			Assert.Equal(-1, Find("gamplaychar1/" + bolt).position.y, 4);
		Do("wait 3.4");
		// After 3.4 s repairedTyre1 has come in to x 3.726477 and can be dragged.
		Assert.Equal(3.726477f, Find("repairedTyre1").position.x, 4);
		Assert.True(Has<Drag>("repairedTyre1"));
		HandAt(3.726477f, -0.651725f);

		// Dropping the tyre shows the wheel and hides the dragged one. The bolts rise to y 0 in
		// turn: bolt 2 by 0.45 s and bolt 6 by 1.55 s.
		string output = Do("drag repairedTyre1 0 0");
		Assert.Equal(1, Alpha("gamplaychar1/0"));
		Assert.Equal(0, Scale("repairedTyre1"));
		Do("wait 0.45");
		Assert.Equal(0, Find("gamplaychar1/2").position.y, 4);
		Assert.Equal(-1, Find("gamplaychar1/6").position.y, 4);
		output = Do("wait 1.1");
		Assert.Equal(0, Find("gamplaychar1/6").position.y, 4);
		At("boltGun", 0.9130929f, -1.596563f);
		HandAt(1.866446f, -0.8638338f);
		Assert.Contains("particles: starParticles play\nsound: endSound plays", output);

		// Five taps, each given 1.2 s, move the gun through GunSpots as in level 3. Once the gun
		// is parked, taps print nothing.
		for (int bolt = 0; bolt < 5; bolt++)
		{
			Assert.Contains("sound: nutMachine plays", Do("tap boltGun TyreFittingScene boltGunBtnAction", "wait 1.2"));
			if (bolt < 4)
				At("boltGun", GunSpots[bolt, 0], GunSpots[bolt, 1]);
		}
		At("boltGun", 5.202161f, -1.675746f);
		Assert.Equal("", Do("tap boltGun TyreFittingScene boltGunBtnAction"));
		Do("wait 1.6");
		// The car lowers gradually. At 1.6 s the jack top is between -0.2 and -0.05 and the tilt
		// between 1 and 4. 3 s later they are -0.25 and 0, the jack is at x 6.23427, and goodJob
		// has played.
		Assert.InRange(Find("jeckbase/0").position.y, -0.2f, -0.05f);
		Assert.InRange(Z("gamplaychar1"), 1, 4);
		output = Do("wait 3");
		Assert.Equal(-0.25f, Find("jeckbase/0").position.y, 4);
		Assert.Equal(0, Z("gamplaychar1"));
		Assert.Equal(6.23427f, Find("jeckbase").position.x, 4);
		At("nextBatn", 4.24051f, 1.80699f);
		Assert.Contains("sound: goodJob plays", output);
		Assert.Contains("level 6 loaded", Do("tap nextBatn TyreFittingScene nextBtnAction"));
	}

	[Fact]
	public void TyreFitting_PutsAMissedTyreBack()
	{
		Begin(5);
		Do("wait 3.5", "drag repairedTyre1 5 5");
		// A drop at (5,5) sends the tyre back to (3.726477, 0), with the hand still on it and the
		// wheel hidden.
		At("repairedTyre1", 3.726477f, 0);
		HandAt(3.726477f, -0.651725f);
		Assert.Equal(0, Alpha("gamplaychar1/0"));
		Assert.Contains("level 4 loaded", Do("tap backBtn TyreFittingScene backBtnAction"));
	}
}
