/*
 * Moves its sprite to an offset point and back in an endless loop, flipping it horizontally at
 * each turn.
 */
using UnityEngine;
using System.Collections;

public class ToAndFro : MonoBehaviour {

    public float xAxis;
    public float yAxis;   
    public float time;
	void Start () {       
        StartCoroutine(toandfro());    
	}

	void Update () {	
	}

    /// <summary>
    /// Each pass waits 0.1 s, moves out by (xAxis, yAxis) over time seconds, flips, moves back by
    /// the same offset, flips again, then starts a fresh coroutine for the next pass.
    /// </summary>
    IEnumerator toandfro()
    {        
	      yield return new WaitForSeconds(0.1f);
	      iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.position.x + xAxis, "y", gameObject.transform.position.y + yAxis,
	      "time", time, "easeType", iTween.EaseType.linear));
        
          yield return new WaitForSeconds(time);
          gameObject.GetComponent<tk2dSprite>().FlipX = !gameObject.GetComponent<tk2dSprite>().FlipX;
          iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.position.x - xAxis, "y", gameObject.transform.position.y - yAxis,
          "time", time, "easeType", iTween.EaseType.linear));

          yield return new WaitForSeconds(time);
          gameObject.GetComponent<tk2dSprite>().FlipX = !gameObject.GetComponent<tk2dSprite>().FlipX;
             StartCoroutine(toandfro());    
	}

	/// <summary>
	/// Makes the object named "gm" followed by i fully transparent; being private, it can only be
	/// reached by name, for example through SendMessage.
	/// </summary>
	private void onGems(int i)
	{	
		GameObject.Find("gm"+i).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
	}
}
