/*
 * Runs the tyre-fitting step for the character numbered by GameManager.Instance.i_selectedChar.
 * The repaired tyre rolls in, gets a Drag component, and the "handinstruction" object bobs at a
 * hint spot. After placeNutAction lifts the five nuts, the bolt gun appears. Each accepted tap
 * runs a delayed move through its spots, and the fifth moves the gun away and starts the finish:
 * the jack lowers, the character levels, and the next button bounces in. Every object is looked up
 * by name with GameObject.Find each time, so scene names must match exactly. xPos and yPos are
 * shared state that tells playHandAnim where to put the hint.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TyreFittingScene : MonoBehaviour 
{

	/// <summary>
	/// Counts the bolt-gun taps handled so far. It starts at 0 and is incremented before the
	/// delayed move, so removeBolt sees 1 on the first tap.
	/// </summary>
	public int gunBoltCount;
	/// <summary>
	/// This is where playHandAnim places the hint. The initial x equals the tyre's target x in
	/// Start, and showBoltGun overwrites both values to point at the gun.
	/// </summary>
	public float xPos = 3.726477f;
	public float yPos = -0.651725f;

	// Use this for initialization
	void Start ()
	{
		
		// Sorting order 30 draws the particles above sprites with lower orders. They are stopped
		// at once, so they only play at the milestones below.
		GameObject.Find("starParticles").particleSystem.renderer.sortingOrder = 30;

		GameObject.Find("starParticles").particleSystem.Stop();

		// Only the selected character is scaled to full size. Any value other than 1 or 2 shows
		// character 3 here, but later lookups build names from the raw value, so the value must be
		// 1, 2 or 3.
		if(GameManager.Instance.i_selectedChar == 1)
		{
			GameObject.Find("gamplaychar1").transform.localScale =  new Vector3(1,1,1);
		}
		else if(GameManager.Instance.i_selectedChar == 2)
		{
			GameObject.Find("gamplaychar2").transform.localScale =  new Vector3(1,1,1);
		}
		else
		{
			GameObject.Find("gamplaychar3").transform.localScale =  new Vector3(1,1,1);
		}

		// Makes child 0 of the character fully transparent (alpha 0) and leaves its colour
		// channels at white.
		GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(0).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		

		// Rolls the tyre to x 3.726477 over 3.3 s, and enableTyre runs on this object when the
		// tyre arrives. The same x is the initial xPos, so the first hint lines up with where the
		// tyre stops.
		iTween.MoveTo( GameObject.Find("repairedTyre" + GameManager.Instance.i_selectedChar).gameObject,iTween.Hash("x",3.726477f,
		                                                                                                             "time",3.3f,
		                                                                                                             "easetype",iTween.EaseType.linear,
		                                                                                                             "delay",0.0,
		                                                                                                             "oncomplete", "enableTyre",
		                                                                                                             "oncompletetarget",gameObject));

		// Spins the tyre at the same time. iTween treats RotateBy amounts as full turns, so 15
		// means fifteen revolutions about z.
		iTween.RotateBy(GameObject.Find("repairedTyre" + GameManager.Instance.i_selectedChar).gameObject, iTween.Hash("z",15f,"speed",20f));

	
		// Children 2 to 6 each drop one unit in world y, with z forced to 0. placeNutAction later
		// tweens each one back up by one unit.
		GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(2).transform.position = new Vector3(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(2).transform.position.x,
		                                                                                                                      GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(2).transform.position.y -1,0f); 

		GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(3).transform.position = new Vector3(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(3).transform.position.x,
		                                                                                                                      GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(3).transform.position.y -1,0f); 

		GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(4).transform.position = new Vector3(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(4).transform.position.x,
		                                                                                                                      GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(4).transform.position.y -1,0f); 

		GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(5).transform.position = new Vector3(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(5).transform.position.x,
		                                                                                                                      GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(5).transform.position.y -1,0f); 

		GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(6).transform.position = new Vector3(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(6).transform.position.x,
		                                                                                                                      GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(6).transform.position.y -1,0f); 

		                                                                                                             
	}
	
	// Update is called once per frame
	void Update() 
	{
	
	}

	/// <summary>
	/// Runs when the tyre's move finishes. It stops every tween still running on the tyre,
	/// including the spin, before adding Drag so that no tween keeps moving the tyre while it is
	/// dragged.
	/// </summary>
	void enableTyre()
	{
		iTween.Stop( GameObject.Find("repairedTyre" + GameManager.Instance.i_selectedChar).gameObject);
		GameObject.Find("repairedTyre" + GameManager.Instance.i_selectedChar).AddComponent<Drag>();	

		playHandAnim();
	}

	/// <summary>
	/// Lifts children 2 to 6 by one unit each, taking 0.3 s per move with delays of 0.1, 0.3, 0.5,
	/// 0.7 and 0.9 s. Only the last move calls showBoltGun on completion, at about 1.2 s. Each
	/// target y is read when this method is called.
	/// </summary>
	public void placeNutAction()
	{

		iTween.MoveTo(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(2).gameObject, iTween.Hash("y",
		                                                                            GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(2).transform.position.y  + 1,
		                                                                           "time",0.3f,"delay",0.1f));

		iTween.MoveTo(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(3).gameObject, iTween.Hash("y",
		                                                                                                                                GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(3).transform.position.y  + 1,
		                                                                                                                                "time",0.3f,"delay",0.3f));

		iTween.MoveTo(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(4).gameObject, iTween.Hash("y",
		                                                                                                                                GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(4).transform.position.y  + 1,
		                                                                                                                                "time",0.3f,"delay",0.5f));

		iTween.MoveTo(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(5).gameObject, iTween.Hash("y",
		                                                                                                                                GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(5).transform.position.y  + 1,
		                                                                                                                                "time",0.3f,"delay",0.7f));

		iTween.MoveTo(GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(6).gameObject, iTween.Hash("y",
		                                                                                                                                GameObject.Find("gamplaychar"+ GameManager.Instance.i_selectedChar).transform.GetChild(6).transform.position.y  + 1,
		                                                                                                                                "time",0.3f,"oncomplete","showBoltGun", "oncompletetarget", gameObject ,
		                                                                                                                                    "delay",0.9f));



	}

	/// <summary>
	/// Moves the gun into its first spot and retargets the hint to (1.866446, -0.8638338) before
	/// calling playHandAnim, which reads xPos and yPos. Swapping these steps would put the hint
	/// back at the tyre spot.
	/// </summary>
	void showBoltGun()
	{
		GameObject.Find("starParticles").particleSystem.Play();
		GameObject.Find("endSound").audio.Play(); 
	
		iTween.MoveTo(GameObject.Find("boltGun"),iTween.Hash("x",0.9130929f,"y",-1.596563f,"time",0.3f));

		xPos = 1.866446f;
		yPos = -0.8638338f;

		playHandAnim();		
	}

	/// <summary>
	/// Places and shows the hint, then bobs it 0.2 units down and back at constant speed until
	/// stopHandAnim is called.
	/// </summary>
	public void playHandAnim()
	{
		Debug.Log("in hand animation");
		
		GameObject.Find("handinstruction").transform.position = new Vector3(xPos,yPos,0f);
		
		GameObject.Find("handinstruction").transform.localScale = new Vector3(1,1,1);
		
		// The lower target is computed from the position set two lines above, so the bob is
		// measured from the new spot.
		iTween.MoveTo(GameObject.Find("handinstruction"),iTween.Hash("y", GameObject.Find("handinstruction").transform.position.y - 0.2, "speed",0.7f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Stops all tweens on the hint and hides it by scaling it to zero instead of deactivating it,
	/// so GameObject.Find can still locate it later.
	/// </summary>
	public void stopHandAnim()
	{
		iTween.Stop(GameObject.Find("handinstruction"));
		
		GameObject.Find("handinstruction").transform.localScale = new Vector3(0,0,0);
	}
	/// <summary>
	/// Accepts a tap only while fewer than six taps have been counted. The collider stays disabled
	/// until the delayed move finishes, so taps cannot stack up.
	/// </summary>
	void boltGunBtnAction()
	{
		if(gunBoltCount < 6)
		{	
			GameObject.Find("nutMachine").audio.Play();

			gunBoltCount++;

			GameObject.Find("boltGun").GetComponent<BoxCollider>().enabled = false;

        	StartCoroutine(gunBoltAction());


		}
	}


	/// <summary>
	/// Waits 0.8 s after the tap before moving the gun.
	/// </summary>
	IEnumerator gunBoltAction()
	{
		yield return new WaitForSeconds(0.8f);

		removeBolt();

	}



	/// <summary>
	/// Chooses the gun's next spot from the tap count. Counts 1 to 4 move the gun and re-enable its
	/// collider through enableBoltGunBtn. Count 5 sends it to x 5.202161 and calls showFarwardBtn
	/// without re-enabling the collider, so no sixth tap can arrive through it. The target for
	/// count 1 is the same spot that showBoltGun set.
	/// </summary>
	void removeBolt()
	{
		if(gunBoltCount == 1)
		{
			   
			iTween.MoveTo(GameObject.Find("boltGun"),iTween.Hash("x",0.9130929f,"y",-1.596563f,"time",0.3f,"oncomplete", "enableBoltGunBtn", "oncompletetarget",gameObject));
		}	
		else if(gunBoltCount == 2)
		{
			iTween.MoveTo(GameObject.Find("boltGun"),iTween.Hash("x",0.807516f,"y",-1.359015f,"time",0.3f,"oncomplete", "enableBoltGunBtn", "oncompletetarget",gameObject));
		}	
		else if(gunBoltCount == 3)
		{
			iTween.MoveTo(GameObject.Find("boltGun"),iTween.Hash("x",1.031867f,"y",-1.213846f,"time",0.3f,"oncomplete", "enableBoltGunBtn", "oncompletetarget",gameObject));
		}
		else if(gunBoltCount == 4)
		{
			iTween.MoveTo(GameObject.Find("boltGun"),iTween.Hash("x",1.229824f,"y",-1.359015f,"time",0.3f,"oncomplete", "enableBoltGunBtn", "oncompletetarget",gameObject));
		}
		else
		{
			iTween.MoveTo(GameObject.Find("boltGun"),iTween.Hash("x",5.202161f,"y",-1.675746f,"time",0.3f,"oncomplete", "showFarwardBtn", "oncompletetarget",gameObject));
		}
	}

	void enableBoltGunBtn()
	{
		GameObject.Find("boltGun").GetComponent<BoxCollider>().enabled = true;	
	}

	/// <summary>
	/// Stops the hint, lowers the jack's child by 0.25 units and rotates the character back to z 0,
	/// both over 3.2 s, so they finish together. The jack move then calls showFarwardBtn2.
	/// </summary>
	public void showFarwardBtn()
	{
		stopHandAnim();
		


		iTween.MoveTo(GameObject.Find("jeckbase").transform.GetChild(0).gameObject,iTween.Hash("y",GameObject.Find("jeckbase").transform.GetChild(0).transform.position.y-0.25f,
		                                                                                       "time",3.2f,
		                                                                                       "looptype",iTween.LoopType.none,
		                                                                                       "easetype",iTween.EaseType.linear,
		                                                                                       "oncomplete", "showFarwardBtn2",
		                                                                                       "oncompletetarget",gameObject));

		iTween.RotateTo(GameObject.Find("gamplaychar"+GameManager.Instance.i_selectedChar),iTween.Hash("z",0,
		                                                                                 "time",3.2f,
		                                                                                 "looptype",iTween.LoopType.none,
		                                                                                 "easetype",iTween.EaseType.linear));

		GameObject.Find("starParticles").particleSystem.Play();
		GameObject.Find("endSound").audio.Play(); 
	}

	/// <summary>
	/// Slides the jack away to x 6.23427, bounces the next button into view, and plays the
	/// particles, the finish sound and the praise sound together.
	/// </summary>
	void showFarwardBtn2()
	{

		iTween.MoveTo(GameObject.Find("jeckbase"),iTween.Hash("x",6.23427f,
						"time",1.3f));


		iTween.MoveTo(GameObject.Find("nextBatn"),iTween.Hash("x",4.24051f,
																"y",1.80699f,
																"time",0.3f,
																"easetype",iTween.EaseType.easeOutBounce));

		GameObject.Find("starParticles").particleSystem.Play();
		GameObject.Find("endSound").audio.Play(); 

	
        GameObject.Find("goodJob").audio.Play();
	}
	
	/// <summary>
	/// Loads scene index 4 from the build settings' scene list, so reordering that list changes the
	/// destination.
	/// </summary>
	void backBtnAction()
	{
		Application.LoadLevel(4);
	}
	
	/// <summary>
	/// Loads build index 6, with the same dependence on build order.
	/// </summary>
	void nextBtnAction()
	{
		Application.LoadLevel(6);
	}
}
