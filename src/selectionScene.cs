/*
 * Drives a three-car carousel in which carNumber, starting at 1, records which of char1, char2 and
 * char3 sits at the centre. The next and back handlers change carNumber, roll the outgoing car off
 * one side and the incoming car to x -0.3635501 with its two child objects spinning, and disable
 * every arrow and car collider for the move. When the incoming car arrives, iTween calls
 * stopAllAction on this object, which stops all tweens, plays a sound and enables the colliders
 * again. Tapping a car stores its number in GameManager and loads level 2.
 */
using UnityEngine;
using System.Collections;

public class selectionScene : MonoBehaviour 
{
	/// <summary>
	/// Index of the centred car, 1 to 3. It matches the charN object names and is the value written
	/// to i_selectedChar when that car is picked.
	/// </summary>
	int carNumber = 1;

	// Use this for initialization
	void Start () 
	{
		// Sorting order 30 draws the stars above renderers with a lower order. They are stopped at
		// once so they play only after a car is picked.
		GameObject.Find("starParticles").particleSystem.renderer.sortingOrder = 30;
		GameObject.Find("starParticles").particleSystem.Stop();

		// Shows an interstitial on entry; every exit path below calls InitializeAdmobInterstitial
		// before leaving.
		AdsHandler.Instance.ShowAdmobInterstitial();
		StartCoroutine(disableBtns());

	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Waits 0.6 seconds, then scales the back button to zero, hiding it while car 1, which has no
	/// car before it, is centred.
	/// </summary>
	IEnumerator disableBtns()
	{
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("backcarBtn").transform.localScale = new Vector3(0,0,0);
	}

	void enableBtns()
	{
		GameObject.Find("char1").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("char2").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("char3").GetComponent<BoxCollider>().enabled = true;
	}


	/// <summary>
	/// Advances one car. Each branch tweens the outgoing car to x 7.999856 and the incoming car to
	/// the centre, and spins children 0 and 1 of both cars by -290 degrees on z. Only the incoming
	/// MoveTo carries the stopAllAction callback, so input returns when the arriving car stops.
	/// Until then, all five colliders stay disabled by the lines at the end, which blocks a second
	/// tap during the roll.
	/// </summary>
	void nextCarBtnAction()
	{
		carNumber=carNumber+1;

		if(carNumber==1)
		{
			iTween.MoveTo(GameObject.Find("char3"),iTween.Hash("x",7.999856,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char3").transform.GetChild(0).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char3").transform.GetChild(1).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));

			iTween.MoveTo(GameObject.Find("char1"),iTween.Hash("x",-0.3635501,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncomplete","stopAllAction","oncompletetarget",this.gameObject));
			iTween.RotateBy(GameObject.Find("char1").transform.GetChild(0).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char1").transform.GetChild(1).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
		}
		else if(carNumber==2)
		{
			// At speed 4, a car moving from the centre to 7.999856 covers about 8.36 units,
			// roughly 2.1 seconds. The 290-degree spin at 250 degrees per second ends after about
			// 1.16 seconds.
			iTween.MoveTo(GameObject.Find("char1"),iTween.Hash("x",7.999856,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char1").transform.GetChild(0).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char1").transform.GetChild(1).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));

			iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",-0.3635501,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncomplete","stopAllAction","oncompletetarget",this.gameObject));
			iTween.RotateBy(GameObject.Find("char2").transform.GetChild(0).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char2").transform.GetChild(1).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
		
			// At car 2 both neighbours exist, so both arrow buttons are shown at full scale.
			GameObject.Find("backcarBtn").transform.localScale = new Vector3(1,1,1);
			GameObject.Find("nextcarBtn").transform.localScale = new Vector3(1,1,1);
		}
		else
		{
			// Reached with carNumber 3, the last car: char3 rolls in and the next button is scaled
			// to zero.
			iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",7.999856,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char2").transform.GetChild(0).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char2").transform.GetChild(1).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));

			iTween.MoveTo(GameObject.Find("char3"),iTween.Hash("x",-0.3635501,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncomplete","stopAllAction","oncompletetarget",this.gameObject));
			iTween.RotateBy(GameObject.Find("char3").transform.GetChild(0).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char3").transform.GetChild(1).gameObject,iTween.Hash("z",-290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
		
			GameObject.Find("nextcarBtn").transform.localScale = new Vector3(0,0,0);
			GameObject.Find("backcarBtn").transform.localScale = new Vector3(1,1,1);
		}

		GameObject.Find("nextcarBtn").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("backcarBtn").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("char1").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("char2").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("char3").GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Steps back one car, mirroring nextCarBtnAction. The outgoing car heads to x -7.766991, and
	/// the children turn +290 degrees, so they spin the other way. Colliders are likewise disabled
	/// until stopAllAction runs.
	/// </summary>
	void backCarBtnAction()
	{
		// The back button stays tappable for 0.6 seconds before disableBtns hides it at car 1.
		if(carNumber==1)
			return;
		carNumber=carNumber-1;

		if(carNumber==2)
		{
			iTween.MoveTo(GameObject.Find("char3"),iTween.Hash("x",-7.766991f,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char3").transform.GetChild(0).gameObject,iTween.Hash("z",290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char3").transform.GetChild(1).gameObject,iTween.Hash("z",290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));

			iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",-0.3635501,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncomplete","stopAllAction","oncompletetarget",this.gameObject));
			iTween.RotateBy(GameObject.Find("char2").transform.GetChild(0).gameObject,iTween.Hash("z",290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char2").transform.GetChild(1).gameObject,iTween.Hash("z",290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			GameObject.Find("backcarBtn").transform.localScale = new Vector3(1,1,1);
			GameObject.Find("nextcarBtn").transform.localScale = new Vector3(1,1,1);
		}
		else if(carNumber==1)
		{
			// Going back from car 2 to car 1, char1, left at 7.999856 by the forward step, returns
			// about 8.36 units to -0.3635501, taking roughly 2.1 seconds at speed 4.
			iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",-7.766991,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char2").transform.GetChild(0).gameObject,iTween.Hash("z",290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char2").transform.GetChild(1).gameObject,iTween.Hash("z",290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));

			iTween.MoveTo(GameObject.Find("char1"),iTween.Hash("x",-0.3635501,"speed",4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncomplete","stopAllAction","oncompletetarget",this.gameObject));
			iTween.RotateBy(GameObject.Find("char1").transform.GetChild(0).gameObject,iTween.Hash("z",290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
			iTween.RotateBy(GameObject.Find("char1").transform.GetChild(1).gameObject,iTween.Hash("z",290,"speed",250f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));


			// Car 1 has nothing before it, so the back button is hidden again by zero scale, as in
			// disableBtns.
			GameObject.Find("backcarBtn").transform.localScale = new Vector3(0,0,0);
			GameObject.Find("nextcarBtn").transform.localScale = new Vector3(1,1,1);	
		}

		GameObject.Find("nextcarBtn").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("backcarBtn").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("char1").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("char2").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("char3").GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// iTween invokes this by name through the oncomplete and oncompletetarget settings, so the
	/// method name must keep matching the string "stopAllAction". It halts every car and child
	/// tween, including any spin still running, and enables the five colliders the step handlers
	/// disabled.
	/// </summary>
	void stopAllAction()
	{
		Debug.Log("stop all actions");
		GameObject.Find("breakSound").audio.Play();

		iTween.Stop(GameObject.Find("char1"));
		iTween.Stop(GameObject.Find("char1").transform.GetChild(0).gameObject);
		iTween.Stop(GameObject.Find("char1").transform.GetChild(1).gameObject);
		iTween.Stop(GameObject.Find("char2"));
		iTween.Stop(GameObject.Find("char2").transform.GetChild(0).gameObject);
		iTween.Stop(GameObject.Find("char2").transform.GetChild(1).gameObject);
		iTween.Stop(GameObject.Find("char3"));
		iTween.Stop(GameObject.Find("char3").transform.GetChild(0).gameObject);
		iTween.Stop(GameObject.Find("char3").transform.GetChild(1).gameObject);

		GameObject.Find("nextcarBtn").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("backcarBtn").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("char1").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("char2").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("char3").GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Stores 1 in GameManager.Instance.i_selectedChar, then requests level 2. The LoadLevel call
	/// does not end the method, so the particles, end sound and interstitial setup that follow
	/// still run in this call.
	/// </summary>
	void charater1Action()
	{
		Debug.Log("character1 button pressed");
		GameManager.Instance.i_selectedChar=1;
		Application.LoadLevel(2);
		GameObject.Find("starParticles").particleSystem.Play();
		GameObject.Find("endSound").audio.Play();
		AdsHandler.Instance.InitializeAdmobInterstitial();
	}

	/// <summary>
	/// Same sequence as charater1Action, with 2 as the stored choice.
	/// </summary>
	void charcater2Action()
	{
		Debug.Log("character2 button pressed");
		GameManager.Instance.i_selectedChar=2;
		Application.LoadLevel(2);
		GameObject.Find("starParticles").particleSystem.Play();
		GameObject.Find("endSound").audio.Play();
		AdsHandler.Instance.InitializeAdmobInterstitial();

	}

	/// <summary>
	/// Same sequence as charater1Action, with 3 as the stored choice.
	/// </summary>
	void charcater3Action()
	{
		Debug.Log("character3 button pressed");
		GameManager.Instance.i_selectedChar=3;
		Application.LoadLevel(2);
		GameObject.Find("starParticles").particleSystem.Play();
		GameObject.Find("endSound").audio.Play();
		AdsHandler.Instance.InitializeAdmobInterstitial();

	}

	/// <summary>
	/// Prepares an interstitial, then loads level 0. Unlike the car handlers, it plays no effects
	/// and leaves i_selectedChar unchanged.
	/// </summary>
	void backBTNAction()
	{
		AdsHandler.Instance.InitializeAdmobInterstitial();

		Debug.Log("selection back button");

		Application.LoadLevel(0);

	}
}
