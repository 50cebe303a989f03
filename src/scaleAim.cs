using UnityEngine;

public class scaleAim : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTween.ScaleTo(gameObject, iTween.Hash("x", gameObject.transform.localScale.x + 0.1f, "y", gameObject.transform.localScale.y + 0.1f,
        "time", 0.7f, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.easeOutElastic));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
