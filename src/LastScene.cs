/*
 * Plays the closing scene: the chosen vehicle drives in place with spinning wheels and repeating
 * sounds while two backgrounds scroll left. The sound repeats through a coroutine that restarts
 * itself every 2.4 s. The backgrounds leapfrog through iTween oncomplete callbacks that call
 * moveBackgrounds1 and moveBackground2 in turn. stopCar halts this motion, resets one wheel, swaps
 * its sprite and plays a particle burst, and the two button actions load scenes 0 and 1.
 */
using UnityEngine;
using System.Collections;

public class LastScene : MonoBehaviour
{
    void Start()
    {

        GameObject.Find("particles").particleSystem.renderer.sortingOrder = 30;
        // displaying   character fullScale - displaying only selected character
        if (GameManager.Instance.i_selectedChar == 1)
            GameObject.Find("gamplaychar1").transform.localScale = new Vector3(1, 1, 1);
        else if (GameManager.Instance.i_selectedChar == 2)
            GameObject.Find("gamplaychar2").transform.localScale = new Vector3(1, 1, 1);
        else
            GameObject.Find("gamplaychar3").transform.localScale = new Vector3(1, 1, 1);
        


        // Character 1 uses ToySound; every other value plays truckSound.
        if (GameManager.Instance.i_selectedChar == 1)
            GameObject.Find("ToySound").audio.Play();
        else if (GameManager.Instance.i_selectedChar == 2)
            GameObject.Find("truckSound").audio.Play();
        else
            GameObject.Find("truckSound").audio.Play();
            
        
        // The coroutine plays the same sound again every 2.4 s after this first play.
        StartCoroutine(playToySound());

        GameObject.Find("goodJob").audio.Play();
        GameObject.Find("carRunning").audio.Play();

        // iTween's RotateBy counts whole turns, so -250 turns the vehicle's first two children 250
        // times at a steady rate; the two tyre buttons below spin the same way.
        iTween.RotateBy(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(0).gameObject, iTween.Hash("z", -250, "speed", 230f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        iTween.RotateBy(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(1).gameObject, iTween.Hash("z", -250, "speed", 230f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));

        iTween.RotateBy(GameObject.Find("tyrebutton1"), iTween.Hash("z", -250, "speed", 230f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        iTween.RotateBy(GameObject.Find("tyrebutton2"), iTween.Hash("z", -250, "speed", 230f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));


        iTween.MoveTo(GameObject.Find("background1"), iTween.Hash("x", -9.170314f, "speed", 2.7f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        // Only background2's tween has an oncomplete, and it starts the leapfrog in
        // moveBackgrounds1.
        iTween.MoveTo(GameObject.Find("background2"), iTween.Hash("x", -0.01f, "speed", 2.7f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "moveBackgrounds1", "oncompletetarget", gameObject));

        AdsHandler.Instance.ShowChartboost();
    }

    void Update()
    {

    }

    private IEnumerator playToySound()
    {
        yield return new WaitForSeconds(2.4f);

        if (GameManager.Instance.i_selectedChar == 1)
            GameObject.Find("ToySound").audio.Play();
        else if (GameManager.Instance.i_selectedChar == 2)
            GameObject.Find("truckSound").audio.Play();
        else
            GameObject.Find("truckSound").audio.Play();

        // Starting a fresh copy of itself after each play repeats the sound every 2.4 s until the
        // GameObject is destroyed or deactivated.
        StartCoroutine(playToySound());

    }

    private void moveBackgrounds1()
    {
        iTween.Stop(GameObject.Find("background1"));
        iTween.Stop(GameObject.Find("background2"));
        // The background that has just scrolled off jumps to x 9.585, right of the other, and both
        // move left at 2.7: this one to -0.01 with the next callback, the other to -9.585, off
        // screen; setting position also resets y and z to 0.
        GameObject.Find("background1").transform.position = new Vector3(9.585157f, 0, 0);
        iTween.MoveTo(GameObject.Find("background1"), iTween.Hash("x", -0.01f, "speed", 2.7f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "moveBackground2", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("background2"), iTween.Hash("x", -9.585157f, "speed", 2.7f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));

    }

    private void moveBackground2()
    {
        Debug.Log("background 2 ");
        iTween.Stop(GameObject.Find("background1"));
        iTween.Stop(GameObject.Find("background2"));
        // Mirror of moveBackgrounds1 with the two backgrounds swapped, handing back to it when
        // background2 reaches -0.01.
        GameObject.Find("background2").transform.position = new Vector3(9.585157f, 0, 0);
        iTween.MoveTo(GameObject.Find("background1"), iTween.Hash("x", -9.585157f, "speed", 2.7f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        iTween.MoveTo(GameObject.Find("background2"), iTween.Hash("x", -0.01f, "speed", 2.7f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "moveBackgrounds1", "oncompletetarget", gameObject));
    }
    

    private void stopCar()
    {
        iTween.Stop(GameObject.Find("background1"));
        iTween.Stop(GameObject.Find("background2"));
        iTween.Stop(GameObject.Find("background3"));


        iTween.Stop(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(0).gameObject);
        iTween.Stop(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(1).gameObject);

        // With the wheel tweens stopped, wheel 0 is set upright and given the sprite whose name is
        // built from the index, such as car2Pucturetyre for character 2, then the blast particles
        // play.
        GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(0).transform.localEulerAngles = new Vector3(0,0,0);
        GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild(0).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car"+GameManager.Instance.i_selectedChar+"Pucturetyre"));
        GameObject.Find("blastParticles").particleSystem.Play();
        

    }

    private void homeBtnAction()
    {
        // Loads build index 0; replayBtnAction loads index 1, the scene the main menu's play
        // button opens.
        Application.LoadLevel(0);
    }

    private void replayBtnAction()
    {
        Application.LoadLevel(1);
    }

}
