using UnityEngine;

public class punchScale : MonoBehaviour {
	
	public float x, y, time ;
	// Use this for initialization
	void Start () {
      iTween.PunchScale (gameObject,iTween.Hash("x",x,"y",y,"time",time,"loopType",iTween.LoopType.loop));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
