/*
 * Drag-and-drop puzzle in which seven named instruments are placed into a box. Touching an
 * instrument stores it as curTarget, plays a click and scales it to its origin marker's scale
 * times touchReactionScale. Dropping it on the object named "S203_box_203" parents it to the box,
 * rotates it, tweens it to its slot and counts it, showing one progress dialog per instrument and
 * the end dialog after the seventh. Any other drop sends the instrument back to its origin marker.
 * The inherited touchEnable and isDragAble are switched off while a move tween runs and restored
 * by returnEndAction.
 */
using UnityEngine;
using System.Collections;

public class TouchController_203C2 : myTouchController {
	
	/// <summary>
	/// Object picked by the last touchBegan; the drop and return code use it, and returnObj clears
	/// it.
	/// </summary>
	private GameObject curTarget;
	
	private Vector3 curTargetOriginPos;
	private Vector3 curTargetOriginScale;
	
	public float touchReactionScale;
	
	public Transform tranf_castanets;
	public Transform tranf_cymbals;
	public Transform tranf_triangle;
	public Transform tranf_maracas;
	public Transform tranf_tembourine;
	public Transform tranf_xylophone;
	public Transform tranf_drum;
	
	public Transform Pos_Origin_Castanets;
	public Transform Pos_Origin_cymbals;
	public Transform Pos_Origin_triangle;
	public Transform Pos_Origin_maracas;
	public Transform Pos_Origin_tembourine;
	public Transform Pos_Origin_xylophone;
	public Transform Pos_Origin_drum;
	
	public GameObject dialog_start;
	
	public GameObject[] dialog_counts;
	
	/// <summary>
	/// Instruments placed so far; 7 means the puzzle is done.
	/// </summary>
	public int dialog_count = 0;
	
	public GameObject dialog_end;
	
	public AudioSource Snd_miss;
	
	public AudioSource Snd_sucssess;
	
	public AudioSource Snd_click;
	
	public GameObject Eff_GuideHand;
	
	public inAreaReaction reaction_Box;
	
	private bool isTouchStart;
	
	void Start() {
		StartCoroutine(startDialog());
		isTouchStart = false;
	}
	
	
	public override void touchBegan(GameObject touchTarget) {
		
		// Any touch hides the guide hand that startDialog showed.
		if (Eff_GuideHand.activeSelf) {
			Eff_GuideHand.SetActive(false);
		}
		
        if (touchTarget != null) { 
			Debug.Log("!!! error");	
			curTarget = touchTarget;
			curTargetOriginScale = touchTarget.transform.localScale;
			// Adds 0.35 to the inherited offset's y on each touch.
			offset.y += 0.35f;
			
			Snd_click.Play();
			
			Transform tran = null;;
			if (curTarget.name.Equals("castanets_203")) {
				tran = Pos_Origin_Castanets;
			} else if (curTarget.name.Equals("cymbals_203")) {
				tran =Pos_Origin_cymbals;
			} else if (curTarget.name.Equals("DLA_ob_triangle_001_203")) {
				tran =Pos_Origin_triangle;
			} else if (curTarget.name.Equals("DLA_ob_xylophone_001_203")) {
				tran =Pos_Origin_xylophone;
			} else if (curTarget.name.Equals("drum_203")) {
				tran =Pos_Origin_drum;
			} else if (curTarget.name.Equals("tembourine_203")) {
				tran =Pos_Origin_tembourine;
			} else if (curTarget.name.Equals("maracas_203")) {
				tran =Pos_Origin_maracas;
			}
			
			// Objects without an origin marker get no scale-up.
			if (tran != null) {
				iTween.ScaleTo(curTarget, iTween.Hash(
					"name","scaleAction",
					"scale", tran.transform.localScale * touchReactionScale,
					"time",0.3f,
					"looptype", iTween.LoopType.none,
					"easetype",iTween.EaseType.easeOutExpo
				));
			}
        }
	}
	
