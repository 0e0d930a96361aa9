/*
 * Lets the player drag a sprite with the mouse and checks where it lands when released. On press
 * it remembers the start position in the shared GameManager, reads a drop rectangle from
 * mydragContainer, and plays per-object effects. While dragging it follows the pointer and drives
 * the Scraper's rubbing effect. On release it either hands the object to a scene coroutine and
 * removes this component, or snaps it back to the remembered position. Objects are told apart by
 * their name or tag.
 */
using UnityEngine;
using System;
using DG.Tweening;
/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so adding
/// Drag also adds a BoxCollider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    //when you're holding down the mouse
    public event Action ActionDownEvent;
    /// <summary>
    /// Raised every drag frame, after the position has been updated.
    /// </summary>
    public event Action ActionMoveEvent;
    /// <summary>
    /// Raised before the drop checks, so listeners see the release position before the object can
    /// be snapped back.
    /// </summary>
    public event Action ActionUpEvent;

    /// <summary>
    /// Its z is the depth passed to ScreenToWorldPoint on both press and drag, so both map the
    /// pointer onto the same plane.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// The gap between the object and the pointer at press time, kept so the object does not jump
    /// onto the pointer.
    /// </summary>
    private Vector3 offset;
	/// <summary>
	/// Drop rectangle: x must lie strictly between gx and lx, and y strictly between gy and ly.
	/// </summary>
	private float gx,gy,lx,ly;
    void OnMouseDown()
    {
        // Example: object at (2,1) and pointer at world (1.5,1) give offset (0.5,0); dragging the
        // pointer to (3,0) then puts the object at (3.5,0).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Hidden until OnMouseUp turns it back on.
		Cursor.visible=false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
		// GameManager has a single slot for this, shared by all draggables, and each press
		// overwrites it. OnMouseUp reads it to snap the object back.
		GameManager.Instance.Old_Pos = this.transform.position;
		// Drop zone bounds are read from mydragContainer on press, so the drag and the release
		// both use them; the object must carry that component or this throws.
		gx = gameObject.GetComponent<mydragContainer> ().gx;
		lx = gameObject.GetComponent<mydragContainer> ().lx;
		gy = gameObject.GetComponent<mydragContainer> ().gy;
		ly = gameObject.GetComponent<mydragContainer> ().ly;
		// These checks are separate ifs rather than else-ifs, so an object that matches both a
		// name and a tag runs both reactions.
		if(gameObject.transform.name == "Bowl"){
			// Shrinks the Stand to 0.9. Only a failed Bowl release scales it back to 1.
			GameObject.Find("Stand").transform.DOScale (new Vector3 (.9f, .9f, 0f), .1f).SetEase (Ease.OutBack);
			GameObject.Find ("Drag_D_S").GetComponent<AudioSource>().Play ();
		}
		if(gameObject.transform.name == "Bal1"){
			if(GameManager.Instance.move_first==false){
				// Raises Bal1 above Bal2 and lowers Layer2 by 0.1. A failed release made while
				// move_first is still false sets the order to 0 and raises Layer2 by 0.1.
				gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 16;
				GameObject.Find ("Bal2").GetComponent<SpriteRenderer> ().sortingOrder = 15;
				GameObject.Find ("Layer2").transform.DOMove(new Vector3(-1.246058f,GameObject.Find ("Layer2").transform.position.y-.1f,0), .1f).SetEase (Ease.OutBack);
				GameObject.Find ("Drag_D_S").GetComponent<AudioSource>().Play ();
			}else{
				GameObject.Find ("Drag_D_S").GetComponent<AudioSource>().Play ();
			}
		}
		if(gameObject.transform.name == "Spoon2"){
			// The negative x scale mirrors mix horizontally.
			GameObject.Find ("mix").transform.DOScale (new Vector3 (-1f, 1f, 0f), .1f).SetEase (Ease.OutBack);
			GameObject.Find ("Drag_D_S").GetComponent<AudioSource>().Play ();
		}
		if(gameObject.transform.tag == "stick"){
			// Raises the stick to order 17 and turns it upright. A failed release sets the order
			// to 15.
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 17;
			gameObject.transform.DORotate (new Vector3 (0f, 0f, 0f), .2f);
			GameObject.Find ("Drag_D_S").GetComponent<AudioSource> ().Play ();
		}
		if(gameObject.transform.tag == "p1"){
			GameObject.Find ("Drag_D_S").GetComponent<AudioSource> ().Play ();
		}
		if(gameObject.transform.name == "Spoon"){
			GameObject.Find ("Drag_D_S").GetComponent<AudioSource>().Play ();
		}
		if(gameObject.transform.name == "Bowl1"){
			GameObject.Find ("Drag_D_S").GetComponent<AudioSource>().Play ();
		}
    }

    void OnMouseDrag()
    {
        // Uses the same depth as OnMouseDown, so the offset stays valid.
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Assigned only when it differs, since any assignment sets hasChanged.
        if (!transform.position.Equals(curPosition))
        transform.position = curPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
		}
		if(gameObject.transform.name == "Scraper"){
			// The position is only assigned when it differs, so hasChanged stays false while the
			// pointer holds still. The rub sound therefore plays only during motion.
			if(gameObject.transform.hasChanged){
				gameObject.transform.hasChanged=false;
				// Uses gx/lx/gy/ly loaded by this drag's OnMouseDown.
				if(gameObject.transform.position.x>gx){
					if(gameObject.transform.position.x<lx){
						if(gameObject.transform.position.y>gy){
							if(gameObject.transform.position.y<ly){
							// Called once for each moving frame inside the rectangle, so the
							// effect builds up with how long the scraper is rubbed.
							GameObject.Find("Scene4").GetComponent<Scene4> ().Increase_Alpha();
							}
						}
					}
				}
				if(!GameObject.Find ("rub_s").GetComponent<AudioSource> ().isPlaying){
					GameObject.Find ("rub_s").GetComponent<AudioSource> ().Play ();
				}
			}else{
				// Stops the rub sound on the first drag frame without movement.
				GameObject.Find ("rub_s").GetComponent<AudioSource> ().Stop ();
			}
		}
    }

    void OnMouseUp()
    {
		// Shows the cursor that OnMouseDown hid.
		Cursor.visible=true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
		// Every drop branch below uses the same strict test. Example: with gx=-1, lx=1, gy=-2,
		// ly=2, a release at (0.5,2) fails y<ly because the values are equal, so the object
		// returns to Old_Pos.
		if(gameObject.transform.tag == "p1"){
			if(gameObject.transform.position.x>gx){
				if(gameObject.transform.position.x<lx){
					if(gameObject.transform.position.y>gy){
						if(gameObject.transform.position.y<ly){
							// Destroy takes effect at the end of the frame, so the rest of this
							// method still runs. After that the object can no longer be dragged.
							Destroy (gameObject.GetComponent<Drag>());
							// Coroutines started by name are looked up at runtime, so a renamed
							// method only fails when this line runs.
							gameObject.GetComponent<myPiceWork>().StartCoroutine ("Move_1");
							GameObject.Find ("Scene2").GetComponent<Scene2> ().StartCoroutine ("Stop_ind");
							GameObject.Find ("Part_S").GetComponent<AudioSource> ().Play ();
						}else{
							transform.position = GameManager.Instance.Old_Pos;
							GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
						}
					}else{
						transform.position = GameManager.Instance.Old_Pos;
						GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();		
					}
				}else{
					transform.position = GameManager.Instance.Old_Pos;
					GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
				}
			}else{
				transform.position = GameManager.Instance.Old_Pos;
				GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
			}
		}
		if(gameObject.transform.name == "Spoon"){
			if(gameObject.transform.position.x>gx){
				if(gameObject.transform.position.x<lx){
					if(gameObject.transform.position.y>gy){
						if(gameObject.transform.position.y<ly){
							// Chk_Bowl makes this drop count once. Once it is true, a drop inside
							// the rectangle leaves the spoon where it was released, keeps its
							// Drag, and plays no sound.
							if(GameManager.Instance.Chk_Bowl==false){
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("Scene3").GetComponent<Scene3> ().StartCoroutine ("Move_Spoon");
							GameManager.Instance.Chk_Bowl = true;
							}
						}else{
							transform.position = GameManager.Instance.Old_Pos;
							GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
							// A failed spoon release also silences the rub sound.
							GameObject.Find ("rub_s").GetComponent<AudioSource> ().Stop ();
						}
					}else{
						transform.position = GameManager.Instance.Old_Pos;
						GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("rub_s").GetComponent<AudioSource> ().Stop ();
					}
				}else{
					transform.position = GameManager.Instance.Old_Pos;
					GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("rub_s").GetComponent<AudioSource> ().Stop ();
				}
			}else{
				transform.position = GameManager.Instance.Old_Pos;
				GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("rub_s").GetComponent<AudioSource> ().Stop ();
			}
		}
		if(gameObject.transform.name == "Bowl"){
			if(gameObject.transform.position.x>gx){
				if(gameObject.transform.position.x<lx){
					if(gameObject.transform.position.y>gy){
						if(gameObject.transform.position.y<ly){
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("Scene5").GetComponent<Scene5> ().StartCoroutine ("Move_Bowl");
							// The Stand is not scaled back on a successful drop. Scene5's ind
							// object is hidden instead.
							GameObject.Find ("Scene5").GetComponent<Scene5> ().ind.SetActive (false);
						}else{
							transform.position = GameManager.Instance.Old_Pos;
							GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
							GameObject.Find ("Stand").transform.DOScale (new Vector3 (1f, 1f, 0f), .1f).SetEase (Ease.OutBack);
						}
					}else{
						transform.position = GameManager.Instance.Old_Pos;
						GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("Stand").transform.DOScale (new Vector3 (1f, 1f, 0f), .1f).SetEase (Ease.OutBack);
					}
				}else{
					transform.position = GameManager.Instance.Old_Pos;
					GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("Stand").transform.DOScale (new Vector3 (1f, 1f, 0f), .1f).SetEase (Ease.OutBack);
				}
			}else{
				transform.position = GameManager.Instance.Old_Pos;
				GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("Stand").transform.DOScale (new Vector3 (1f, 1f, 0f), .1f).SetEase (Ease.OutBack);
			}
		}
		if(gameObject.transform.name == "Bal1"){
			if(gameObject.transform.position.x>gx){
				if(gameObject.transform.position.x<lx){
					if(gameObject.transform.position.y>gy){
						if(gameObject.transform.position.y<ly){
							// move_first alternates between Bal1 drops: false means the first drop
							// into Scene6, true means the drop into Cone, and the second drop sets
							// it back to false.
							if(GameManager.Instance.move_first==false){
								Destroy (gameObject.GetComponent<Drag>());
								// localPosition is set while Bal1 still has its old parent.
								// SetParent keeps the world position by default, so the offset is
								// applied in the old parent's space.
								gameObject.transform.localPosition = new Vector3(0.35f,-5.59f,0);
								gameObject.transform.SetParent(GameObject.Find ("Scene6").transform);
								GameObject.Find ("Bowl2").transform.DOLocalMove(new Vector3(-7f,1.75f,0),.3f).SetEase (Ease.Linear);
								gameObject.GetComponent<tk2dButton>().enabled = true;
								GameObject.Find("Scene6").GetComponent<Scene6> ().StartCoroutine("ind_pos");
								GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
								GameManager.Instance.move_first = true;
							}else if(GameManager.Instance.move_first==true){
								Destroy (gameObject.GetComponent<Drag>());
								// The parent property keeps the world position, so Bal1 stays
								// where it was dropped until Move_Cup moves it.
								gameObject.transform.SetParent(GameObject.Find ("Cone").transform);
								GameObject.Find("Scene6").GetComponent<Scene6> ().StartCoroutine("Move_Cup");
								GameManager.Instance.move_first = false;
								GameObject.Find("Scene6").GetComponent<Scene6> ().StartCoroutine("ind_pos");
								GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
							}
						}else{
							// A failed drop before the first placement undoes the press effects:
							// it resets the sorting order and raises Layer2 back by 0.1.
							if(GameManager.Instance.move_first==false){
								transform.position = GameManager.Instance.Old_Pos;
								gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
								GameObject.Find ("Layer2").transform.DOMove(new Vector3(-1.246058f,GameObject.Find ("Layer2").transform.position.y+.1f,0), .1f).SetEase (Ease.OutBack);
								GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
							}else{
								// After the first placement, the press changed only the sound, so
								// a failed drop just snaps back.
								transform.position = GameManager.Instance.Old_Pos;
								GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
							}
						}
					}else{
						if(GameManager.Instance.move_first==false){
							transform.position = GameManager.Instance.Old_Pos;
							gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
							GameObject.Find ("Layer2").transform.DOMove(new Vector3(-1.246058f,GameObject.Find ("Layer2").transform.position.y+.1f,0), .1f).SetEase (Ease.OutBack);
							GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
						}else{
							transform.position = GameManager.Instance.Old_Pos;
							GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
						}
					}
				}else{
					if(GameManager.Instance.move_first==false){
						transform.position = GameManager.Instance.Old_Pos;
						gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
						GameObject.Find ("Layer2").transform.DOMove(new Vector3(-1.246058f,GameObject.Find ("Layer2").transform.position.y+.1f,0), .1f).SetEase (Ease.OutBack);
						GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
					}else{
						transform.position = GameManager.Instance.Old_Pos;
						GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
					}
				}
			}else{
				if(GameManager.Instance.move_first==false){
					transform.position = GameManager.Instance.Old_Pos;
					gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
					GameObject.Find ("Layer2").transform.DOMove(new Vector3(-1.246058f,GameObject.Find ("Layer2").transform.position.y+.1f,0), .1f).SetEase (Ease.OutBack);
					GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
				}else{
					transform.position = GameManager.Instance.Old_Pos;
					GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
				}
			}
		}
		if(gameObject.transform.name == "Spoon2"){
			if(gameObject.transform.position.x>gx){
				if(gameObject.transform.position.x<lx){
					if(gameObject.transform.position.y>gy){
						if(gameObject.transform.position.y<ly){
							Destroy (gameObject.GetComponent<Drag>());
							// Scene6 animates the spoon from here on.
							GameObject.Find("Scene6").GetComponent<Scene6> ().StartCoroutine("Rotate_spoon");
						}else{
							transform.position = GameManager.Instance.Old_Pos;
							GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
						}
					}else{
						transform.position = GameManager.Instance.Old_Pos;
						GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
					}
				}else{
					transform.position = GameManager.Instance.Old_Pos;
					GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
				}
			}else{
				transform.position = GameManager.Instance.Old_Pos;
				GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
			}
		}
		if(gameObject.transform.tag == "stick"){
			if(gameObject.transform.position.x>gx){
				if(gameObject.transform.position.x<lx){
					if(gameObject.transform.position.y>gy){
						if(gameObject.transform.position.y<ly){
							Destroy (gameObject.GetComponent<Drag>());
							// Finishes the upright turn started on press. The stick is then
							// parented to Cone with its world position kept, and is passed to
							// stick_work as the coroutine's argument.
							gameObject.transform.DORotate (new Vector3 (0f, 0f, 0f), .1f);
							gameObject.transform.parent = GameObject.Find ("Cone").transform;
							GameObject.Find("Scene6").GetComponent<Scene6> ().StartCoroutine("stick_work",gameObject);
							GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
						}else{
							transform.position = GameManager.Instance.Old_Pos;
							GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
							// Returns the stick from the raised order 17 to 15.
							gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 15;
						}
					}else{
						transform.position = GameManager.Instance.Old_Pos;
						GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
						gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 15;
					}
				}else{
					transform.position = GameManager.Instance.Old_Pos;
					GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
					gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 15;
				}
			}else{
				transform.position = GameManager.Instance.Old_Pos;
				GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
				gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 15;
			}
		}
		if(gameObject.transform.name == "Bowl1"){
			if(gameObject.transform.position.x>gx){
				if(gameObject.transform.position.x<lx){
					if(gameObject.transform.position.y>gy){
						if(gameObject.transform.position.y<ly){
							Destroy (gameObject.GetComponent<Drag>());
							// Scene7 moves the bowl from here on.
							GameObject.Find("Scene7").GetComponent<Scene7> ().StartCoroutine("Move_Bowl");
						}else{
							transform.position = GameManager.Instance.Old_Pos;
							GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
						}
					}else{
						transform.position = GameManager.Instance.Old_Pos;
						GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
					}
				}else{
					transform.position = GameManager.Instance.Old_Pos;
					GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
				}
			}else{
				transform.position = GameManager.Instance.Old_Pos;
				GameObject.Find ("Drag_Up_S").GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
