/*
 * Routes taps and drags to whichever game controller `ManagerIndex` selects from
 * `GameControllers`, using `SendMessage` calls that need no receiver. `Update` reads touches on a
 * device and the left mouse button in the editor, and handles input only while `isTouchEnable` is
 * set. It calls `TouchCheck` on a press, `TouchDrag` while the pointer is held or moving, and
 * `TouchEnd` on release. A press on an object whose tag contains `strTouchObjTag` sends
 * "CheckSelect". A press on an object whose tag contains `strDragObjTag` starts a drag, which
 * reports "CheckDrag" and then "CheckEnd". `NextGame` switches the controller and tweens
 * `MainCamera` to the matching entry of `CameraPositions`.
 */
using UnityEngine;
using System.Collections;
using Shared;

public class EP233_C1_GameManager : MonoBehaviour {
	public GameObject[] GameControllers;
	public GameObject GameController;
	public int ManagerIndex;

	public GameObject TouchHand;
	public GameObject UIManager;

	public bool isGuide;
	public bool isClear;
	public int CountNumber;

	public GameObject MainCamera;
	public GameObject[] CameraPositions;
	public float MoveCameraTime = 1.0f;
	public string CameraEaseType = "easeInQuad";

	public Camera TouchCamera;
	public bool isTouchEnable;
	private Touch CurrentTouch;

	public string o___________o2 = "------------------------";

	public string strTouchObjTag = "TouchAble";
	public string strDragObjTag = "CollisionBox";
	public bool isDrag;
	public GameObject HitObj;

	public Camera EffCam;
	public GameObject Eff_Touch;
	public GameObject Eff_Drag;
	public bool isShowEff;
	public float ShowEffTimeGap = 0.5f;
	public GameObject SE_Drag;

	void Start () {
		// `ManagerIndex` must already be a valid index into `GameControllers` here, or the lookup
		// throws.
		GameController = GameControllers[ManagerIndex];
	}

