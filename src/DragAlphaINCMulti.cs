/*
 * Lets the player drag this object with the mouse and, while it sits over any of up to nine target
 * sprites, gradually changes that sprite's alpha until the target finishes once. OnMouseDown
 * records the grab offset and the resting local position. OnMouseDrag moves the object, then runs
 * the same overlap test and alpha step for each assigned target. OnMouseUp snaps the object back
 * to where the drag began. Each target keeps its own counter and done flag, while the sound, the
 * particle system, the message receiver and the message name are shared by all nine; the three
 * events let other components follow the down, drag and up phases.
 */
using UnityEngine;

using System; // Required for using the Action type.

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so this
/// attribute makes Unity add a BoxCollider whenever the component is added.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragAlphaINCMulti : MonoBehaviour
{
    // declare event action       
    public event Action     ActionDownEvent;
    /// <summary>
    /// Raised once per OnMouseDrag call, after all nine targets have been processed, so subscribers
    /// see this frame's alphas and done flags.
    /// </summary>
    public event Action     ActionMoveEvent;
    /// <summary>
    /// Raised in OnMouseUp after the object has already been put back at setPosOnUP.
    /// </summary>
    public event Action     ActionUpEvent;

    /// <summary>
    /// Its position, not this object's, is the point tested against spr1 and spr2; it must be
    /// assigned whenever either of those is, because those two blocks read it without a null check.
    /// </summary>
    public tk2dSprite rectSpr;

    /// <summary>
    /// Name of the method called on targetObject when a target finishes; an empty string suppresses
    /// the message, and because it is read with Equals it must not be null once a target completes
    /// while targetObject is set.
    /// </summary>
    public string            actionName;
    /// <summary>
    /// Overwritten with the local position at every mouse down and restored at mouse up, so any
    /// value set in the Inspector is replaced before OnMouseUp ever reads it.
    /// </summary>
    public Vector2 setPosOnUP;

    /// <summary>
    /// Targets 1 to 3 fade in, with alpha rising from 0 toward 1, and targets 4 to 9 fade out, with
    /// alpha falling from 1 toward 0; a slot left unassigned is skipped.
    /// </summary>
    public tk2dSprite spr1;
    public tk2dSprite spr2;
    public tk2dSprite spr3;
    public tk2dSprite spr4;
    public tk2dSprite spr5;
    public tk2dSprite spr6;
    public tk2dSprite spr7;
    public tk2dSprite spr8;
    public tk2dSprite spr9;    
    public bool     toolAnimation;

    /// <summary>
    /// One AudioSource shared by every target: it plays while any target is stepping, and a
    /// completion on one target stops it even if another target is still changing, until that
    /// target's next step starts it again.
    /// </summary>
    public AudioSource sound;

    /// <summary>
    /// Played on each target's completion frame, so it can fire up to nine times over the
    /// component's life.
    /// </summary>
    public ParticleSystem stars;

    /// <summary>
    /// Receives actionName through SendMessage when a target completes; when it is unset the
    /// completion still happens but no message is sent.
    /// </summary>
    public GameObject targetObject;
    /// <summary>
    /// When true, the finished tk2dSprite is passed as the message argument, so the receiving
    /// method needs a parameter that accepts it; when false, the message carries no argument.
    /// </summary>
    public bool sendObj;
    
    /// <summary>
    /// Per-target progress counters starting at 0; each drag frame over a target adds a fixed step,
    /// and once a counter exceeds 1 the target completes and its counter is clamped to 1.
    /// </summary>
    private float alphaVar1 = 0, alphaVar2 = 0, alphaVar3 = 0, alphaVar4 = 0, alphaVar5 = 0, alphaVar6 = 0, alphaVar7 = 0, alphaVar8 = 0, alphaVar9 = 0;
    /// <summary>
    /// Per-target done flags; set once at completion and never cleared in this class, so a target
    /// finishes at most once for the life of this component and is ignored afterwards.
    /// </summary>
    private bool chk1, chk2, chk3, chk4, chk5, chk6, chk7, chk8, chk9;

    void Start()
    {
    }

    /// <summary>
    /// Lifts the sorting order to 20 so the dragged object draws above its neighbours (OnMouseUp
    /// drops it back to 10), hides the cursor and saves where the drag began.
    /// </summary>
    void OnMouseDown()
    {
            transform.renderer.sortingOrder = 20;
            // The offset between the object and the cursor's world point is kept so that during
            // the drag the object moves with the cursor instead of jumping its centre onto it.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
            Screen.showCursor = false;
            // Captured in local space, matching the localPosition assignment in OnMouseUp.
            setPosOnUP = gameObject.transform.localPosition;
            // if the event is subscribed, call the event
            if (ActionDownEvent != null)
                ActionDownEvent();
    }
    Vector3 screenPoint;
    /// <summary>
    /// Written on mouse down and added to every drag position, so it only means something between a
    /// press and its release.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Runs every frame while the button stays held after a press on this collider, so each alpha
    /// step below is taken once per frame and the fade speed follows the frame rate.
    /// </summary>
    void OnMouseDrag()
    {
            Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            // The new position is applied before any overlap test, so all nine tests use this
            // frame's position.
            Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
            transform.position = currentPosition;

        // Each block tests whether the probe point lies strictly inside a box built from the
        // target's position plus half of its GetBounds min and max. Example: a target at x = 2
        // with bounds min.x = -1 and max.x = 1 accepts x between 1.5 and 2.5; y is tested the same
        // way.
        if (spr1 != null)
        {
            // The four nested comparisons are all strict, so a probe exactly on an edge of the box
            // does not count as over the target.
            if (rectSpr.transform.position.x > (spr1.transform.position.x + (spr1.GetBounds().min.x / 2)))
            {
                if (rectSpr.transform.position.y > (spr1.transform.position.y + (spr1.GetBounds().min.y / 2)))
                {
                    if (rectSpr.transform.position.x < (spr1.transform.position.x + (spr1.GetBounds().max.x / 2)))
                    {
                        if (rectSpr.transform.position.y < (spr1.transform.position.y + (spr1.GetBounds().max.y / 2)))
                        {
                            // A finished target is skipped entirely, so its sprite keeps the last
                            // colour set.
                            if (!chk1)
                            {
                                // Completion is checked before stepping, so the frame on which the
                                // counter first passes 1 only sets the colour and the next frame
                                // over the target completes it; at 0.005 per frame that takes
                                // about 200 frames of hovering.
                                if (alphaVar1 > 1)
                                {
                                    // Setting the flag here makes every later drag frame skip this
                                    // target.
                                    chk1 = true;
                                    if (sound != null)
                                        sound.Stop();

                                    if (stars != null)
                                        stars.Play();

                                    // Clamped because the counter had overshot 1; the colour is
                                    // not rewritten on this frame, so the sprite keeps the alpha
                                    // from the previous step.
                                    alphaVar1 = 1;
                                    if (targetObject)
                                    {
                                        // The two checks differ only in sendObj, so exactly one of
                                        // them sends; the other targets write the same choice as a
                                        // single condition with an if/else.
                                        if (!actionName.Equals(string.Empty) && !sendObj)
                                        {
                                            targetObject.SendMessage(actionName);
                                        }
                                        if (!actionName.Equals(string.Empty) && sendObj)
                                        {
                                            targetObject.SendMessage(actionName, spr1);
                                        }
                                    }
                                }
                                else
                                {
                                    // Step for every target except target 3, which uses 0.009.
                                    alphaVar1 = alphaVar1 + 0.005f;
                                    
                                    if (sound != null)
                                    {
                                        // Play is only called when the clip is idle, because
                                        // calling it on a playing AudioSource restarts the clip
                                        // from the beginning every frame.
                                        if (!sound.isPlaying)
                                            sound.Play();
                                    }

                                    // The colour is rebuilt as white with the counter as alpha, so
                                    // any tint given to this sprite elsewhere is replaced by
                                    // white.
                                    spr1.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, alphaVar1);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Target 2 works like target 1: it is also probed with rectSpr's position and fades in at
        // 0.005 per frame.
        if (spr2 != null)
        {
            if (rectSpr.transform.position.x > (spr2.transform.position.x + (spr2.GetBounds().min.x / 2)))
            {
                if (rectSpr.transform.position.y > (spr2.transform.position.y + (spr2.GetBounds().min.y / 2)))
                {
                    if (rectSpr.transform.position.x < (spr2.transform.position.x + (spr2.GetBounds().max.x / 2)))
                    {
                        if (rectSpr.transform.position.y < (spr2.transform.position.y + (spr2.GetBounds().max.y / 2)))
                        {
                            if (!chk2)
                            {
                                if (alphaVar2 > 1)
                                {
                                    chk2 = true;
                                    if (sound != null)
                                        sound.Stop();

                                    if (stars != null)
                                        stars.Play();

                                    alphaVar2 = 1;
                                    // A single condition replaces target 1's two separate checks;
                                    // the receiver and argument rules are the same.
                                    if (targetObject && !actionName.Equals(string.Empty))
                                    {
                                        if (sendObj)
                                            targetObject.SendMessage(actionName, spr2);
                                        else
                                            targetObject.SendMessage(actionName);
                                    }
                                }
                                else
                                {
                                    alphaVar2 = alphaVar2 + 0.005f;

                                    if (sound != null)
                                    {
                                        if (!sound.isPlaying)
                                            sound.Play();
                                    }

                                    spr2.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, alphaVar2);
                                }
                            }
                        }
                    }
                }
            }
        }

        // From target 3 on, the probe point is this dragged object's own position rather than
        // rectSpr's.
        if (spr3 != null)
        {
            if (gameObject.transform.position.x > (spr3.transform.position.x + (spr3.GetBounds().min.x / 2)))
            {
                if (gameObject.transform.position.y > (spr3.transform.position.y + (spr3.GetBounds().min.y / 2)))
                {
                    if (gameObject.transform.position.x < (spr3.transform.position.x + (spr3.GetBounds().max.x / 2)))
                    {
                        if (gameObject.transform.position.y < (spr3.transform.position.y + (spr3.GetBounds().max.y / 2)))
                        {
                            if (!chk3)
                            {
                                if (alphaVar3 > 1)
                                {
                                    chk3 = true;
                                    if (sound != null)
                                        sound.Stop();

                                    if (stars != null)
                                        stars.Play();

                                    alphaVar3 = 1;
                                    if (targetObject && !actionName.Equals(string.Empty))
                                    {
                                        if (sendObj)
                                            targetObject.SendMessage(actionName, spr3);
                                        else
                                            targetObject.SendMessage(actionName);
                                    }
                                }
                                else
                                {
                                    // Target 3's larger step finishes it after about 112 frames
                                    // (111 × 0.009 = 0.999, 112 × 0.009 = 1.008) instead of about
                                    // 200.
                                    alphaVar3 = alphaVar3 + 0.009f;

                                    if (sound != null)
                                    {
                                        if (!sound.isPlaying)
                                            sound.Play();
                                    }

                                    // Fades in like targets 1 and 2, only faster.
                                    spr3.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, alphaVar3);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Targets 4 to 9 use the same probe point and 0.005 step as target 3's layout, but set
        // alpha from 1 minus the counter.
        if (spr4 != null)
        {
            if (gameObject.transform.position.x > (spr4.transform.position.x + (spr4.GetBounds().min.x / 2)))
            {
                if (gameObject.transform.position.y > (spr4.transform.position.y + (spr4.GetBounds().min.y / 2)))
                {
                    if (gameObject.transform.position.x < (spr4.transform.position.x + (spr4.GetBounds().max.x / 2)))
                    {
                        if (gameObject.transform.position.y < (spr4.transform.position.y + (spr4.GetBounds().max.y / 2)))
                        {
                            if (!chk4)
                            {
                                if (alphaVar4 > 1)
                                {
                                    chk4 = true;
                                    if (sound != null)
                                        sound.Stop();

                                    if (stars != null)
                                        stars.Play();

                                    alphaVar4 = 1;
                                    if (targetObject && !actionName.Equals(string.Empty))
                                    {
                                        if (sendObj)
                                            targetObject.SendMessage(actionName, spr4);
                                        else
                                            targetObject.SendMessage(actionName);
                                    }
                                }
                                else
                                {
                                    alphaVar4 = alphaVar4 + 0.005f;

                                    if (sound != null)
                                    {
                                        if (!sound.isPlaying)
                                            sound.Play();
                                    }

                                    // Alpha is 1 minus the counter, so this sprite fades out:
                                    // after 100 steps the counter is 0.5 and so is the alpha, and
                                    // it is near 0 when the target completes.
                                    spr4.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1 - alphaVar4);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Target 5 repeats target 4's fade-out logic with its own counter and flag.
        if (spr5 != null)
        {
            if (gameObject.transform.position.x > (spr5.transform.position.x + (spr5.GetBounds().min.x / 2)))
            {
                if (gameObject.transform.position.y > (spr5.transform.position.y + (spr5.GetBounds().min.y / 2)))
                {
                    if (gameObject.transform.position.x < (spr5.transform.position.x + (spr5.GetBounds().max.x / 2)))
                    {
                        if (gameObject.transform.position.y < (spr5.transform.position.y + (spr5.GetBounds().max.y / 2)))
                        {
                            if (!chk5)
                            {
                                if (alphaVar5 > 1)
                                {
                                    chk5 = true;
                                    if (sound != null)
                                        sound.Stop();

                                    if (stars != null)
                                        stars.Play();

                                    alphaVar5 = 1;
                                    if (targetObject && !actionName.Equals(string.Empty))
                                    {
                                        if (sendObj)
                                            targetObject.SendMessage(actionName, spr5);
                                        else
                                            targetObject.SendMessage(actionName);
                                    }
                                }
                                else
                                {
                                    alphaVar5 = alphaVar5 + 0.005f;

                                    if (sound != null)
                                    {
                                        if (!sound.isPlaying)
                                            sound.Play();

                                    }

                                    // Fades out as for target 4; if the sprite was not fully
                                    // opaque before the drag, the first step still sets it to
                                    // 0.995.
                                    spr5.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1 - alphaVar5);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Target 6 follows the same fade-out pattern; when several target boxes overlap, all of
        // them advance on the same frame.
        if (spr6 != null)
        {
            if (gameObject.transform.position.x > (spr6.transform.position.x + (spr6.GetBounds().min.x / 2)))
            {
                if (gameObject.transform.position.y > (spr6.transform.position.y + (spr6.GetBounds().min.y / 2)))
                {
                    if (gameObject.transform.position.x < (spr6.transform.position.x + (spr6.GetBounds().max.x / 2)))
                    {
                        if (gameObject.transform.position.y < (spr6.transform.position.y + (spr6.GetBounds().max.y / 2)))
                        {
                            if (!chk6)
                            {
                                if (alphaVar6 > 1)
                                {
                                    // Only target 6's flag is set, so the other targets keep
                                    // stepping on later frames.
                                    chk6 = true;
                                    if (sound != null)
                                        sound.Stop();

                                    if (stars != null)
                                        stars.Play();

                                    alphaVar6 = 1;
                                    if (targetObject && !actionName.Equals(string.Empty))
                                    {
                                        if (sendObj)
                                            targetObject.SendMessage(actionName, spr6);
                                        else
                                            targetObject.SendMessage(actionName);
                                    }
                                }
                                else
                                {
                                    alphaVar6 = alphaVar6 + 0.005f;

                                    if (sound != null)
                                    {
                                        if (!sound.isPlaying)
                                            sound.Play();
                                    }

                                    spr6.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1 - alphaVar6);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Target 7 follows the same fade-out pattern with its own counter and flag.
        if (spr7 != null)
        {
            if (gameObject.transform.position.x > (spr7.transform.position.x + (spr7.GetBounds().min.x / 2)))
            {
                if (gameObject.transform.position.y > (spr7.transform.position.y + (spr7.GetBounds().min.y / 2)))
                {
                    if (gameObject.transform.position.x < (spr7.transform.position.x + (spr7.GetBounds().max.x / 2)))
                    {
                        if (gameObject.transform.position.y < (spr7.transform.position.y + (spr7.GetBounds().max.y / 2)))
                        {
                            if (!chk7)
                            {
                                if (alphaVar7 > 1)
                                {
                                    chk7 = true;
                                    if (sound != null)
                                        sound.Stop();

                                    if (stars != null)
                                        stars.Play();

                                    alphaVar7 = 1;
                                    if (targetObject && !actionName.Equals(string.Empty))
                                    {
                                        if (sendObj)
                                            targetObject.SendMessage(actionName, spr7);
                                        else
                                            targetObject.SendMessage(actionName);
                                    }
                                }
                                else
                                {
                                    alphaVar7 = alphaVar7 + 0.005f;

                                    if (sound != null)
                                    {
                                        if (!sound.isPlaying)
                                            sound.Play();
                                    }

                                    spr7.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1 - alphaVar7);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Target 8 follows the same fade-out pattern with its own counter and flag.
        if (spr8 != null)
        {
            if (gameObject.transform.position.x > (spr8.transform.position.x + (spr8.GetBounds().min.x / 2)))
            {
                if (gameObject.transform.position.y > (spr8.transform.position.y + (spr8.GetBounds().min.y / 2)))
                {
                    if (gameObject.transform.position.x < (spr8.transform.position.x + (spr8.GetBounds().max.x / 2)))
                    {
                        if (gameObject.transform.position.y < (spr8.transform.position.y + (spr8.GetBounds().max.y / 2)))
                        {
                            if (!chk8)
                            {
                                if (alphaVar8 > 1)
                                {
                                    chk8 = true;
                                    if (sound != null)
                                        sound.Stop();

                                    if (stars != null)
                                        stars.Play();

                                    alphaVar8 = 1;
                                    if (targetObject && !actionName.Equals(string.Empty))
                                    {
                                        if (sendObj)
                                            targetObject.SendMessage(actionName, spr8);
                                        else
                                            targetObject.SendMessage(actionName);
                                    }
                                }
                                else
                                {
                                    alphaVar8 = alphaVar8 + 0.005f;

                                    if (sound != null)
                                    {
                                        if (!sound.isPlaying)
                                            sound.Play();
                                    }

                                    spr8.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1 - alphaVar8);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Target 9 is the last; after it the move event is raised whether or not any target
        // changed this frame.
        if (spr9 != null)
        {
            if (gameObject.transform.position.x > (spr9.transform.position.x + (spr9.GetBounds().min.x / 2)))
            {
                if (gameObject.transform.position.y > (spr9.transform.position.y + (spr9.GetBounds().min.y / 2)))
                {
                    if (gameObject.transform.position.x < (spr9.transform.position.x + (spr9.GetBounds().max.x / 2)))
                    {
                        if (gameObject.transform.position.y < (spr9.transform.position.y + (spr9.GetBounds().max.y / 2)))
                        {
                            if (!chk9)
                            {
                                if (alphaVar9 > 1)
                                {
                                    chk9 = true;
                                    if (sound != null)
                                        sound.Stop();

                                    if (stars != null)
                                        stars.Play();

                                    alphaVar9 = 1;
                                    if (targetObject && !actionName.Equals(string.Empty))
                                    {
                                        // With sendObj set the argument is spr9, so a shared
                                        // receiver can tell which of the nine targets finished.
                                        if (sendObj)
                                            targetObject.SendMessage(actionName, spr9);
                                        else
                                            targetObject.SendMessage(actionName);
                                    }
                                }
                                else
                                {
                                    alphaVar9 = alphaVar9 + 0.005f;

                                    if (sound != null)
                                    {
                                        if (!sound.isPlaying)
                                            sound.Play();
                                    }

                                    // Same fade-out colour rule as targets 4 to 8.
                                    spr9.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1 - alphaVar9);
                                }
                            }
                        }
                    }
                }
            }
        }
        // if the event is subscribed, call the event
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }

    /// <summary>
    /// Ends the drag; alpha progress and done flags are kept, so a later drag resumes each target
    /// where it stopped.
    /// </summary>
    void OnMouseUp()
    {
            transform.renderer.sortingOrder = 10;
            // The object always snaps back to the local position saved at the matching mouse down,
            // wherever it was released.
            this.transform.localPosition = setPosOnUP;
            Screen.showCursor = true;
            // if the event is subscribed, call the event
            if (ActionUpEvent != null)
                ActionUpEvent();
    }
}
