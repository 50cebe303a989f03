using UnityEngine;

public class ArrowEffect : MonoBehaviour 
{

	void Start () 
	{
	
		iTween.ScaleTo(gameObject, iTween.Hash("x",0.98,"loopType",iTween.LoopType.pingPong,"speed",0.1f, "easeType", iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
