/*
 * Runs a drag-and-drop round: pressing on a Player-tagged object picks it up, moving the mouse
 * drags it, and releasing either counts a success or sends the object back. Releasing reads
 * bSuccess, which ScaleToBig sets and ScaleToSmall clears. A failed drop tweens the object back
 * and chains ScaleToSmall, then ClickEnable, which turns clicks and the idle timer back on. The
 * fourth success activates loadScene.
 */
using UnityEngine;

public class dragManager_119C3_02 : MonoBehaviour {
	GameObject hitObj;
	GameObject saveObj;
	public Camera cam;
	
	Ray ray;
	RaycastHit hit;
		
	bool bDragState;
	bool bSuccess;
	public bool bStart;
	public bool bTime;
	public float waitTime;
	float limitTime;
		
	int successCnt;
	
	Vector3 curPos;
	Vector3 targetScreenPos;
	Vector3 targetOffset;
	Vector3 hitOriginPos;
	Vector3 nestScale;
	Vector3 hitOriginScale;
	
	public ActorBase star;
	public GameObject speechChar;
	public GameObject successPos;
	public GameObject[] successObj;

	public GameObject clickDialog;
	public GameObject[] successDialog;
	public GameObject waitDialog;
	
	public GameObject loadScene;
	public GameObject windEff;
	public GameObject waitHandEff;
	public GameObject guideLineEff;
	public AudioSource clickSE;
	public AudioSource failSE;
	public AudioSource scaleSE;
	
	void Start () {
		limitTime = waitTime;
	}
	
	void Update () {
		if(bStart){
			ClickCheck();
		}
		if(bTime){
			TimeCheck();
		}
	}
	
	void ClickCheck()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			// The raycast reaches 100 units, and only Player-tagged hits start a drag.
			if(Physics.Raycast(ray, out hit, 100) && hit.transform.gameObject.tag == "Player")
			{
				if(!bDragState)
				{
					clickSE.Play();
					
					guideLineEff.SetActive(true);
					
					star.LoopAction(1,true);
					
					windEff.SetActive(true);
					
					// The click dialog is skipped while the character is already speaking.
					if(!speechChar.audio.isPlaying)
						clickDialog.SetActive(true);
					
					limitTime = waitTime;
					bTime = false;
					
					bDragState = true;
					
					waitHandEff.SetActive(false);
					
					hitObj = hit.transform.gameObject;
					
					nestScale = successPos.transform.localScale;
					
					hitOriginScale = hitObj.transform.localScale;
					
					hitOriginPos = hitObj.transform.position;
					Debug.Log("hitOriginPos : " + hitOriginPos);
					
					targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
					// targetOffset is the gap between the object and the cursor at the object's
					// screen depth, so the object keeps its grip point instead of jumping to the
					// cursor.
					targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
					
					
					// Enlarged by 10% while held; release restores hitOriginScale.
					hitObj.transform.localScale = hitOriginScale * 1.1f;					
				}
			}
		}
	
		if(Input.GetMouseButtonUp(0))
		{
			if(bDragState){ 
				star.LoopAction(0,true);
			
				guideLineEff.SetActive(false);
				
				windEff.SetActive(false);
			
				hitObj.transform.localScale = hitOriginScale;
				
				if(bSuccess){
					SuccessAction();
				}
				else{
					failSE.Play();
				
					iTween.MoveTo(hitObj, iTween.Hash("position", hitOriginPos, "time", 0.1f, "easeType", iTween.EaseType.linear, 
															"oncomplete", "ScaleToSmall", "oncompletetarget", gameObject));
				
					Debug.Log("moveReturn");
				}
				
				bDragState = false;
				// Clearing bStart blocks new presses until ClickEnable runs, and that includes
				// presses after a success.
				bStart = false;
				hitObj = null;
			}
		}
		
		if(hitObj != null){
			DragMove();
		}
	}
	
	void DragMove()
	{
		if(bDragState)
		{
			// The cursor is projected at a fixed 1.85 units from the camera, not at the depth
			// captured on press.
			Vector3 v = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1.85f);
			curPos = cam.ScreenToWorldPoint(v) + targetOffset;
			hitObj.transform.position = curPos;
		}
	}
	
	void ScaleToBig()
	{
		bSuccess = true;
		scaleSE.Play();
		
		iTween.ScaleTo(successPos, iTween.Hash("scale", nestScale * 1.1f, "time", 0.1f, "easeType", iTween.EaseType.linear));
	}
	
	void ScaleToSmall()
	{
		bSuccess = false;
		scaleSE.Stop();
		
		iTween.ScaleTo(successPos, iTween.Hash("scale", nestScale, "time", 0.1f, "easeType", iTween.EaseType.linear,
													"oncomplete", "ClickEnable", "oncompletetarget", gameObject));
	}
	
	void SuccessAction()
	{
		bStart = false;
		bTime = false;
		bSuccess = false;
		
		hitObj.SetActive(false);
		hitObj = null;
		
		// successObj is revealed in order, one entry per success, so it needs at least four
		// entries to reach the scene load.
		successObj[successCnt].SetActive(true);
		successCnt++;
		
		// Random.Range(0,2) picks successDialog[0] or successDialog[1].
		successDialog[Random.Range(0,2)].SetActive(true);
		
		iTween.ScaleTo(successPos, iTween.Hash("scale", nestScale, "time", 0.1f, "easeType", iTween.EaseType.linear)); 

		if(successCnt == 4)
			loadScene.SetActive(true);
	}	

	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		
		// Each time waitTime passes without a press, the hand hint reappears and, if the character
		// is silent, so does the wait dialog.
		if(bTime && limitTime < 0.0f)
		{
			limitTime = waitTime;
			
			waitHandEff.SetActive(true);
			
			if(!speechChar.audio.isPlaying)
				waitDialog.SetActive(true);
		}
	}
	
	void ClickEnable()
	{
		bStart = true;
		bTime = true;
	}
}
