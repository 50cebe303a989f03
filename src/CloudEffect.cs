/*
 * Moves the object linearly to (finalx, finaly) over time seconds, then snaps it back to
 * (initialx, initialy) and repeats forever. The coroutine wait and the tween use the same
 * duration, which keeps them in step.
 */
using UnityEngine;
using System.Collections;

public class CloudEffect : MonoBehaviour
{	

	public float initialx;
	public float initialy;
	public float finalx;
	public float finaly;
	public float time;

	void Start ()
	{

		moveLeft();

	}

	void moveLeft()
	{
		StartCoroutine(reposition());

		iTween.MoveTo (gameObject, iTween.Hash("x",finalx, "y",finaly, "time",time , "easeType",iTween.EaseType.linear));



	}
	
	IEnumerator reposition()
	{


		yield return new WaitForSeconds(time);

		gameObject.transform.position = new Vector2(initialx,initialy);

		moveLeft();

	}

	// Update is called once per frame
	void Update ()
	{
	
	}

}