	public override void dragAndDropAction (GameObject selectedTarget) {

		if (selectedTarget != null) {
			Debug.Log(selectedTarget.name);
			Debug.Log("selected target name "+selectedTarget.name);
			if (selectedTarget.name.Equals("S203_box_203")) {
				Debug.Log("selected target name "+selectedTarget.name);
				reaction_Box.StopReaction(0.3f);
				if (curTarget.name.Equals("castanets_203")) {
					// Each branch disables colliders, counts the piece, copies the slot's
					// rotation, parents the piece to the box and tweens it to the slot's position
					// over 0.5 s; the order of these steps differs between branches but the result
					// is the same.
					targetColliderDisabler();
					dialog_count++;
					curTarget.transform.rotation = tranf_castanets.rotation;
					curTarget.transform.parent = selectedTarget.transform;
					moveCurTarget(curTarget, tranf_castanets.position, 0f);
				} else if (curTarget.name.Equals("cymbals_203")) {
					targetColliderDisabler();
					dialog_count++;
					curTarget.transform.rotation = tranf_cymbals.rotation;
					curTarget.transform.parent = selectedTarget.transform;
					moveCurTarget(curTarget, tranf_cymbals.position, 0f);
				} else if (curTarget.name.Equals("DLA_ob_triangle_001_203")) {
					targetColliderDisabler();
					dialog_count++;
					curTarget.transform.rotation = tranf_triangle.rotation;
					curTarget.transform.parent = selectedTarget.transform;
					moveCurTarget(curTarget, tranf_triangle.position, 0f);
				} else if (curTarget.name.Equals("DLA_ob_xylophone_001_203")) {
					targetColliderDisabler();
					dialog_count++;
					curTarget.transform.rotation = tranf_xylophone.rotation;
					curTarget.transform.parent = selectedTarget.transform;
					moveCurTarget(curTarget, tranf_xylophone.position, 0f);
				} else if (curTarget.name.Equals("drum_203")) {
					curTarget.transform.rotation = tranf_drum.rotation;
					targetColliderDisabler();
					dialog_count++;
					curTarget.transform.parent = selectedTarget.transform;
					moveCurTarget(curTarget, tranf_drum.position, 0f);
				} else if (curTarget.name.Equals("tembourine_203")) {
					curTarget.transform.rotation = tranf_tembourine.rotation;
					curTarget.transform.parent = selectedTarget.transform;
					targetColliderDisabler();
					dialog_count++;
					moveCurTarget(curTarget, tranf_tembourine.position, 0f);
				} else if (curTarget.name.Equals("maracas_203")) {
					curTarget.transform.rotation = tranf_maracas.rotation;
					curTarget.transform.parent = selectedTarget.transform;
					targetColliderDisabler();
					dialog_count++;
					moveCurTarget(curTarget, tranf_maracas.position, 0f);
				} else {
					// Anything else dropped on the box goes back as if it had been dropped
					// elsewhere.
					returnObj();
					reaction_Box.StopReaction();
					return;
				}
				
				// The first piece shows dialog_counts[0]; the seventh (count 7) shows
				// dialog_counts[6], plays the same sound and also starts clear.
				if (dialog_count < 7) {
					Debug.Log("dialog count : "+dialog_count);
					dialog_counts[dialog_count - 1].SetActive(true);
					Snd_sucssess.Play();
				} else {
					Debug.Log("dialog count : "+dialog_count + "And Clear");
					dialog_counts[dialog_count- 1].SetActive(true);
					Snd_sucssess.Play();
					StartCoroutine(clear());
				}
			} else {
				returnObj();
				reaction_Box.StopReaction();
			}	
		} else {
			returnObj();
			reaction_Box.StopReaction();
		}
	}
	
	IEnumerator delayWithTouchEnable(float delay) {
		yield return new WaitForSeconds(delay);
	}
	
	IEnumerator startDialog() {
		yield return new WaitForSeconds(0.5f);
		dialog_start.SetActive(true);
		Eff_GuideHand.SetActive(true);
	}
	
	IEnumerator clear() {
		yield return new WaitForSeconds(2f);
		dialog_end.SetActive(true);
		yield return new WaitForSeconds(1.5f);
	}
	
	void returnObj() {
		// Input stays locked until the return tween's oncomplete calls returnEndAction.
		touchEnable = false;
		isDragAble = false;
		
		Transform tran = null;;
			if (curTarget.name.Equals("castanets_203")) {
				tran = Pos_Origin_Castanets;
			} else if (curTarget.name.Equals("cymbals_203")) {
				tran =Pos_Origin_cymbals;
			} else if (curTarget.name.Equals("DLA_ob_triangle_001_203")) {
				tran =Pos_Origin_triangle;
			} else if (curTarget.name.Equals("DLA_ob_xylophone_001_203")) {
				tran =Pos_Origin_xylophone;
			} else if (curTarget.name.Equals("drum_203")) {
				tran =Pos_Origin_drum;
			} else if (curTarget.name.Equals("tembourine_203")) {
				tran = Pos_Origin_tembourine;
			} else if (curTarget.name.Equals("maracas_203")) {
				tran =Pos_Origin_maracas;
			}
		
		if (tran != null) {
			// Scale is reset to the marker's before the move so the touch scale-up doesn't
			// persist, and iTween.Stop ends that scale tween so it can't overwrite the reset.
			curTarget.transform.localScale = tran.localScale;
			iTween.Stop(curTarget);
			iTween.MoveTo (curTarget, iTween.Hash (
					"position", tran, 
					"time", 0.3f,
					"delay", 0,
					"easeType", iTween.EaseType.linear,
					"oncomplete", "returnEndAction",
					"oncompletetarget",gameObject
			));
			Snd_miss.Play();
			tran = null;
		} else {
			// With no marker there is no tween, so the saved scale is put back and input is
			// unlocked at once.
			curTarget.transform.localScale = curTargetOriginScale;
			touchEnable = true;
			isDragAble = true;
			curTargetOriginScale = Vector3.zero;
		}
		// Cleared in both paths, so a new touch must pick a target before the next drop.
		curTarget = null;
	}
	
	void returnEndAction () {
		touchEnable = true;
		isDragAble = true;
	}
	
	void moveCurTarget (GameObject curTarget,Vector3 pos, float delay) {
		// Locks input for the 0.5 s move; returnEndAction unlocks it when the move completes.
		touchEnable = false;
		isDragAble = false;
		iTween.MoveTo (curTarget, iTween.Hash (
			"position", pos, 
			"time", 0.5f,
			"delay", delay,
			"easeType", iTween.EaseType.easeOutSine,
			"oncomplete", "returnEndAction",
			"oncompletetarget",gameObject
		));
	}
}
