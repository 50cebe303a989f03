/*
 * Runs one repair scene as a chain of timed steps: removing a nail, clearing the puncture,
 * inflating the tube with a pump button and bringing in the next button. Each step moves objects
 * found by name with iTween and passes control on through coroutines or iTween oncomplete
 * callbacks, so those methods are called by string name and renaming one breaks the chain. A hand
 * sprite points at the current target from xPos and yPos, which change mid-scene, and tubeCount
 * tracks inflation across the repeating coroutine.
 */
using UnityEngine;
using System.Collections;

public class punctureScene : MonoBehaviour {

    private int tubeCount;

    public float xPos = -3.1642f, yPos = -0.3706741f;

	/// <summary>
	/// Hides the overlay sprites, particles and hand and makes the nail button draggable and
	/// pulsing, so the scene opens on the nail step.
	/// </summary>
	void Start () 
    {
        GameObject.Find("tubeParticles").particleSystem.Stop();
        GameObject.Find("tubeParticles").particleSystem.renderer.sortingOrder = 19;

        GameObject.Find("greenlotion").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("puncture2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("RectSprite").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("nailBtn").AddComponent<Drag>();
        GameObject.Find("nailBtn").AddComponent<scaleAim>();
        GameObject.Find("rubbedSarface").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);            
        stopHandAnim();
        GameObject.Find("starParticles").particleSystem.renderer.sortingOrder = 30;
        GameObject.Find("starParticles").particleSystem.Stop();
      
	}
	
	// Update is called once per frame
	void Update () 
    {	
	}

    /// <summary>
    /// Places the hand at (xPos, yPos), restores its scale and moves it 0.2 units down and back in
    /// a ping-pong loop.
    /// </summary>
    public void playHandAnim()
    {
        Debug.Log("in hand animation");
        GameObject.Find("handinstruction").transform.position=new Vector3(xPos, yPos, 0f);
        GameObject.Find("handinstruction").transform.localScale = new Vector3(1f,1f,1f);
      iTween.MoveTo(GameObject.Find("handinstruction"), iTween.Hash("y", GameObject.Find("handinstruction").transform.position.y - 0.2,
      "speed", 0.7f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

    }

    /// <summary>
    /// Hides the hand by scaling it to zero instead of deactivating it, because GameObject.Find
    /// only locates active objects and later steps look it up again.
    /// </summary>
    public void stopHandAnim()
    {
        iTween.Stop(GameObject.Find("handinstruction"));
        GameObject.Find("handinstruction").transform.localScale = new Vector3(0, 0, 0);
    }

    public void removeNail()
    {
        StartCoroutine(playRoataionAnim());
    }
    IEnumerator playRoataionAnim()
    {
        Debug.Log("play Rotation Animation");
        // After 1.6 s the nail rises and turns, and a delayed bounce down to y = -4.86599 ends by
        // calling removeNut.
        yield return new WaitForSeconds(1.6f);
        iTween.MoveTo(GameObject.Find("nailBtn"), iTween.Hash("x", -1.913769f, "y", -2.334064f, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(GameObject.Find("nail"), iTween.Hash("y", GameObject.Find("nail").transform.position.y + 1f, "time", 0.6f));
        
        iTween.RotateBy(GameObject.Find("nail"), iTween.Hash("z", -5f, "speed", 20f));
        iTween.MoveTo(GameObject.Find("nail"), iTween.Hash("y", -4.86599f,"time", 0.7, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.5, "oncomplete", "removeNut", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Stops the nail's tweens and moves the nail button away; when that move ends, enableNextBtn
    /// makes the cloth button draggable and pulsing.
    /// </summary>
    void removeNut()
    {
        iTween.Stop(GameObject.Find("nail"));
        iTween.MoveTo(GameObject.Find("nailBtn"), iTween.Hash("x", 0.5264537f, "y", 0.9762006f, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "enableNextBtn", "oncompletetarget", this.gameObject));
        GameObject.Find("starParticles").particleSystem.Play();
        GameObject.Find("endSound").audio.Play();
    }


    void enableNextBtn()
    {
        GameObject.Find("clothBtn").AddComponent<Drag>();
        GameObject.Find("clothBtn").AddComponent<scaleAim>();
    }

    public void removePunctureBtn2()
    {        
        StartCoroutine(removePuctureBtn());  
    }

    public IEnumerator removePuctureBtn()
    {
        yield return new WaitForSeconds(2.5f);
            // xPos and yPos are changed before the airFillerBtn tween whose oncomplete calls
            // playHandAnim, so the hand appears at this new point.
            xPos = -2.518595f;
            yPos = 1.717241f;
        iTween.MoveTo(GameObject.Find("pinctureBtn"), iTween.Hash("x", 1.615114f, "y", -2.239769f, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        GameObject.Find("puncture2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        iTween.MoveTo(GameObject.Find("airFillerBtn"), iTween.Hash("x", -1.95632f, "y", 2.224524f, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce,"oncomplete","playHandAnim","oncompletetarget",this.gameObject));
        GameObject.Find("starParticles").particleSystem.Play();
        GameObject.Find("endSound").audio.Play();
    }

    void airFillerBtnAction()
    {       
        // The collider is disabled first so the pump step cannot be started a second time by
        // another click.
        GameObject.Find("airFillerBtn").GetComponent<BoxCollider>().enabled=false;
        stopHandAnim();
        iTween.MoveTo(GameObject.Find("airFillerBtn"), iTween.Hash("x", -2.945333f, "y", 1.372874f, "time", 1.1f, "easetype", iTween.EaseType.easeOutBounce,"oncomplete","startFillingAir","oncompletetarget",this.gameObject));
    }

    void startFillingAir()
    {
        GameObject.Find("leverSound").audio.Play();
        StartCoroutine(startFillingAir2());
    }
    /// <summary>
    /// Advances the tube sprite once per second: tubeCount 1 to 4 select airintube1 to airintube4,
    /// and at 4 the pump leaves and enableBtn brings in the next button; a later call would start
    /// at 5 and go straight to the finishing branch.
    /// </summary>
    IEnumerator startFillingAir2()
    {
        yield return new WaitForSeconds(1f);
        
        tubeCount++;
        GameObject.Find("punctureTuber").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("punctureTuber").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("airintube" + tubeCount));
     
        if (tubeCount < 4)
        {
            StartCoroutine(startFillingAir2());
        }
        else
        {
            iTween.MoveTo(GameObject.Find("airFillerBtn"), iTween.Hash("x", -2.080616f, "y", 6.448864f, "time", 0.8f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "enableBtn", "oncompletetarget", this.gameObject));
            GameObject.Find("starParticles").particleSystem.Play();
            GameObject.Find("goodJob").audio.Play();
            GameObject.Find("leverSound").audio.Stop();
        }
    }

    void enableBtn()
    {
      iTween.MoveTo(GameObject.Find("nextBtn"), iTween.Hash("x", 4.153373f, "y", -2.758253f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
    }

    void backBTnAction()
    {
        // Application.LoadLevel with an int loads by build index, so the back and next buttons
        // depend on the scene order in the build settings.
        Application.LoadLevel(3);
    }

    void nextBtnAction()
    {
        Application.LoadLevel(5);
    }
   
}
