/*
 * Places a UI anchor on screen, slides one panel from `UIObjs` into view and the rest away, and
 * shows count numbers one at a time. `SetUIObj` picks the panel and restarts the count. Each
 * `ShowCountNumber` call hides the previous number, sends "ShowNumber" to the next, and reports
 * its index to `DialogManager` as "Play_CS_Count".
 */
using UnityEngine;

public class EP233_C1_UIManager : MonoBehaviour {
	public GameObject UICameraObj;
	public GameObject AlignObj;
	public Vector3 ScreenAlign_v = Vector3.zero;
	public Vector3 ObjAlign_v = Vector3.zero;
	
	public GameObject DialogManager;
	public GameObject[] UIObjs;
	public GameObject ShowUIPosition;
	public GameObject HidePosition;

	public int ObjIndex;
	public float SetUIPositionTime = 0.3f;
	public string SetUIPositionEaseType = "linear";

	public GameObject[] CountNumbers;
	public GameObject ShowNumberPosition;
	public GameObject HideNumberPosition;
	public int CountIndex;
	
	public GameObject CountObj;

	public GameObject CenterPosition;

	public float ShowNumberTime = 0.3f;
	public float ShowNumberDelayTime = 1.0f;
	public float HideNumberDelayTime = 1.0f;
	public float HideNumberTime = 0.3f;
	public string ShowNumberEaseType = "easeInQuad";

	void Start () {
		//UI 위치 잡기
		Vector3 ViewportPos = UICameraObj.camera.ViewportToWorldPoint( ScreenAlign_v );
		// `ScreenAlign_v` is in viewport units from 0 to 1 on `UICameraObj`'s camera, and the
		// anchor's own z is kept. The result is then offset by the collider's size times
		// `ObjAlign_v`. For example, (0, 1) with `ObjAlign_v` (0.5, -0.5, 0) starts at the
		// top-left corner and shifts half the width right and half the height down.
		Vector3 AlignedPos = new Vector3(ViewportPos.x, ViewportPos.y, AlignObj.transform.position.z) + new Vector3(AlignObj.collider.bounds.size.x * ObjAlign_v.x, AlignObj.collider.bounds.size.y * ObjAlign_v.y, AlignObj.collider.bounds.size.z * ObjAlign_v.z);
		AlignObj.transform.position = AlignedPos;
	}

	public void ChangeDialogManager (GameObject obj) {
		DialogManager = obj;
	}
	
	public void SetUIObj(string strIndex) {
		// Out-of-range indexes are ignored. A valid one resets `CountIndex` to 0 before the panel
		// is shown.
		if( int.Parse(strIndex) >= 0 && int.Parse(strIndex) < UIObjs.Length ) {
			CountIndex = 0;
			ObjIndex = int.Parse(strIndex);
			ShowUIObj();
		}
	}

	public void ShowUIObj() {
		for( int i = 0; i < UIObjs.Length; i ++ ) {
			if( ObjIndex == i  ) {
				iTween.MoveTo(UIObjs[i], iTween.Hash("position", ShowUIPosition.transform, "time", SetUIPositionTime, "easetype", SetUIPositionEaseType));
			}
			else {
				// Each panel that is not selected goes through the overload, which also hides
				// every count number.
				HideUIObj(UIObjs[i]);
			}
		}
	}

	public void HideUIObj() {
		if(UIObjs.Length > 0 ) {
			HideUIObj(UIObjs[ObjIndex]);
		}
	}

	public void HideUIObj(GameObject obj) {
		foreach ( GameObject target in CountNumbers ) {
			HideCountNumber(target);
		}
		iTween.MoveTo(obj, iTween.Hash("position", HidePosition.transform, "time", SetUIPositionTime, "easetype", SetUIPositionEaseType));
	}

	public void ShowCountNumber () {
		Debug.Log("ShowCountNumber");
		// With `CountIndex` 2 this hides `CountNumbers[1]`, shows `[2]`, sends "2" and moves on to
		// 3. Once the index reaches the array length, calls do nothing until `SetUIObj` resets it.
		// `DialogManager` must be assigned before this runs.
		if( CountIndex >= 0 && CountIndex < CountNumbers.Length ) {
			if( CountIndex-1 >= 0  ) {
				HideCountNumber(CountNumbers[CountIndex-1]);
			}
			CountNumbers[CountIndex].SendMessage("ShowNumber", SendMessageOptions.DontRequireReceiver);
			//CS 
			DialogManager.SendMessage("Play_CS_Count", CountIndex.ToString(), SendMessageOptions.DontRequireReceiver);
			CountIndex ++;
		}
	}

	public void HideCountNumber (GameObject obj) {
		// Only active numbers are sent "HideNumber", so a number that is already hidden is not
		// animated again.
		if(obj.activeSelf == true ) {
			obj.SendMessage("HideNumber", SendMessageOptions.DontRequireReceiver);
		}
	}
}