	public void GameStart () {
		isTouchEnable = true;
		isDrag = false;
		HitObj = null;
		isClear = false;
		if(GameControllers.Length > 0 ) {
			GameController.SetActive(true);
			GameController.SendMessage("GameStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void GameStop () {
		isTouchEnable = false;
		isDrag = false;
		HitObj = null;
		if(GameControllers.Length > 0 ) {
			GameController.SetActive(true);
			GameController.SendMessage("GameStop", SendMessageOptions.DontRequireReceiver);	
		}
	}

	/// <summary>
	/// `strIndex` is parsed as an int, and values at or above the controller count are clamped to
	/// the last one. For example, "5" with three controllers selects index 2. `CameraPositions` is
	/// read with the same index, so it needs at least as many entries as `GameControllers`.
	/// </summary>
	public void NextGame (string strIndex) {
		ManagerIndex = int.Parse(strIndex);
		if(ManagerIndex >=  GameControllers.Length ) {
			ManagerIndex = GameControllers.Length - 1;
		}
		GameController = GameControllers[ManagerIndex];
		// Position and rotation tween together over `MoveCameraTime`, toward the target transform.
		iTween.MoveTo(MainCamera, iTween.Hash("position", CameraPositions[ManagerIndex].transform, "time", MoveCameraTime, "easetype", CameraEaseType));
		iTween.RotateTo(MainCamera, iTween.Hash("rotation", CameraPositions[ManagerIndex].transform, "time", MoveCameraTime, "easetype", CameraEaseType));
		GameController.SendMessage("ChangeDialogManager", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Clears `isDrag` but does not call `TouchEnd`, so `HitObj`, the drag effect and "CheckEnd"
	/// are left as they are. `Update` ignores input until touch is enabled again.
	/// </summary>
	public void GameClear () {
		isTouchEnable = false;
		isDrag = false;
		isClear = true;
	}

	public void TouchEnable() {
		isTouchEnable = true;
	}

	/// <summary>
	/// Calling `TouchEnd` here drops any drag in progress, hides the drag effect and still tells
	/// the controller "CheckEnd".
	/// </summary>
	public void TouchDisable() {
		isTouchEnable = false;
		TouchEnd ();
	}

	void Update() {
		if ( isTouchEnable == true ) {
			// On a device only the newest touch is checked for a press. Its `fingerId` is stored
			// in `CurrentTouch` so that the move and release loops below follow that finger.
			if( Application.isEditor == false && Input.touchCount > 0 ) {
				if( Input.touches[Input.touchCount-1].phase.Equals(TouchPhase.Began) == true ) {
					CurrentTouch = Input.touches[Input.touchCount-1];
					TouchCheck(Input.touches[Input.touchCount-1].position );
				}
			}
			else if( Application.isEditor && Input.GetMouseButtonDown(0) == true ) {
				TouchCheck(Input.mousePosition);
			}
			
			if( Application.isEditor == false ) {
				for( int i = 0; i < Input.touchCount; i++ ) {
					// Drag and release follow the finger whose press began the selection.
					if( Input.touches[i].fingerId == CurrentTouch.fingerId ) {
						if( Input.touches[i].phase.Equals(TouchPhase.Moved) == true ) {
							TouchDrag(Input.touches[i].position);
						}
						break;
					}
				}
			}
			else if( Application.isEditor && Input.GetMouseButton(0) == true ) {
				TouchDrag(Input.mousePosition);
			}
			
			if( Application.isEditor == false ) {
				// Ended and Canceled both end the drag for the tracked finger. Other fingers
				// lifting are ignored.
				for( int i = 0; i < Input.touchCount; i++ ) {
					if( Input.touches[i].fingerId == CurrentTouch.fingerId ) {
						if( Input.touches[i].phase.Equals(TouchPhase.Ended) == true || Input.touches[i].phase.Equals(TouchPhase.Canceled) == true ) {
							TouchEnd();
						}
						break;
					}
				}
			}
			else if( Application.isEditor && Input.GetMouseButtonUp(0) == true ) {
				TouchEnd();
			}
		}
	}
	
	void TouchCheck ( Vector3 TouchPos )  {
		// A new press is ignored while a drag is in progress. Tags are matched with `Contains`,
		// and the touchable tag is tested before the drag tag.
		if(isDrag == false ) {
			//터치 오브젝트 체크
			Ray ray = TouchCamera.ScreenPointToRay( TouchPos );
			// Cleared before each press raycast, so a press that misses a drag object leaves
			// nothing selected.
			HitObj = null;
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray,out hit, Mathf.Infinity)) {
				if( hit.collider.gameObject.tag.Contains(strTouchObjTag) ) {
					GameController.SendMessage("CheckSelect", hit.collider.gameObject, SendMessageOptions.DontRequireReceiver);
				}
				else if( hit.collider.gameObject.tag.Contains(strDragObjTag) ) {
					isDrag = true;
					HitObj = hit.collider.gameObject;
				}
			}
		
			// The tap effect uses its own ray from `EffCam` and does not depend on the hit above.
			// `isShowEff` is set before the raycast, so even a miss starts the cooldown.
			// `ShowEffCoroutine` clears it after `ShowEffTimeGap`, which allows at most one tap
			// effect per 0.5 s by default.
			if( Eff_Touch != null && isShowEff == false ) {
				isShowEff = true;
				Ray ray_Eff = EffCam.ScreenPointToRay( TouchPos );
				RaycastHit hit_Eff = new RaycastHit();
				if(Physics.Raycast(ray_Eff,out hit_Eff,Mathf.Infinity)) {
					GameObject t_Eff = Instantiate(Eff_Touch) as GameObject;
					t_Eff.transform.position = hit_Eff.point;
					t_Eff.SetActive(true);
				}
				StartCoroutine("ShowEffCoroutine");
			}
		}
	}
	
	void TouchDrag ( Vector3 TouchPos ) {
		// Runs only after a press on a drag object. The name test uses `Contains`, so with
		// `HitObj` named "Box" a hit on "Box2" also sends "CheckDrag". That message goes out on
		// every frame the finger moves, or every frame the mouse button is held.
		if(HitObj != null && isDrag == true ) {
			Ray ray = TouchCamera.ScreenPointToRay( TouchPos );
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray,out hit, Mathf.Infinity)) {
				if( hit.collider.gameObject.name.Contains(HitObj.name) == true ) {
					GameController.SendMessage("CheckDrag", SendMessageOptions.DontRequireReceiver);
				}
			}
			
			// `Eff_Drag` is one scene object that is moved to the pointer's hit point, not a new
			// copy.
			if( Eff_Drag != null ) {
				if(Eff_Drag.activeSelf == false ) {
					Eff_Drag.SetActive(true);
				}

				Ray ray_Eff = EffCam.ScreenPointToRay( TouchPos );
				RaycastHit hit_Eff = new RaycastHit();
				if(Physics.Raycast(ray_Eff,out hit_Eff,Mathf.Infinity)) {
					Eff_Drag.transform.position = hit_Eff.point;
				}
			}
			
			if( SE_Drag != null ) {
				SE_Drag.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Runs on every release while touch is enabled, so "CheckEnd" is sent even when no drag was in
	/// progress.
	/// </summary>
	void TouchEnd() {
		isDrag = false;
		if(HitObj != null ) {
			HitObj = null;
		}
		if( Eff_Drag != null && Eff_Drag.activeSelf == true ) {
			Eff_Drag.SetActive(false);
		}
		GameController.SendMessage("CheckEnd", SendMessageOptions.DontRequireReceiver);
	}

	public void CheckCount () {

	}

	private IEnumerator ShowEffCoroutine () {
		yield return new WaitForSeconds(ShowEffTimeGap);
		isShowEff = false;
	}
}
