/*
 * Holds game-wide settings and references in one lazily created shared object that scripts reach
 * through GameManager.Instance; being a plain class rather than a MonoBehaviour, it belongs to no
 * scene, so its fields keep their values across scene loads for as long as the application runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager {

    private static GameManager instance;

    public bool EnableRateUs = true;
    
    private GameObject gameSound;

    public GameObject TestObject;

    public int i_SelectedBandage;
    
    public int i_selectedChar = 1;
    public string s_DialogObjectName = string.Empty;
	public bool b_isDressSelected = false;
	public bool b_isBandageSelected = false;

	public GameObject buttonsBandage;

    public bool b_IsDialogClicked = false;

    public int i_SceneNo;
	
	public bool isBoltGunSet=false;
	public bool isShowerDone;
	public bool isJeckDone;
	public bool isRotationEnabled=false;

	public float f_MixingAlpha;
	public bool isRectSelected = false;

	public GameObject TapToEatText;
	public tk2dSprite _SMixture;
	public tk2dSpriteAnimator _SAMixing;
	public tk2dSpriteAnimator _SABlender;

	public List<GameObject> vegetableList;

	GameManager ()
	{
	}

	/// <summary>
	/// Creates the object on first access and returns that same one on every later access.
	/// </summary>
	public static GameManager Instance {
		get {
			if (instance == null)
			{
				instance = new GameManager();		
			}
			return instance;
		}
	}	

	public void loadADObj()
	{
	}
	
	public void loaddefaults()
	{
	}
}
