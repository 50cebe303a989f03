/*
 * Hides the scene object named "buttons" and then requests a screenshot file, so the capture is
 * taken with those buttons hidden; enableButtons shows them again. Start must run first, because
 * it sets both the shared instance and the buttons reference.
 */
using UnityEngine;

public class CaptureScrn : MonoBehaviour {

	private static CaptureScrn instance;
	private GameObject buttons;

	public static CaptureScrn Instance {
		get {
			if(instance ==null){
                instance = new CaptureScrn();
			}
			return instance;

		}
	}

	// Use this for initialization
	void Start ()
	{
		instance = this;
		buttons = GameObject.Find("buttons");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void  CaptureButtonUp()
	{
		CaptureScreen();
	}

	
	public void  disableButtons()
	{

			buttons.SetActive(false);
	}	

	public void  enableButtons()
	{
		
		Debug.Log("btn visible");
		buttons.SetActive(true);
	}



	public void CaptureScreen(){
		
		Debug.Log("hello");
			// The buttons are hidden before the request because the screenshot is read at the end
			// of the frame, so they do not appear in the image.
			disableButtons();
		    string fileName="screenshot.png";
		
                    Debug.Log("Inside the capture screen");
					Application.CaptureScreenshot(fileName);
					Debug.Log("Application Data-->"+Application.persistentDataPath);
	}

	public void screenShotCapture()
	{
	}

}
