/*
 * Checks the small animation and drag components one at a time. Each component is attached to a
 * bare object with the player's add command, using settings written as name=value, and then time
 * is advanced while position, scale, z angle, alpha or output are read. Place starts a fresh run
 * and takes the same 0.02 s step Begin uses, so each test's clock starts after the component's
 * Start. Receiver catches what DragAlphaINCMulti sends to its target.
 */
using UnityEngine;
using Xunit;
using static Session;

public class ComponentTests
{
	/// <summary>Puts the component on its own object, as a scene would, and runs its Start.</summary>
	static void Place(string component)
	{
		Begin();
		Do("add effect " + component, "wait 0.02");
	}

	[Fact]
	public void CloudMovement_DriftsToItsEdgeInThirtySeconds()
	{
		Place("CloudMovement");
		Do("wait 15");
		// The drift is linear: 6.39 at 15 s and 12.78 at 30 s, about 0.426 per second.
		Assert.Equal(6.39f, Find("effect").position.x, 3);
		Do("wait 15");
		Assert.Equal(12.78f, Find("effect").position.x, 4);
	}

	[Fact]
	public void CloudEffect_CrossesThenStartsAgainFromItsFirstPlace()
	{
		// The cloud moves from (-5,1) toward (5,3) over time=2. It reads (2.5,1.5) at 1 s, returns
		// to (-5,1) at 2 s, and passes the midpoint (0,2) at 3 s.
		Place("CloudEffect initialx=-5 initialy=1 finalx=5 finaly=3 time=2");
		Do("wait 1");
		At("effect", 2.5f, 1.5f);
		Do("wait 1");
		At("effect", -5, 1);
		Do("wait 1");
		At("effect", 0, 2);
		Do("wait 1");
		At("effect", -5, 1);
	}

	[Fact]
	public void ArrowEffect_BreathesItsWidth()
	{
		Place("ArrowEffect");
		Do("wait 0.2");
		// Only x changes: it is 0.98 at 0.2 s and back to 1 at 0.4 s, while y stays 1.
		Assert.Equal(0.98f, Scale("effect"), 4);
		Assert.Equal(1, Find("effect").localScale.y);
		Do("wait 0.2");
		Assert.Equal(1, Scale("effect"), 4);
	}

	[Fact]
	public void PunchScale_ShakesAndEndsEachShakeWhereItBegan()
	{
		// Each shake lasts time=1 and ends at scale 1. Scale moves off 1 again 0.1 s into the next
		// shake, so shaking repeats.
		Place("punchScale x=0.5 y=0.5 time=1");
		Do("wait 0.1");
		Assert.NotEqual(1, Scale("effect"));
		Do("wait 0.9");
		Assert.Equal(1, Scale("effect"), 4);
		Do("wait 0.1");
		Assert.NotEqual(1, Scale("effect"));
	}

	[Fact]
	public void ButtonEffect_SwingsBetweenFiveAndMinusFive()
	{
		Begin();
		Do("add effect ButtonEffect", "wait 0.02");
		// The z angle is 5 just after Start, 0.5 at 0.1 s and -1.5 at 0.3 s.
		Assert.Equal(5, Z("effect"), 4);
		Do("wait 0.1");
		Assert.Equal(0.5f, Z("effect"), 3);
		Do("wait 0.2");
		Assert.Equal(-1.5f, Z("effect"), 3);
	}

	[Fact]
	public void RotationAnim_TurnsAFullCircleAgainAndAgain()
	{
		Place("RotationAnim");
		Do("wait 1");
		// The readings are -65 at 1 s and -30 at 6 s. Because the turn keeps restarting, the angle
		// does not grow with time.
		Assert.Equal(-65, Z("effect"), 3);
		Do("wait 5");
		Assert.Equal(-30, Z("effect"), 2);
	}

	[Fact]
	public void ScaleAim_GrowsAndShrinksByATenth()
	{
		Place("scaleAim");
		Do("wait 0.7");
		// Both x and y reach 1.1 at 0.7 s, and x is back to 1 at 1.4 s.
		Assert.Equal(1.1f, Scale("effect"), 4);
		Assert.Equal(1.1f, Find("effect").localScale.y, 4);
		Do("wait 0.7");
		Assert.Equal(1, Scale("effect"), 4);
	}

	[Fact]
	public void IndicatorEffect_MovesThereAndBack_AfterATenth()
	{
		Place("IndicatorEffect xAxis=1 yAxis=2 time=1");
		Do("wait 0.1");
		// Motion waits 0.1 s. The object is still at the origin then, at half of (1,2) 0.5 s
		// later, at (1,2) after the full time=1, and back at the origin 1 s after that.
		At("effect", 0, 0);
		Do("wait 0.5");
		At("effect", 0.5f, 1);
		Do("wait 0.5");
		At("effect", 1, 2);
		Do("wait 1");
		At("effect", 0, 0);
	}

