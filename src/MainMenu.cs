/*
 * Runs the main menu: blinks the character's eyes on a loop, quits on the Android back key, and
 * sends its buttons to the first game scene or to store pages in the browser.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{
	// ******************* LifeCycle ********
	void Start()
	{    
		 // intializing values 
		GameObject.Find("OpenEyes").transform.localScale = new Vector3(0, 0, 0);
        StartCoroutine(eyeAnimation());
    }
	
	// Update is called once per frame
	void Update()
	{
		// On Android the back key arrives as Escape; GetKey stays true every frame it is held.
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			Debug.Log("back button pressed");
            Application.Quit(); 
		}
       
	}
	
	// eye animation 
    private IEnumerator eyeAnimation()
    {
        // The eyes stay closed 1.5 s and open 0.5 s, a 2 s blink cycle that repeats because the
        // coroutine restarts itself.
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("OpenEyes").transform.localScale = new Vector3(1, 1, 1);
        yield return new WaitForSeconds(.5f);
        GameObject.Find("OpenEyes").transform.localScale = new Vector3(0, 0, 0);
        StartCoroutine(eyeAnimation());
    }
	
	// start click event 
    private void playButtonAction()
    {
		
		Debug.Log("Play Button Press");
        // Loads build index 1, the same scene LastScene's replay loads.
        Application.LoadLevel(1);
    }
	
	// more button click event 
    private void moreGameAction()
    {
        Debug.Log("More Button press");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games+Studio");
    }
	
	//  rate us click event 
    private void rateUseButtonAction()
    {
        Debug.Log("rateUs Button press");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplegamesstudio.tyre.repairing.shop");
    }
}
