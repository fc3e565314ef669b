/*
 * Runs a drag-and-drop sorting game. A click on an object tagged Player or CollisionBox picks it
 * up, enlarges it by 10 percent and makes it follow the pointer. EnterTrigger sets bSuccess and
 * ExitTrigger clears it, and both are reached by message, as is SaveColObj. On release, a drop
 * whose colObj tag matches the item's tag hides the item, shows its counterpart in getCloth or
 * getFood and counts it, and six matches complete the game. Any other drop tweens the item back
 * and re-enables clicks when it arrives. TimeCheck shows a hand hint after waitTime idle seconds.
 */
using UnityEngine;

public class dragManager_134C1_02 : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	bool bDragState;
	
	public Camera cam;
	public bool bStart;
	/// <summary>
	/// Blocks new pickups while an item is held or returning.
	/// </summary>
	public bool bclick = true;
	public bool bTime;
	float limitTime;
	public float waitTime =5;
	
	Vector3 curPos;
	
	Vector3 targetScreenPos;
	
	Vector3 targetOffset;
	
	Vector3 hitOriginPos;
	
	Vector3 hitOriginScale;
	
	GameObject hitObj;
	GameObject saveObj;
	
	public GameObject speechChar;
	
	public GameObject[] bag;
	
	public GameObject [] getCloth;
	public GameObject [] getFood;
	
	bool bSuccess;
	GameObject colObj;
	
	public GameObject twinkleAction;
	public GameObject touchEff;
	
	public GameObject waitHandEff;
	
	public GameObject twinkleItemAction;

	public GameObject[] clickDialog;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject waitDialog;
	public GameObject[] completeDialog;
	
	public AudioSource clickSE;
	public AudioSource failSE;

	int successCnt;

	void Start () 
	{
		limitTime = waitTime;
		colObj = twinkleAction;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( bStart )
			ClickCheck();
		
		
		if(bTime)
		{
			TimeCheck();
		}
		
	}
	
	void ClickCheck()
	{
		
		if( Input.GetMouseButtonDown(0) && bclick )
		{	
			
			
			ray = cam.ScreenPointToRay (Input.mousePosition);
			if( Physics.Raycast (ray , out hit , 100 ) )
			{		
				// Player items need only bclick; CollisionBox items also need that no drag is in
				// progress.
				if( hit.transform.gameObject.tag == "Player" ||  (hit.transform.gameObject.tag == "CollisionBox" && !bDragState && bclick ))
				{ 
					clickSE.Play ();
					bclick = false;
					// Picking up stops the idle hint timer until a success or ClickEnable turns it
					// back on.
					limitTime = waitTime;
					bTime = false;
					bDragState = true;
					
					
					waitHandEff.SetActive(false);
					hitObj = hit.transform.gameObject;

					saveObj = hitObj;
					hitOriginScale = hitObj.transform.localScale;
					
					
					hitOriginPos = hitObj.transform.position;
					
					targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
					
					// Offset from the pointer to the object at the object's screen depth; DragMove
					// adds it so the object does not snap its center to the pointer.
					targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, targetScreenPos.z));
					
					twinkleItemAction.SendMessage ("TwinkleStop",SendMessageOptions.DontRequireReceiver);
					twinkleAction.SendMessage ("TwinkleStart",SendMessageOptions.DontRequireReceiver);
					hitObj.transform.localScale  = hitOriginScale * 1.1f;

					HitDialogAction ();
				}			
			}
		}
		
		// Release counts only after a pickup, and bStart then goes false, so clicks stay off until
		// ReStart or ClickEnable runs, even after a success.
		if(Input.GetMouseButtonUp(0) &&bDragState)
		{	
			// Drop handling runs whether or not the release lands on a collider.
			{	

				hitObj.transform.localScale = hitOriginScale;
				touchEff.SetActive(false);
				
				twinkleAction.SendMessage ("TwinkleStop" , SendMessageOptions.DontRequireReceiver);
				if ( bSuccess == true )
				{
					SuccessAction ();
					
				}else
				{
				failSE.Play ();
					// Dropped outside a target, the item returns in 0.1 seconds and iTween then
					// calls ReStart to accept clicks again.
					iTween.MoveTo(hitObj, iTween.Hash("position", hitOriginPos, "time",0.1f,"easeType",iTween.EaseType.linear,"oncomplete","ReStart","oncompletetarget",gameObject));
				}
				
				// Must run after SuccessAction, which reads colObj before this resets it to
				// twinkleAction and restores the closed bag.
				ResetData();
				bDragState=false;
				bStart = false;
			}
			
			
		}
		// Runs every frame once anything was picked, but DragMove moves the item only while
		// bDragState is set.
		if(hitObj != null)
		{
			DragMove();
		}
		
	}
	
	void DragMove()
	{
				
		if(bDragState)
		{
			// The pointer is projected at a fixed depth of 1.5 from the camera before the offset
			// is added.
			Vector3 curScreenPos = new Vector3(Input.mousePosition.x,Input.mousePosition.y,1.5f);
			curPos = cam.ScreenToWorldPoint(curScreenPos)+targetOffset;
			
			hitObj.transform.position = new Vector3(curPos.x, curPos.y, curPos.z);

			touchEff.transform.position = curPos;
			touchEff.SetActive (true);
		}
	}
	
	void ReStart()
	{

		bclick = true;
		bStart = true;
	}
	
	void HitDialogAction()
	{	
		// Maps the picked item's name to click dialogs 0 to 5; other names show none.
		if ( hitObj.name == "T_shirts_01" ){
			clickDialog[0].SetActive (true);
		}
		else if(  hitObj.name == "shorts_01" ){
			clickDialog[1].SetActive (true);
		}
		else if(  hitObj.name =="pajama_01" ){
			clickDialog[2].SetActive (true);
		}
		else if( hitObj.name == "cookie_bear_134"	 ){
			clickDialog[3].SetActive (true);
		}
		else if( hitObj.name == "candy01_134"){
			clickDialog[4].SetActive (true);
		}
		else if( hitObj.name == "134_cup_cake" ){
			clickDialog[5].SetActive (true);
		}
	}
	
	/// <summary>
	/// colObj defaults to twinkleAction and ResetData restores that, so a match needs a SaveColObj
	/// call after the last reset.
	/// </summary>
	void SaveColObj(GameObject collider)
	{
		colObj = collider;
	}
	
	void EnterTrigger()
	{	
		twinkleAction.SendMessage ("TwinkleStop",SendMessageOptions.DontRequireReceiver);
		// Swaps the closed bag pieces for the open ones; the item's tag decides whether bag[2] or
		// bag[3] gets the larger 0.085 scale.
		if ( hitObj.tag == "Player" ){
			bag[0].SetActive(false);
			bag[1].SetActive(false);
			bag[2].SetActive(true);
			bag[3].SetActive(true);
			bag[2].transform.localScale = new Vector3(0.085f, 0.085f,0.085f);
			bag[3].transform.localScale = new Vector3(0.079f, 0.079f,0.079f);
		}
		if ( hitObj.tag == "CollisionBox" ){
			bag[0].SetActive(false);
			bag[1].SetActive(false);
			bag[2].SetActive(true);
			bag[3].SetActive(true);
			bag[2].transform.localScale = new Vector3(0.079f, 0.079f,0.079f);
			bag[3].transform.localScale = new Vector3(0.085f, 0.085f,0.085f);
		}
		bSuccess = true;
	}
	void  ExitTrigger()
	{
		ResetData();
	}
	
	void  ResetData()
	{
		bag[0].SetActive(true);
		bag[1].SetActive(true);
		bag[2].SetActive(false);
		bag[3].SetActive(false);
		
		bSuccess = false;
		colObj = twinkleAction;
		}
	
	/// <summary>
	/// A drop matches when colObj is non-null and both are tagged Player, or when both are tagged
	/// CollisionBox.
	/// </summary>
	void SuccessAction()
	{	 
//fail s=when	clicked is not matching its character
		if (colObj != null && colObj.tag =="Player" && hitObj.tag == "Player" || (colObj.tag =="CollisionBox" && hitObj.tag == "CollisionBox" ))
		{
		
			hitObj.SetActive(false);
			// Shows each getCloth or getFood entry whose name equals the dropped item's name.
			for( int i =0; i < getCloth.Length; i++)
			{
				if(getCloth[i].name == hitObj.name)
				{
					getCloth[i].SetActive(true);
				}
				if(getFood[i].name == hitObj.name)
				{
					getFood[i].SetActive(true);
				}
			}
			
			successDialog[Random.Range(0,successDialog.Length)].SetActive (true);
			
			ResetData();
			bTime = true;
			successCnt ++;
			// The sixth match stops input and the idle hint and shows a random complete dialog.
			if(successCnt==6)
			{
				bStart = false;
				bTime = false;
				twinkleItemAction.SendMessage ("TwinkleStop",SendMessageOptions.DontRequireReceiver);
					completeDialog[Random.Range(0,completeDialog.Length)].SetActive (true);
			}

		}
		else 
		{
			// A mismatch returns the item, and iTween then calls ClickEnable, which also restarts
			// the hint timer and twinkle.
			iTween.MoveTo(hitObj, iTween.Hash("position",hitOriginPos , "time",0.1f,"easeType",iTween.EaseType.linear,"oncomplete","ClickEnable","oncompletetarget",gameObject ));
			failDialog[Random.Range(0,failDialog.Length)].SetActive (true);
		}
	}

	
	void TimeCheck()
	{
		// Counts down only while bTime is on, and restarts after each hint, so the hint repeats
		// every waitTime seconds, 5 by default.
		limitTime -= Time.deltaTime;
		if( bTime && limitTime < 0  )
		{
			limitTime = waitTime;
			waitHandEff.SetActive(true);
			// The wait dialog is skipped while speechChar's audio plays, but the hand hint still
			// shows.
			if(!speechChar.audio.isPlaying)
			{
			waitDialog.SetActive (true);
			}
		}
	}
	void ClickEnable()
	{		
		bStart = true;
		bclick = true;
		bTime = true;
		twinkleItemAction.SendMessage ("TwinkleStart",SendMessageOptions.DontRequireReceiver);
	}
	void ClickDisable()
	{
		bStart = false;
		bclick = false;
		bTime = false;
	}
}
