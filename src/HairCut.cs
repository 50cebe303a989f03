/*
 * Runs the repair scene: the selected vehicle is shown, a jack and then a bolt gun are brought on
 * in turn, and taps on them lift the vehicle and knock out five wheel bolts. The stage counter
 * useCase drives animatItem, which attaches a Drag component, slides a tool in and sets xPos and
 * yPos before playHandAnim shows the pointing hand there. placeItemBack moves useCase on and is
 * reached after the lever's final press and from removeBolt after the fifth bolt. Pacing relies on
 * iTween oncomplete callbacks, which call methods on this object by name, and on BoxColliders
 * being switched off and on so each tap's animation ends before the next tap counts.
 */
using UnityEngine;
using System.Collections;

public class HairCut : MonoBehaviour
{
    /// <summary>
    /// Bolts removed so far; it is incremented before gunBoltAction runs, so once tapping starts it
    /// holds 1 to 5 and picks which bolt moves, with the fifth handled by the else branches.
    /// </summary>
    public int gunBoltCount;
    /// <summary>
    /// Target z angle in degrees for the vehicle's tilt; leverBtnAction adds one per lifting press,
    /// so from 0 five presses aim it at 5.
    /// </summary>
    public float rotationValue;


    /// <summary>
    /// Spot where playHandAnim puts the pointing hand; animatItem overwrites this and yPos for each
    /// stage before the hand is shown.
    /// </summary>
    public float xPos = 3.440526f;
    public float yPos = -1.284852f;
    /// <summary>
    /// Stage of the scene: stages 1 and 3 slide in the jack base and the bolt gun, stage 2 only
    /// moves the hand, and stage 4 adds Drag to the vehicle's child 0 and shows the tyre object.
    /// </summary>
    public int useCase = 1;
    /// <summary>
    /// Lever counter starting at 1: presses made while it is 1 to 5 lift the vehicle, and the press
    /// made when it has reached 6 ends the lift.
    /// </summary>
    public int jeckLeverCout =1;

	// ****************** Life Cycle ****************

	void Start()
	{

        // Cleared here, so boltGunBtnAction ignores taps until this flag is true again.
        GameManager.Instance.isBoltGunSet = false;

        // The stars are drawn above the scene sprites and kept idle until a stage finishes.
        GameObject.Find("starParticles").particleSystem.renderer.sortingOrder = 30;
        GameObject.Find("starParticles").particleSystem.Stop();

		// settign gameScene Id		
        GameManager.Instance.i_SceneNo = 3;
		
		// player has not done anything to open the toy
        GameManager.Instance.isJeckDone = false;
        // Keeps Update from tilting the vehicle; below, any selected index other than 1 or 2 shows
        // the third character.
        GameManager.Instance.isRotationEnabled = false;
		// displaying   character fullScale - displaying only selected character
        if (GameManager.Instance.i_selectedChar == 1)
            GameObject.Find("gamplaychar1").transform.localScale = new Vector3(1,1,1);
        else if (GameManager.Instance.i_selectedChar == 2)
            GameObject.Find("gamplaychar2").transform.localScale = new Vector3(1, 1, 1);
        else
            GameObject.Find("gamplaychar3").transform.localScale = new Vector3(1, 1, 1);


        
		// stop anumation if any Running
        stopHandAnim();

		// start the animation 
        animatItem();
		
		//  set  all buttons are inactive - so that user can deal with one at a time
        StartCoroutine(disableBtn());
		
		// show Lead bolt Interstitial..
        AdsHandler.Instance.ShowLeadboltInterstitial();

	}
	
		// Update is called once per frame
    void Update()
    {
        // While enabled, the selected vehicle is turned a little each frame until its local z
        // angle reaches 5.85 degrees; localEulerAngles reports 0 to 360, so a slight negative tilt
        // reads near 360 and also halts it.
        if (GameManager.Instance.isRotationEnabled)
        {
            if (GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.localEulerAngles.z < 5.85f)
            {
                Debug.Log("Rotation Value IS " + GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.localRotation.z);

                // Rotate adds to the current angle, so this small step repeats every frame until
                // the check above fails.
                GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.Rotate(new Vector3(0, 0, GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.rotation.z + 0.005f));
            }
        }
    }

	// removing boxCollider of all buttons
    private IEnumerator disableBtn()
    {
        // After a 0.2 s wait, the lever's collider is switched off and the bolt gun's on, so at
        // first only the bolt gun takes taps.
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("jeckbase").transform.GetChild(1).GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("boltGun").GetComponent<BoxCollider>().enabled = true;
    }


