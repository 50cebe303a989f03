/*
 * Plays the race scene: the selected vehicle's two wheel children spin while three background
 * strips scroll at one speed. When background3 finishes its move it calls stopCar, which ends the
 * sounds and motion, shows a punctured tyre with a burst of particles, and brings in the next
 * button. Every object lookup is built from GameManager's selected vehicle number.
 */
using UnityEngine;
using System.Collections;

public class BathScene : MonoBehaviour
{
	/// <summary>
	/// Set only by stopCar; playToySound checks it to end its repeat loop.
	/// </summary>
	private bool isCarStoped;

	void Start () 
	{
		GameManager.Instance.isShowerDone=false;
		GameObject.Find("blastParticles").particleSystem.Stop();
		GameObject.Find("blastParticles").particleSystem.renderer.sortingOrder=20;
		// Sets the chosen vehicle to unit scale; the other two are left as placed in the scene.
		if(GameManager.Instance.i_selectedChar==1)
		GameObject.Find("gamplaychar1").transform.localScale=new Vector3(1,1,1);
		
		else if(GameManager.Instance.i_selectedChar==2)
		GameObject.Find("gamplaychar2").transform.localScale=new Vector3(1,1,1);
		
		else
		GameObject.Find("gamplaychar3").transform.localScale=new Vector3(1,1,1);
		
		GameObject.Find("carRunning").audio.Play();
		// The first two children spin by a fixed amount with linear easing; stopCar halts them if
		// they are still turning.
		iTween.RotateBy(GameObject.Find("gamplaychar"+GameManager.Instance.i_selectedChar).transform.GetChild(0).gameObject,iTween.Hash("z",-250,"speed",230f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
		iTween.RotateBy(GameObject.Find("gamplaychar"+GameManager.Instance.i_selectedChar).transform.GetChild(1).gameObject,iTween.Hash("z",-250,"speed",230f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
		
		// All strips share one speed, so the run length depends on how far background3 starts from
		// its target x. Only its completion calls stopCar, on this object.
		iTween.MoveTo(GameObject.Find("background1"),iTween.Hash("x",-19.170315f,"speed",2.7f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
		iTween.MoveTo(GameObject.Find("background2"),iTween.Hash("x",-9.585157f,"speed",2.7f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
		iTween.MoveTo(GameObject.Find("background3"),iTween.Hash("x",0.01f,"speed",2.7f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncomplete","stopCar","oncompletetarget",gameObject));
		
		// Vehicle 1 uses ToySound and the others truckSound; later repeats come from playToySound.
		if(GameManager.Instance.i_selectedChar==1)
		GameObject.Find("ToySound").audio.Play();	
		else if(GameManager.Instance.i_selectedChar==2)
		GameObject.Find("truckSound").audio.Play();	
		else
		GameObject.Find("truckSound").audio.Play();	
		
		StartCoroutine(playToySound());
	}
	
	
	void Update ()
	{
		
	}
	IEnumerator dissableBtns()
	{
		yield return new WaitForSeconds(1);
		GameObject.Find("showerBtn").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("shampooItem").GetComponent<BoxCollider>().enabled=false;
	}
	
	IEnumerator playToySound()
	{
		
		// Replays the sound every 2.4 seconds by starting a fresh copy of itself, so the first
		// repeat comes 2.4 seconds after Start.
		yield return new WaitForSeconds(2.4f);
		if(GameManager.Instance.i_selectedChar==1)
		GameObject.Find("ToySound").audio.Play();	
		else if(GameManager.Instance.i_selectedChar==2)
		GameObject.Find("truckSound").audio.Play();	
		else
		GameObject.Find("truckSound").audio.Play();
		if(!isCarStoped)
		StartCoroutine(playToySound());
	}
	
	IEnumerator showShampoo()
	{
		
		yield return new WaitForSeconds(.6f);
		GameObject.Find("shampooBubbles").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("shampooBubbles").GetComponent<tk2dSprite>().color.a+.1f);
		if(GameObject.Find("shampooBubbles").GetComponent<tk2dSprite>().color.a<1)
			StartCoroutine(showShampoo());
		else
		{
			GameObject.Find("shampooDrops").particleSystem.Stop();
			GameObject.Find("dropSound").audio.Stop();
			GameObject.Find("shampooBubbles").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			iTween.MoveTo(GameObject.Find("shampooItem"),iTween.Hash("x",1.991165f,"y",-3.076814f,"time",2.4f,"easeType",iTween.EaseType.easeOutBounce));
			
			GameObject.Find("showerBtn").GetComponent<BoxCollider>().enabled=true;
			GameObject.Find("showerBtn").AddComponent<scaleAim>();
			iTween.RotateTo(GameObject.Find("shampooItem"),iTween.Hash("z",0f,"time",.4f,"easeType",iTween.EaseType.easeInElastic));
		}
	}
	
	void stopCar()
	{
		GameObject.Find("airremove").audio.Play();
		// Ends the sound loop: the pending playToySound plays once more, then sees this flag and
		// does not start again.
		isCarStoped=true;
		GameObject.Find("carRunning").audio.Stop();
		iTween.Stop(GameObject.Find("background1"));
		iTween.Stop(GameObject.Find("background2"));
		iTween.Stop(GameObject.Find("background3"));
		iTween.Stop(GameObject.Find("gamplaychar"+GameManager.Instance.i_selectedChar).transform.GetChild(0).gameObject);
		iTween.Stop(GameObject.Find("gamplaychar"+GameManager.Instance.i_selectedChar).transform.GetChild(1).gameObject);
		
		GameObject.Find("gamplaychar"+GameManager.Instance.i_selectedChar).transform.GetChild(0).transform.localEulerAngles=new Vector3(0.0f,0,0f);
		// Swaps the first child's sprite for car{n}Pucturetyre from its own collection, for
		// example car2Pucturetyre for vehicle 2.
		GameObject.Find("gamplaychar"+GameManager.Instance.i_selectedChar).transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("gamplaychar"+GameManager.Instance.i_selectedChar).transform.GetChild(0).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car"+GameManager.Instance.i_selectedChar+"Pucturetyre"));
		GameObject.Find("blastParticles").particleSystem.Play();
		// Moves nextBtn to a fixed position with a bounce over 0.3 seconds.
		iTween.MoveTo(GameObject.Find("nextBtn"),iTween.Hash("x",4.263389f,"y",1.117242f,"time",.3f,"easetype",iTween.EaseType.easeOutBounce));
		
		
	}
	
	/// <summary>
	/// Both button handlers load scenes by build index, so reordering the build list changes where
	/// they lead.
	/// </summary>
	void backBTn()
	{
		Application.LoadLevel(1);
	}
	void nextBtn()
	{
		Application.LoadLevel(3);
	}
}
