/*
 * Drives a photo sequence with a webcam path and a fallback path that uses prepared pictures.
 * ShowFrontCamera must run first, because it sets isFrontCamera, which ActionStart, TakePicture
 * and ShowPicture all branch on. On the webcam path the capture is handed off by message to
 * snapShotObject, while the fallback path shows diegoFace and diegoPic entries instead.
 * ShowPicture puts each picture at its trans_pic slot and tweens it and its tail to
 * tweenArrivedPos.
 */
using UnityEngine;

public class SnapShotController_001_c1 : MonoBehaviour {

	public GameObject ActionItem;
	public GameObject ReplaceActionItem;
	
	public GameObject quad;
	public Transform trans_quadUp;
	public Transform trans_quadOrigin;
	
	public GameObject uiCamera;
	private bool isFrontCamera;
	public GameObject snapShotObject;
	public GameObject snapMoniter;
	public GameObject eye;
	public GameObject eye_diego;
	public GameObject[] snapPicture;
	public GameObject[] picTail;
	
	public Transform[] trans_pic;
	
	/// <summary>
	/// Index of the next slot in snapPicture, diegoPic, picTail and trans_pic. Each ShowPicture
	/// call advances it, so those arrays need one entry per call.
	/// </summary>
	int number;
	/// <summary>
	/// Index of the next diegoFace entry on the fallback path.
	/// </summary>
	int state;
	
	public bool isEditorTest;
	
	public GameObject[] diegoPic;
	public GameObject[] diegoFace;
	
	public GameObject tweenSound;
	
	Vector3 tweenArrivedPos_p;
	Vector3 tweenArrivedPos_q;
 	
	public Transform tweenArrivedPos;

	// Use this for initialization
	void Start () {
		// The UI camera stays off until ShowFrontCamera runs.
		uiCamera.SetActive(false);
		number = 0;
		state = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void ShowFrontCamera(){
		uiCamera.SetActive(true);
		// The webcam path is used only when the last listed device faces front. isEditorTest
		// forces that path even without such a device.
		if (WebCamTexture.devices.Length == 0 || !WebCamTexture.devices[WebCamTexture.devices.Length-1].isFrontFacing) {
			Debug.Log ("can't find cam");
			
			snapShotObject.SetActive(true);
 			if(isEditorTest){
				snapShotObject.SendMessage("Init");
				isFrontCamera = true;
				snapMoniter.SetActive(true);
			}else{
				isFrontCamera = false;
				snapMoniter.SetActive(false);
				// Shows diegoFace[state] straight away, and TakePicture shows that same entry
				// again before advancing state.
				diegoFace[state].SetActive(true);
			}
			
		}
		else {
			snapShotObject.SendMessage("Init");
			Debug.Log("I Can See!");
			isFrontCamera = true;
			snapShotObject.SetActive(true);
			snapMoniter.SetActive(true);
		}
		
		
	}
	void QuadPositionDown(){
	}
	/// <summary>
	/// Both overloads move v_obj to v_pos over v_time seconds after v_delay, easing in and out on a
	/// sine curve. The second one also names a method that iTween calls on v_fTarget when the move
	/// ends.
	/// </summary>
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay){
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeInOutSine));	
	}
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget){
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeInOutSine, "oncomplete", v_fName, "oncompletetarget", v_fTarget));	
	}
	
    public void ActionStart() 
    {
		if(isFrontCamera){
			eye.SetActive(true);	
		}
		else{
			eye_diego.SetActive(true);	
		}
    }
	
	void TakePicture(){
		if(isFrontCamera){
			Debug.Log("TakePicture - Camera");
			// The capture itself is done by whatever handles ActionStart on snapShotObject.
			snapShotObject.SendMessage("ActionStart");		
		}
		else{
			Debug.Log("TakePicture - nonCamera");
			diegoFace[state].SetActive(true);	
			state++;
		}
	}

	void ShowPicture(){
		tweenArrivedPos_q = tweenArrivedPos.transform.position;
		tweenArrivedPos_p = tweenArrivedPos.transform.position;
		
		if(isFrontCamera){
			snapPicture[number].SetActive(true);
			picTail[number].SetActive(true);
			snapPicture[number].transform.position = trans_pic[number].position;
			snapPicture[number].transform.localScale = trans_pic[number].localScale;
			snapPicture[number].transform.localRotation = trans_pic[number].localRotation;
			
			// Keeps each object's own z, so only x and y reach tweenArrivedPos, over 0.5 seconds.
			Vector3 tweenArrivedPos_c = new Vector3(tweenArrivedPos.position.x, tweenArrivedPos.position.y, picTail[number].transform.position.z);
			ITweenMoveTo(picTail[number], tweenArrivedPos_c, 0.5f, 0);
			
			tweenArrivedPos_c = new Vector3(tweenArrivedPos.position.x, tweenArrivedPos.position.y, snapPicture[number].transform.position.z);
			ITweenMoveTo(snapPicture[number], tweenArrivedPos_c, 0.5f, 0);	
			
			tweenSound.SendMessage("ActionStart");
				
			number++;
		}else{	
			diegoPic[number].SetActive(true);
			picTail[number].SetActive(true);
			diegoPic[number].transform.position = trans_pic[number].position;
			diegoPic[number].transform.localScale = trans_pic[number].localScale;
			diegoPic[number].transform.localRotation = trans_pic[number].localRotation;
			
			Vector3 tweenArrivedPos_c = new Vector3(tweenArrivedPos.position.x, tweenArrivedPos.position.y, picTail[number].transform.position.z);
			ITweenMoveTo(picTail[number], tweenArrivedPos_c, 0.5f, 0);
			ITweenMoveTo(picTail[number], tweenArrivedPos_c, 0.5f, 0);	
			
			tweenArrivedPos_c = new Vector3(tweenArrivedPos.position.x, tweenArrivedPos.position.y, diegoPic[number].transform.position.z);
			ITweenMoveTo(diegoPic[number], tweenArrivedPos_c, 0.5f, 0);	
			tweenSound.SendMessage("ActionStart");
				
			number++;		
		}		
	}
	
	/// <summary>
	/// Hides every fallback picture and face, but does not reset number or state.
	/// </summary>
	void InvisibleDiego(){
		for(int i=0; i<diegoPic.Length; i++){	
			diegoPic[i].SetActive(false);
		}
		for(int i=0; i<diegoFace.Length; i++){	
			diegoFace[i].SetActive(false);
		}
	}	
}