	// playing hand animation
    public void playHandAnim()
    {
        Debug.Log("in hand animation");

		// plae hand instruction on the target 
        GameObject.Find("handinstruction").transform.position = new Vector3(xPos, yPos, 0);
        // Scaling back to 1 undoes the hiding done by stopHandAnim; the ping-pong tween then bobs
        // the hand between this spot and 0.2 units below until iTween.Stop ends it.
        GameObject.Find("handinstruction").transform.localScale = new Vector3(1, 1, 1);

		// playing hand animation
        iTween.MoveTo(GameObject.Find("handinstruction"), iTween.Hash("y", GameObject.Find("handinstruction").transform.position.y - 0.2, "speed", 0.7f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
	
	// stop hand animation 
    public void stopHandAnim()
    {
        // The looping tween is stopped before the hand is hidden by scaling to zero rather than by
        // deactivating, so GameObject.Find, which only finds active objects, can still reach it.
        iTween.Stop(GameObject.Find("handinstruction"));
		// showing the hand instruction outoff the game zome
        GameObject.Find("handinstruction").transform.localScale = new Vector3(0,0,0);
    }
	
	// moving the clicked item to its place
    public void placeItemBack()
    {
        // Each branch raises useCase by one and reruns animatItem; from 4 or beyond it lands on 5,
        // for which animatItem has no branch, so only the stage value changes.
        if (useCase == 1)
        {
            useCase = 2;
            this.animatItem();
        }
        else if (useCase == 2)
        {
            useCase = 3;
            this.animatItem();
        }
        else if (useCase == 3)
        {
            useCase = 4;
            this.animatItem();
        }
        else
        {
            useCase = 5;
            this.animatItem();
        }


    }

	// moving item to destination
    private void animatItem()
    {
        // Stage 1 adds Drag, hides any hand, sets the hand spot, then slides the jack base to x
        // 3.349; the oncomplete calls playHandAnim, so the hand appears only after the move and
        // uses the xPos and yPos just set.
        if (useCase == 1)
        {
            // adding drag iScript to the jeck
            GameObject.Find("jeckbase").AddComponent<Drag>();
            stopHandAnim();

			// setting hand instruction at desired location
            this.xPos = 3.440526f;
            this.yPos = -1.284852f;
            iTween.MoveTo(GameObject.Find("jeckbase"),iTween.Hash("x",3.349403f,"time",0.5f, "oncomplete", "playHandAnim", "oncompletetarget", this.gameObject));
        }
        else if (useCase == 2)
        {
            Debug.Log("in usecase 2");
            // No tool moves in this stage, so the hand is shown at once at its new spot.
            stopHandAnim();
			
			// setting hand instruction at desired location
            this.xPos = 3.05945f;
            this.yPos = -1.170529f;
            this.playHandAnim();
        }
        else if (useCase == 3)
        {
			// adding drag iScript to the bolt gun
            GameObject.Find("boltGun").AddComponent<Drag>();
            // Same pattern as stage 1 for the bolt gun, which slides to x 2.537 before the hand
            // shows.
            stopHandAnim();

			// setting hand instruction at desired location
            this.xPos = 3.46532f;
            this.yPos = -1.056378f;
            iTween.MoveTo(GameObject.Find("boltGun"), iTween.Hash("x", 2.536689f, "time", 0.5f, "oncomplete", "playHandAnim", "oncompletetarget", this.gameObject));
        }
        else if (useCase == 4)
        {
			// adding drag iScript to the car tyre
            GameObject.Find("gamplaychar"+GameManager.Instance.i_selectedChar).transform.GetChild(0).gameObject.AddComponent<Drag>();
            // Drag goes on child 0 of the selected vehicle, and the hand shows at once.
            stopHandAnim();

			// setting hand instruction at desired location
            xPos = 1.108914f;
            yPos = -1.056378f;
            this.playHandAnim();

			// making tyre flat 
            GameObject.Find("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").transform.localScale = new Vector3(1,1,1);
            GameObject.Find("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").GetComponent<tk2dSprite>().color = new Color(1, 1, 1,0);
            GameObject.Find("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").transform.GetChild(0).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }
    }

	// action when lever is pressed
    private void leverBtnAction()
    {
		// destination requirement 5 clicks to open the toy
        if (jeckLeverCout < 6)
        {
			// playing click sound
            GameObject.Find("leverSound").audio.Play();
            Debug.Log("lever pressed");
			
			// disabling collider - so user can click another time
            GameObject.Find("jeckbase").transform.GetChild(1).GetComponent<BoxCollider>().enabled = false;
			
			// tracking the number of click
            jeckLeverCout = jeckLeverCout + 1;
            // rotationValue rises with the counter, so the lifting presses aim the tilt at 1, 2,
            // 3, 4 and 5 degrees when it starts at 0.
            rotationValue = rotationValue + 1;
			
			// moving  lever
            iTween.RotateTo(GameObject.Find("jeckbase").transform.GetChild(1).gameObject, iTween.Hash("z", -7f, "time", 1f, "looptype", iTween.LoopType.none, "speed", 45f, "easetype", iTween.EaseType.linear));
			// The lever tips to -7 degrees, and this second tween, delayed 0.8 s, brings it back
			// to 0.
			iTween.RotateTo(GameObject.Find("jeckbase").transform.GetChild(1).gameObject, iTween.Hash("z", 0f, "time", 1f, "delay",0.8f, "looptype", iTween.LoopType.none, "speed", 45f, "easetype", iTween.EaseType.linear));

            
			// Stopping any tween already on the vehicle keeps an earlier tilt from competing with
			// the new target.
			iTween.Stop(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar));
            // The vehicle turns to the absolute angle rotationValue over 1.2 s, the same time as
            // the base lift below; that lift raises the base 0.05 units per press and its
            // oncomplete calls enbleLeverBtn, so the lever takes the next press only after the
            // lift ends.
            iTween.RotateTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar), iTween.Hash("z", rotationValue, "time", 1.2f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
			
			// moving lower part of the toy upp
            iTween.MoveTo(GameObject.Find("jeckbase").transform.GetChild(0).gameObject, iTween.Hash("y", GameObject.Find("jeckbase").transform.GetChild(0).transform.position.y + 0.05f, "time", 1.2f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete","enbleLeverBtn","oncompletetarget",this.gameObject));

        }
        else
        {
			// openning finished 
			// disable lever 
            GameObject.Find("jeckbase").transform.GetChild(1).GetComponent<BoxCollider>().enabled = false;
			
			// stopping hand animation
            stopHandAnim();
			
			// sending item to its place
            placeItemBack();
			
			// playing particles of celebration
            GameObject.Find("starParticles").particleSystem.Play();
            // This branch runs on the press after the fifth lift; the lever collider stays off, so
            // the jack is done and the scene moves on through placeItemBack with stars and the end
            // sound.
            GameObject.Find("endSound").audio.Play();

        }
    }

	// enable lever btn
    private void enbleLeverBtn()
    {
        // iTween calls this when the base lift of a lever press finishes.
        GameObject.Find("jeckbase").transform.GetChild(1).GetComponent<BoxCollider>().enabled = true;
    }
	
	// Bolt Gun button action
    private void boltGunBtnAction()
    {
		
		// counts one bolt per click when the bolt gun is set
        if (GameManager.Instance.isBoltGunSet && gunBoltCount < 6)
        {
			// playing sound
            GameObject.Find("nutMachine").audio.Play();
        	
			// track the clicks 
            gunBoltCount++;
			
			// disabling box collider 
            GameObject.Find("boltGun").GetComponent<BoxCollider>().enabled = false;
            // The collider stays off until enableBoltGunBtn runs, so taps during the wait and the
            // bolt animation are not counted.
            StartCoroutine(gunBoltAction());
        }

    }

	// removing bolts
    private IEnumerator gunBoltAction()
    {
        // The delay lets the bolt gun sound play before the bolt moves.
        yield return new WaitForSeconds(0.8f);

		// bolt = 1
        if (gunBoltCount == 1)
        {
			// moving up and rotating down
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(2).gameObject, iTween.Hash("y", GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.position.y + 1, "time", 0.6f));
            // Children 2 to 6 of the vehicle are the bolts for counts 1 to 5; each rises toward
            // one unit above the vehicle's y, spins five turns since iTween's RotateBy counts
            // whole turns, then after 0.5 s drops with a bounce to y -2.946, and that tween's
            // oncomplete calls removeBolt.
            iTween.RotateBy(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(2).gameObject, iTween.Hash("z", -5f, "speed", 2f));
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(2).gameObject, iTween.Hash("y", -2.946252f, "time", 0.7, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.5, "oncomplete", "removeBolt", "oncompletetarget", gameObject));
            GameObject.Find("nutSound").audio.Play();

			
        }  
		// bolt no = 2
		else if (gunBoltCount == 2)
        {
            // Same as the first bolt, using child 3.
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(3).gameObject, iTween.Hash("y", GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.position.y + 1f, "time", 0.6f));
            iTween.RotateBy(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(3).gameObject, iTween.Hash("z", -5f, "speed", 2f));
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(3).gameObject, iTween.Hash("y", -2.946252f, "time", 0.7, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.5, "oncomplete", "removeBolt", "oncompletetarget", gameObject));
            GameObject.Find("nutSound").audio.Play();
			
        }
		// bolt no = 3
		else if (gunBoltCount == 3)
        {
            // Same again with child 4.
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(4).gameObject, iTween.Hash("y", GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.position.y + 1, "time", 0.6f));
            iTween.RotateBy(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(4).gameObject, iTween.Hash("z", -5f, "speed", 2f));
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(4).gameObject, iTween.Hash("y", -2.946252f, "time", 0.7, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.5, "oncomplete", "removeBolt", "oncompletetarget", gameObject));
            GameObject.Find("nutSound").audio.Play();
			
        }
		// bolt no =4 
		else if (gunBoltCount == 4)
        {
            // Same again with child 5.
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(5).gameObject, iTween.Hash("y", GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.position.y + 1, "time", 0.6f));
            iTween.RotateBy(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(5).gameObject, iTween.Hash("z", -5f, "speed", 2f));
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(5).gameObject, iTween.Hash("y", -2.946252f, "time", 0.7, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.5, "oncomplete", "removeBolt", "oncompletetarget", gameObject));
            GameObject.Find("nutSound").audio.Play();

        }
		// bolt no = 5
		else
        {
            // Count 5 lands here and uses child 6, the last bolt.
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(6).gameObject, iTween.Hash("y", GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.position.y + 1, "time", 0.6f));
            iTween.RotateBy(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(6).gameObject, iTween.Hash("z", -5f, "speed", 2f));
            iTween.MoveTo(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(6).gameObject, iTween.Hash("y", -2.946252f, "time", 0.7, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.5, "oncomplete", "removeBolt", "oncompletetarget", gameObject));
            GameObject.Find("nutSound").audio.Play();
        }
    }

   

	// remove bolot from the wheel
    private void removeBolt()
    {
		// bolt =1  and taking it away from the wheel
        if (gunBoltCount == 1)
        {
            // The gun moves to the next bolt's spot in 0.3 s, and on arrival enableBoltGunBtn lets
            // it take the next tap.
            iTween.MoveTo(GameObject.Find("boltGun"), iTween.Hash("x", 0.9130929f, "y", -1.596563f, "time", 0.3f, "oncomplete", "enableBoltGunBtn", "oncompletetarget", gameObject));
        }
		// manaia  bolt = 2
		else if (gunBoltCount == 2)
        {
            iTween.MoveTo(GameObject.Find("boltGun"), iTween.Hash("x", 0.807516f, "y", -1.359015f, "time", 0.3f, "oncomplete", "enableBoltGunBtn", "oncompletetarget", gameObject));
        }
		// manage bolt = 3
		else if (gunBoltCount == 3)
        {
            iTween.MoveTo(GameObject.Find("boltGun"), iTween.Hash("x", 1.031867f, "y", -1.213846f, "time", 0.3f, "oncomplete", "enableBoltGunBtn", "oncompletetarget", gameObject));
        }
		// manage bolt = 4
		else if (gunBoltCount == 4)
        {
            iTween.MoveTo(GameObject.Find("boltGun"), iTween.Hash("x", 1.229824f, "y", -1.359015f, "time", 0.3f, "oncomplete", "enableBoltGunBtn", "oncompletetarget", gameObject));
        }
		// bolt = 5
		else
        {
            // After the fifth bolt the gun moves off to x 5.2 and placeItemBack runs instead of
            // enableBoltGunBtn, so the gun takes no more taps; stars and the end sound mark the
            // finish.
            iTween.MoveTo(GameObject.Find("boltGun"), iTween.Hash("x", 5.202161f, "y", -1.675746f, "time", 0.3f, "oncomplete", "placeItemBack", "oncompletetarget", gameObject));
            GameObject.Find("starParticles").particleSystem.Play();
            GameObject.Find("endSound").audio.Play();

        }
    }

	// enabling box collider so user can click the button again
    private void enableBoltGunBtn()
    {
        // Reached only from removeBolt's tween, for the first four bolts.
        GameObject.Find("boltGun").GetComponent<BoxCollider>().enabled = true;
    }

	// show the farward btn 
    public void showFarwardBtn()
    {
		// start the tyre blink animation
        iTween.PunchRotation(GameObject.Find("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").transform.GetChild(0).gameObject, iTween.Hash("x", -15f, "y", -13f, "z", -15f, "speed", 10f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        // The punch rotation ping-pongs, so the tyre's child keeps wobbling while the next button
        // slides in to x 4.24, y 1.81.
        iTween.MoveTo(GameObject.Find("nextBatn"), iTween.Hash("x", 4.24051f, "y", 1.80699f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
       
    }

	// backBtn action 
    private void backBtnAction()
    {
        // Loads the scene at build index 2; nextBtnAction loads index 4.
        Application.LoadLevel(2);   
    }

	// next btn ction
    private void nextBtnAction()
    {
        Application.LoadLevel(4);
    }
}
