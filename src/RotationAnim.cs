using UnityEngine;

public class RotationAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.transform.Rotate(new Vector3(0, 0, 0));

        iTween.RotateBy(gameObject, iTween.Hash("z", -360, "looptype", iTween.LoopType.loop, "speed", 65f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
