/*
 * Lets the player drag a scene object with mouse or touch, and runs a step-by-step repair sequence
 * chosen by the loaded scene index (3, 4 or 5) and by the dragged object's name. OnMouseDown
 * records the grab offset and start position and moves the scene controller's hint hand.
 * OnMouseDrag moves the object each frame and tests its position against a target's renderer
 * bounds, finishing a step when the object lands inside. OnMouseUp snaps the object back and
 * resets hints and looping effects. A finished step removes this Drag from its object, and in
 * scene 4 it adds Drag and scaleAim to the next tool, so cloth unlocks brush, brush unlocks tube
 * and tube unlocks pincture.
 */
using UnityEngine;
using System;

/// <summary>
/// OnMouseDown, OnMouseDrag and OnMouseUp are only sent to objects that have a collider, so the
/// BoxCollider is needed for any handler below to run.
/// </summary>
[RequireComponent (typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	/// <summary>
	/// The three events are raised at the end of OnMouseDown, OnMouseDrag and OnMouseUp, after the
	/// scene-specific logic, and only when something has subscribed. ActionMoveEvent still fires on
	/// the frame a step completes, because Destroy on this component only takes effect after the
	/// current frame.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	/// <summary>
	/// Counts OnMouseDrag calls made while the cloth is inside RectSprite. It is never reset, so
	/// in-rect frames from separate drags add up toward the limit checked in OnMouseDrag.
	/// </summary>
	int clothCount;
	int brushCount;

	public float opacity = 0.004f;

	/// <summary>
	/// Each flag records that a tool's looping effect has been started. Play is then called once on
	/// entering the target rectangle and Stop once on leaving it, instead of on every frame.
	/// isParticleRunning covers the brush's particles and rub sound, isLotioninAction the lotion
	/// sound, and isclothRunning the cloth sound.
	/// </summary>
	bool isParticleRunning;
	bool isLotioninAction;
	bool isBrushInAction;
	bool isclothRunning;

	bool isChange;
	/// <summary>
	/// screenPoint is never assigned in this class, so its z is zero and every ScreenToWorldPoint
	/// call here converts the mouse position at depth zero.
	/// </summary>
	private Vector3 screenPoint;
	private Vector3 offset;

	/// <summary>
	/// Static, so every Drag instance shares one value: the x and y of whichever object was pressed
	/// last. OnMouseUp assigns it to transform.position, and the Vector2-to-Vector3 conversion sets
	/// z to 0.
	/// </summary>
	public static Vector2 setPosOnUP; 

	void OnMouseDown()
	{

		// Offset from the world point under the cursor to the object's position. OnMouseDrag adds
		// it back so the object keeps its grab point instead of jumping its centre to the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 
		                                                                                     screenPoint.z));

		// Saved so OnMouseUp can return the object here when a drag ends without finishing a step.
		setPosOnUP.x = gameObject.transform.position.x;
		setPosOnUP.y = gameObject.transform.position.y;


		// For each tool, points the scene controller's hint hand at that tool's target. xPos and
		// yPos are set before the stopHandAnim and playHandAnim calls that restart the hand
		// animation.
		if (Application.loadedLevel == 3) {
			if (transform.gameObject.transform.name == "jeckbase") {
				GameObject.Find ("HairCut").GetComponent<HairCut> ().xPos = 1.306498f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().yPos = -0.6497247f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim ();
				GameObject.Find ("HairCut").GetComponent<HairCut> ().playHandAnim ();
			}
			if (transform.gameObject.transform.name == "boltGun") {
				GameObject.Find ("HairCut").GetComponent<HairCut> ().xPos = 1.131566f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().yPos = -0.9675941f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim ();
				GameObject.Find ("HairCut").GetComponent<HairCut> ().playHandAnim ();
			} 
			if (transform.gameObject.transform.name == "frontTyre") {
				GameObject.Find ("HairCut").GetComponent<HairCut> ().xPos = 3.220679f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().yPos = -1.239103f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim ();
				GameObject.Find ("HairCut").GetComponent<HairCut> ().playHandAnim ();
			} 
		}
		// All five scene-4 tools point the hint hand at the same coordinates.
		if (Application.loadedLevel == 4) {
			if (transform.gameObject.transform.name == "nailBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().xPos = -3.1642f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().yPos = -0.3706741f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().playHandAnim ();
			}
			if (transform.gameObject.transform.name == "clothBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().xPos = -3.1642f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().yPos = -0.3706741f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().playHandAnim ();
			}
			if (transform.gameObject.transform.name == "brushBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().xPos = -3.1642f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().yPos = -0.3706741f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().playHandAnim ();
			}
			if (transform.gameObject.transform.name == "tubeBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().xPos = -3.1642f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().yPos = -0.3706741f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().playHandAnim ();
			}
			if (transform.gameObject.transform.name == "pinctureBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().xPos = -3.1642f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().yPos = -0.3706741f;
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().playHandAnim ();
			}
		}
		if (Application.loadedLevel == 5) {
			// The tyre's name carries the selected character index, so index 2 matches only an
			// object named repairedTyre2.
			if (transform.gameObject.transform.name == "repairedTyre"+GameManager.Instance.i_selectedChar) {
				GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().xPos = 1.181171f;
				GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().yPos = -0.5701447f;
				GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().stopHandAnim ();
				GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().playHandAnim ();
			}
		}
		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	void OnMouseDrag()
	{
		// Uses the same depth as OnMouseDown, so adding offset reproduces the grab point. With
		// offset (0.5, 0.2) and the cursor now at world (3, 3), the object goes to (3.5, 3.2).
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (mousePos) + offset;
		transform.position = curPosition;
		if (Application.loadedLevel == 3) {
			if (transform.gameObject.transform.name == "jeckbase") {
				// Hit test: the new position must lie strictly inside the world-space renderer
				// bounds of child 0 of the selected character's object. A point exactly on an edge
				// does not count. Every target below uses the same nested four-check pattern.
				if (curPosition.x > GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.min.x) {
					if (curPosition.x < GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.max.x) {
						if (curPosition.y > GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.min.y) {
							if (curPosition.y < GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.max.y) {
								Debug.Log("in the rect");
								// Snaps the jack to its fitted position and removes this Drag. It
								// can then no longer be dragged, and its OnMouseUp no longer runs
								// to move it back to setPosOnUP. Child 1's collider is enabled so
								// that child can now be clicked.
								GameObject.Find("jeckbase").transform.position = new Vector3(1.774287f,-2.243543f,0);
								Destroy(GameObject.Find("jeckbase").GetComponent<Drag>());
								GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim();
								GameObject.Find ("HairCut").GetComponent<HairCut> ().placeItemBack();
								GameObject.Find("jeckbase").transform.GetChild(1).GetComponent<BoxCollider>().enabled=true;
								GameObject.Find ("starParticles").particleSystem.Play ();
								GameObject.Find ("endSound").audio.Play ();
							}
						}
					}
				}
			}
			// GameManager's isBoltGunSet flag keeps this block from running again once the bolt
			// gun is placed, even though this Drag stays attached until the end of the frame.
			if (transform.gameObject.transform.name == "boltGun" && !GameManager.Instance.isBoltGunSet) {
				if (curPosition.x > GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.min.x) {
					if (curPosition.x < GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.max.x) {
						if (curPosition.y > GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.min.y) {
							if (curPosition.y < GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.max.y) {
								Debug.Log("in the rect");
								Destroy(GameObject.Find("boltGun").GetComponent<Drag>());
								GameManager.Instance.isBoltGunSet=true;
								GameObject.Find("boltGun").transform.position=new Vector3(1.201054f, -1.587631f, 0);
								GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim();
								// After placement, the hint hand is given new coordinates and
								// restarted.
								GameObject.Find ("HairCut").GetComponent<HairCut> ().xPos=2.171608f;
								GameObject.Find ("HairCut").GetComponent<HairCut> ().yPos=-1.348098f;

								GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim();
								GameObject.Find ("HairCut").GetComponent<HairCut> ().playHandAnim ();
								// Enables the bolt gun's BoxCollider, so it can still receive
								// clicks after its Drag is removed.
								GameObject.Find("boltGun").GetComponent<BoxCollider>().enabled=true;
							}
						}
					}
				}
			} 
			if (transform.gameObject.transform.name == "frontTyre") {
				// The frontTyre target is a different object, named gameplaychar plus the index
				// plus Tyre, and its own bounds are used.
				if (curPosition.x > GameObject.Find ("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").renderer.bounds.min.x) {
					if (curPosition.x < GameObject.Find ("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").renderer.bounds.max.x) {
						if (curPosition.y > GameObject.Find ("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").renderer.bounds.min.y) {
							if (curPosition.y < GameObject.Find ("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").renderer.bounds.max.y) {
								// On a hit, the target tyre and its first child become fully
								// opaque white. Child 0 of the gamplaychar object loses its Drag
								// and becomes fully transparent, then showFarwardBtn is called on
								// HairCut.
								GameObject.Find ("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
								GameObject.Find ("gameplaychar" + GameManager.Instance.i_selectedChar + "Tyre").transform.GetChild(0).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
								Destroy (GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).GetComponent<Drag> ());
								GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim();
								GameObject.Find ("HairCut").GetComponent<HairCut> ().showFarwardBtn();
								GameObject.Find ("starParticles").particleSystem.Play ();
								GameObject.Find ("endSound").audio.Play ();
								GameObject.Find("goodJob").audio.Play();
							}
						}
					}
				}
			} 
		}
		if (Application.loadedLevel == 4) {
			if (transform.gameObject.transform.name == "nailBtn") {
				// In scene 4, every tool is tested against the bounds of the single RectSprite
				// object.
				if (curPosition.x > GameObject.Find ("RectSprite").renderer.bounds.min.x) {
					if (curPosition.x < GameObject.Find ("RectSprite").renderer.bounds.max.x) {
						if (curPosition.y > GameObject.Find ("RectSprite").renderer.bounds.min.y) {
							if (curPosition.y < GameObject.Find ("RectSprite").renderer.bounds.max.y) {
								Debug.Log("level 4");
								// The nail finishes on first contact: Drag and scaleAim are
								// removed and its running tweens are stopped before new ones
								// start. It then bounces to its rest spot over 0.6 s and rotates
								// after a 0.7 s delay, once the move has ended.
								Destroy(GameObject.Find("nailBtn").GetComponent<Drag>());
								Destroy(GameObject.Find("nailBtn").GetComponent<scaleAim>());
								iTween.Stop(GameObject.Find("nailBtn"));
								iTween.MoveTo(GameObject.Find("nailBtn"),iTween.Hash("x",-2.21838f,"y",-2.071577f,"time",0.6f,"easetype",iTween.EaseType.easeOutBounce));
								iTween.RotateTo(GameObject.Find("nailBtn"),iTween.Hash("z",278.1f,"time",0.6f,"delay",0.7f,"easetype",iTween.EaseType.easeOutBounce));
								GameObject.Find ("punctureScene").GetComponent<punctureScene> ().removeNail();
								GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim();

							}
						}
					}
				}
			}
			if (transform.gameObject.transform.name == "clothBtn") {
				if (curPosition.x > GameObject.Find ("RectSprite").renderer.bounds.min.x) {
					if (curPosition.x < GameObject.Find ("RectSprite").renderer.bounds.max.x) {
						if (curPosition.y > GameObject.Find ("RectSprite").renderer.bounds.min.y) {
							if (curPosition.y < GameObject.Find ("RectSprite").renderer.bounds.max.y) {
								Debug.Log("level 4");
								// Adds one per in-rect OnMouseDrag call. Unity sends that call
								// every frame while the button is held, so the cloth needs 151
								// in-rect frames and takes longer at lower frame rates.
								clothCount = clothCount + 1;
								if(!isclothRunning){
									isclothRunning=true;
									GameObject.Find("clothSound").audio.Play();
								}
								// Completion: the cloth loses Drag and scaleAim and is tweened
								// aside, and brushBtn gains both, which makes the brush the next
								// draggable tool.
								if (clothCount > 150) {
									Destroy (GameObject.Find ("clothBtn").GetComponent<Drag> ());
									Destroy (GameObject.Find ("clothBtn").GetComponent<scaleAim> ());
									iTween.Stop(GameObject.Find("clothBtn"));
									iTween.MoveTo(GameObject.Find("clothBtn"),iTween.Hash("x",2.632757f,"y",0.9101298f,"time",0.1f,"easetype",iTween.EaseType.easeOutBounce));
									GameObject.Find ("brushBtn").AddComponent<Drag> ();
									GameObject.Find ("brushBtn").AddComponent<scaleAim> ();
									GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim();
									GameObject.Find ("starParticles").particleSystem.Play ();
									GameObject.Find ("endSound").audio.Play ();
									GameObject.Find("clothSound").audio.Stop();
								}

							} else {
								// Each of the four else branches handles leaving the rectangle on
								// one side. All of them stop the cloth sound once and clear the
								// flag, so the sound restarts on re-entry.
								if(isclothRunning){
									isclothRunning=false;
									GameObject.Find("clothSound").audio.Stop();
								}
							}
						} else {
							if(isclothRunning){
								isclothRunning=false;
								GameObject.Find("clothSound").audio.Stop();
							}
						}
					}else {
						if(isclothRunning){
							isclothRunning=false;
							GameObject.Find("clothSound").audio.Stop();
						}
					}
				} else {
					if(isclothRunning){
						isclothRunning=false;
						GameObject.Find("clothSound").audio.Stop();
					}
				}
			}
			if (transform.gameObject.transform.name == "brushBtn") {
				if (curPosition.x > GameObject.Find ("RectSprite").renderer.bounds.min.x) {
					if (curPosition.x < GameObject.Find ("RectSprite").renderer.bounds.max.x) {
						if (curPosition.y > GameObject.Find ("RectSprite").renderer.bounds.min.y) {
							if (curPosition.y < GameObject.Find ("RectSprite").renderer.bounds.max.y) {
								// Rubbing raises rubbedSarface's alpha by 0.005 per in-rect frame,
								// so starting from 0 it takes about 200 frames to reach 1. The
								// colour is rebuilt as white on each step, keeping only the alpha.
								if (GameObject.Find ("rubbedSarface").GetComponent<tk2dSprite> ().color.a < 1) {
									GameObject.Find ("rubbedSarface").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("rubbedSarface").GetComponent<tk2dSprite> ().color.a + 0.005f);
									if (!isParticleRunning) {
										isParticleRunning = true;
										GameObject.Find ("tubeParticles").particleSystem.Play ();
										GameObject.Find ("rubSound").audio.Play ();
									}
								} else {
									// Once alpha is at least 1, the next in-rect frame completes
									// the step: particles and rub sound stop, the flag is cleared,
									// and tubeBtn gains Drag and scaleAim.
									Destroy (GameObject.Find ("brushBtn").GetComponent<Drag> ());
									Destroy (GameObject.Find ("brushBtn").GetComponent<scaleAim> ());
									iTween.Stop(GameObject.Find("brushBtn"));
									iTween.MoveTo(GameObject.Find("brushBtn"),iTween.Hash("x",-0.211067f,"y",-1.013633f,"time",0.1f,"easetype",iTween.EaseType.easeOutBounce));
									GameObject.Find ("tubeBtn").AddComponent<Drag> ();
									GameObject.Find ("tubeBtn").AddComponent<scaleAim> ();
									isParticleRunning = false;
									GameObject.Find ("tubeParticles").particleSystem.Stop ();
									GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim();
									GameObject.Find ("starParticles").particleSystem.Play ();
									GameObject.Find ("endSound").audio.Play ();
									GameObject.Find ("rubSound").audio.Stop ();
								}
							} else {
								// Leaving the rectangle on any side stops the rub effects once.
								// They restart the next time the brush is inside while alpha is
								// still below 1.
								if (isParticleRunning) {
									isParticleRunning =false;
									GameObject.Find ("tubeParticles").particleSystem.Stop ();
									GameObject.Find ("rubSound").audio.Stop ();
								}
							}
						} else {
							if (isParticleRunning) {
								isParticleRunning =false;
								GameObject.Find ("tubeParticles").particleSystem.Stop ();
								GameObject.Find ("rubSound").audio.Stop ();
							}
						}
					} else {
						if (isParticleRunning) {
							isParticleRunning =false;
							GameObject.Find ("tubeParticles").particleSystem.Stop ();
							GameObject.Find ("rubSound").audio.Stop ();
						}
					}
				} else {
					if (isParticleRunning) {
						isParticleRunning =false;
						GameObject.Find ("tubeParticles").particleSystem.Stop ();
						GameObject.Find ("rubSound").audio.Stop ();
					}
				}
			}
			if (transform.gameObject.transform.name == "tubeBtn") {
				if (curPosition.x > GameObject.Find ("RectSprite").renderer.bounds.min.x) {
					if (curPosition.x < GameObject.Find ("RectSprite").renderer.bounds.max.x) {
						if (curPosition.y > GameObject.Find ("RectSprite").renderer.bounds.min.y) {
							if (curPosition.y < GameObject.Find ("RectSprite").renderer.bounds.max.y) {
								// The lotion step mirrors the brush: greenlotion's alpha climbs
								// 0.005 per in-rect frame, and once it reaches 1 the tube is moved
								// aside and pinctureBtn is unlocked.
								if (GameObject.Find ("greenlotion").GetComponent<tk2dSprite> ().color.a < 1) {
									GameObject.Find ("greenlotion").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("greenlotion").GetComponent<tk2dSprite> ().color.a + 0.005f);
									if(!isLotioninAction){
										isLotioninAction=true;
										GameObject.Find("lotionSound").audio.Play();
									}
								} else {
									Destroy (GameObject.Find ("tubeBtn").GetComponent<Drag> ());
									Destroy (GameObject.Find ("tubeBtn").GetComponent<scaleAim> ());
									iTween.Stop(GameObject.Find("tubeBtn"));
									iTween.MoveTo(GameObject.Find("tubeBtn"),iTween.Hash("x",3.510997f,"y",-0.999693f,"time",0.1f,"easetype",iTween.EaseType.easeOutBounce));
									GameObject.Find ("pinctureBtn").AddComponent<Drag> ();
									GameObject.Find ("pinctureBtn").AddComponent<scaleAim> ();
									GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim();
									GameObject.Find ("starParticles").particleSystem.Play ();
									GameObject.Find ("endSound").audio.Play ();
									GameObject.Find("lotionSound").audio.Stop();
								}
							} else {
								// Leaving the rectangle stops the lotion sound once and clears the
								// flag so it replays on re-entry.
								if(isLotioninAction){
									isLotioninAction=false;
									GameObject.Find("lotionSound").audio.Stop();
								}
							}
						} else {
							if(isLotioninAction){
								isLotioninAction=false;
								GameObject.Find("lotionSound").audio.Stop();
							}
						}
					} else {
						if(isLotioninAction){
							isLotioninAction=false;
							GameObject.Find("lotionSound").audio.Stop();
						}
					}
				}else {
					if(isLotioninAction){
						isLotioninAction=false;
						GameObject.Find("lotionSound").audio.Stop();
					}
				}
			}
			if (transform.gameObject.transform.name == "pinctureBtn") {
				if (curPosition.x > GameObject.Find ("RectSprite").renderer.bounds.min.x) {
					if (curPosition.x < GameObject.Find ("RectSprite").renderer.bounds.max.x) {
						if (curPosition.y > GameObject.Find ("RectSprite").renderer.bounds.min.y) {
							if (curPosition.y < GameObject.Find ("RectSprite").renderer.bounds.max.y) {
								// The pincture tool finishes on first contact and unlocks no
								// further tool here. It ends by calling removePunctureBtn2 on the
								// scene controller.
								GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim();
								Destroy (GameObject.Find ("pinctureBtn").GetComponent<Drag> ());
								Destroy (GameObject.Find ("pinctureBtn").GetComponent<scaleAim> ());
								iTween.Stop(GameObject.Find("pinctureBtn"));
								// Two chained tweens: a 0.6 s bounce to one point, then, starting
								// at 0.8 s, a 1 s linear move to a second point.
								iTween.MoveTo(GameObject.Find("pinctureBtn"),iTween.Hash("x",-3.316212f,"y",-1.34691f,"time",0.6f,"easetype",iTween.EaseType.easeOutBounce));
								iTween.MoveTo(GameObject.Find("pinctureBtn"),iTween.Hash("x",-2.54698f,"y",-0.75625f,"time",1f,"easetype",iTween.EaseType.linear,"delay",0.8f));
								GameObject.Find ("punctureScene").GetComponent<punctureScene> ().removePunctureBtn2();
							}
						}
					}
				}
			}
		}
		if (Application.loadedLevel == 5) {
			if (transform.gameObject.transform.name == "repairedTyre"+GameManager.Instance.i_selectedChar) {
				if (curPosition.x > GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.min.x) {
					if (curPosition.x < GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.max.x) {
						if (curPosition.y > GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.min.y) {
							if (curPosition.y < GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).renderer.bounds.max.y) {
								// Fitting the repaired tyre makes the character's child 0 opaque
								// and shrinks the dragged tyre to zero scale, hiding it.
								// placeNutAction is then called on the scene controller.
								Destroy (GameObject.Find ("repairedTyre"+GameManager.Instance.i_selectedChar).GetComponent<Drag> ());
								GameObject.Find ("gamplaychar" + GameManager.Instance.i_selectedChar).transform.GetChild (0).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
								GameObject.Find("repairedTyre"+GameManager.Instance.i_selectedChar).transform.localScale=new Vector3(0,0,0);
								GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().stopHandAnim();
								GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().placeNutAction();
								GameObject.Find ("starParticles").particleSystem.Play ();
								GameObject.Find ("endSound").audio.Play ();
							}
						}
					}
				}
			}
		}

		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}

	void OnMouseUp()
	{
		// Every release returns the object to where it was pressed, with z set to 0. Objects that
		// finished a step no longer have this component, so they stay where they were placed.
		transform.gameObject.transform.position=setPosOnUP;

		if (Application.loadedLevel == 3) {
			if (transform.gameObject.transform.name == "jeckbase") {
				// Release gives the hint hand a per-tool release position and restarts it.
				GameObject.Find ("HairCut").GetComponent<HairCut> ().xPos = 3.440526f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().yPos = -1.284852f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim ();
				GameObject.Find ("HairCut").GetComponent<HairCut> ().playHandAnim ();
			}
			if (transform.gameObject.transform.name == "boltGun") {
				GameObject.Find ("HairCut").GetComponent<HairCut> ().xPos = 3.46532f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().yPos = -1.056378f;

				GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim ();
				GameObject.Find ("HairCut").GetComponent<HairCut> ().playHandAnim ();
			} 
			if (transform.gameObject.transform.name == "frontTyre") {
				GameObject.Find ("HairCut").GetComponent<HairCut> ().xPos = 1.108914f;
				GameObject.Find ("HairCut").GetComponent<HairCut> ().yPos = -1.056378f;

				GameObject.Find ("HairCut").GetComponent<HairCut> ().stopHandAnim ();
				GameObject.Find ("HairCut").GetComponent<HairCut> ().playHandAnim ();
			} 
		}
		if (Application.loadedLevel == 4) {
			if (transform.gameObject.transform.name == "nailBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
			}
			// Releasing a scene-4 tool stops its looping sound or particles without any check and
			// clears its flag. This is needed because OnMouseDrag only stops them when the tool
			// leaves the rectangle.
			if (transform.gameObject.transform.name == "clothBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
				isclothRunning = false;
				GameObject.Find("clothSound").audio.Stop();
			}
			if (transform.gameObject.transform.name == "brushBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
				isParticleRunning = false;
				GameObject.Find ("tubeParticles").particleSystem.Stop ();
				GameObject.Find ("rubSound").audio.Stop ();
			}
			if (transform.gameObject.transform.name == "tubeBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
				isLotioninAction = false;
				GameObject.Find ("lotionSound").audio.Stop();
			}
			if (transform.gameObject.transform.name == "pinctureBtn") {
				GameObject.Find ("punctureScene").GetComponent<punctureScene> ().stopHandAnim ();
			}
		}
	
		// On release, the tyre's hint hand moves to its release spot and restarts, as in scene 3.
		if (Application.loadedLevel == 5) {
			if (transform.gameObject.transform.name == "repairedTyre"+GameManager.Instance.i_selectedChar) {
				GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().xPos = 3.726477f;
				GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().yPos = -0.651725f;
				GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().stopHandAnim ();
				GameObject.Find ("TyreFittingScene").GetComponent<TyreFittingScene> ().playHandAnim ();
			}
		}

		// Raised after the snap-back, so subscribers see the object already at setPosOnUP.
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
}