	[Fact]
	public void ToAndFro_MovesAndFlipsEachWay()
	{
		Place("ToAndFro xAxis=2 yAxis=0 time=1");
		Do("wait 1.1");
		// At 1.1 s the sprite is at (2,0) and flipped. The return passes (1,0) and ends unflipped
		// at the origin.
		At("effect", 2, 0);
		Assert.True(Find("effect").GetComponent<tk2dSprite>().FlipX);
		Do("wait 0.5");
		At("effect", 1, 0);
		Do("wait 0.5");
		At("effect", 0, 0);
		Assert.False(Find("effect").GetComponent<tk2dSprite>().FlipX);
	}

	/// <summary>
	/// Target of DragAlphaINCMulti's Done message. It records the sprite sent, whether the cursor
	/// was visible, and the tool's sorting order at that moment.
	/// </summary>
	public class Receiver : MonoBehaviour
	{
		public object received;
		/// <summary>
		/// Starts true, so a false reading shows Done ran while the cursor was hidden.
		/// </summary>
		public bool cursorShown = true;
		public int order;

		void Done(object sprite)
		{
			received = sprite;
			cursorShown = Screen.showCursor;
			order = GameObject.Find("tool").renderer.sortingOrder;
		}
	}

	[Fact]
	public void DragAlphaINCMulti_FadesTheSpritesUnderTheTool_ThenSendsItsAction()
	{
		Begin();
		Receiver receiver = GameObject.Find("target").AddComponent<Receiver>();
		// The tool is at (1,1) and s2 is far off at (9,9), so only s1 is under the tool at first.
		Do("place tool 1 1", "place s2 9 9", "add tool DragAlphaINCMulti rectSpr=rect spr1=s1 spr2=s2 sound=rubSound stars=stars targetObject=target actionName=Done sendObj=true", "wait 0.02");
		// A drag of 100 brings s1 to alpha 0.5 and plays rubSound without stars. The tool goes
		// back to (1,1) with sorting order 10 and a visible cursor.
		string output = Do("drag tool 0 0 100");
		Assert.Equal(0.5f, Alpha("s1"), 2);
		Assert.Contains("sound: rubSound plays", output);
		Assert.DoesNotContain("stars", output);
		At("tool", 1, 1);
		Assert.Equal(10, Find("tool").renderer.sortingOrder);
		Assert.True(Screen.showCursor);

		// A further 110 finishes s1: the sound stops, stars play, and Done gets s1 while the
		// cursor is hidden and the tool's order is 20.
		output = Do("drag tool 0 0 110");
		Assert.Contains("sound: rubSound stops", output);
		Assert.Contains("particles: stars play", output);
		Assert.Same(Find("s1").GetComponent<tk2dSprite>(), receiver.received);
		Assert.False(receiver.cursorShown);
		Assert.Equal(20, receiver.order);
		float alpha = Alpha("s1");
		// Once s1 is finished, more dragging leaves its alpha as it was.
		Do("drag tool 0 0 10");
		Assert.Equal(alpha, Alpha("s1"));

		// With s2 moved under the tool, a longer drag finishes it and Done receives s2.
		Do("place s2 0 0", "drag tool 0 0 210");
		Assert.Same(Find("s2").GetComponent<tk2dSprite>(), receiver.received);
	}

	[Fact]
	public void DragAlphaINCMulti_TestsSpr1AtTheRect_AndFadesSpr3InAndSpr4OutAtTheTool()
	{
		Begin();
		// With the rect at (5,5), away from the drag, s1 stays at alpha 1. The same drag of 10
		// raises s3 to 0.09 and lowers s4 to 0.95.
		Do("place rect 5 5", "add tool DragAlphaINCMulti rectSpr=rect spr1=s1 spr3=s3 spr4=s4", "wait 0.02", "drag tool 0 0 10");
		Assert.Equal(1, Alpha("s1"));
		Assert.Equal(0.09f, Alpha("s3"), 3);
		Assert.Equal(0.95f, Alpha("s4"), 3);
	}

	[Fact]
	public void CaptureScrn_HidesTheButtonsForTheScreenshot()
	{
		Begin();
		Do("add buttons", "add camera CaptureScrn", "wait 0.02");
		// Capturing writes screenshot.png, prints the persistent data path and leaves the buttons
		// inactive. enableButtons and the static Instance's disableButtons switch them back and
		// forth.
		string output = Do("tap shot camera CaptureButtonUp");
		Assert.Contains("screenshot: screenshot.png", output);
		Assert.Contains("Application Data-->" + Application.persistentDataPath, output);
		Assert.Contains("inactive", Do("show buttons"));
		Do("tap shot camera enableButtons");
		Assert.Contains(", active", Do("show buttons"));
		CaptureScrn.Instance.disableButtons();
		Assert.Contains("inactive", Do("show buttons"));
	}
}
