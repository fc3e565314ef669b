/*
 * Lets the player drag one answer item and drop it on an object tagged TargetPoint. The drop
 * counts only when the item's index, taken from the third '_' part of its name, equals
 * GameController_e203_w4_2.nowTrainNumber. A correct drop calls ClearTrain_ToBlock and hides the
 * item, a wrong target calls AcitveFailScene, and a miss snaps the item back. While the
 * controller's isWait_EffectAction is set and the item is not held, FixedUpdate pulses its scale.
 * All of this pauses while the controller's isInputUser is false.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragAction_e203_w4_2 : MonoBehaviour
{
	public Camera cam;
	public GameController_e203_w4_2		GameController;
	public GameObject enableObject;
	public GameObject hitObject;
	
	private string objectName			= string.Empty;
	private static Dictionary<string, int> boc;
	private AudioSource soundClick;
	private AudioSource soundFindOk;
	private AudioSource soundFindFail;
	private AudioSource soundBkFail;
	
	private float scaleSize 			= 0.3f;
	private float scaleSize2 			= 0.4f;
	
	private Vector3 originPos			= Vector3.zero;
	private Vector3 originalScale		= Vector3.zero;
	private Vector3 largeScale 			= Vector3.zero;
	
	private Vector3 startPosition;
	
	private RaycastHit hit;
	private float dragPosZ;
	private bool isMove;
	
	public	bool isLarger				= true;
	private int objectIndex;
	private int selectTrainIndex;
	private bool isTouch;
	
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start()
	{
		cam						= GameObject.Find("UI_Camera").camera;
		
		GameController			= GameObject.Find("GameController").GetComponent<GameController_e203_w4_2>();
		
		soundClick				= GameObject.Find("ui_ObjectTouch").GetComponent<AudioSource>();
		soundFindOk				= GameObject.Find("ui_ObjectFindOK").GetComponent<AudioSource>();
		soundFindFail			= GameObject.Find("ui_ObjectFindFail").GetComponent<AudioSource>();
		soundBkFail				= GameObject.Find("ui_BkTouch").GetComponent<AudioSource>();
		
		enableObject 			= this.gameObject;
		originPos 				= enableObject.transform.localPosition;
		originalScale 			= enableObject.transform.localScale;
		// largeScale is 1.3 times the starting scale and is the upper bound of the idle pulse. A
		// held item is shown at 1.4 times instead.
		largeScale 				= originalScale * (1.0f + scaleSize);
		
		Debug.Log("OrgScale=" + originalScale + " LargeScale=" + largeScale);
		
		// The name needs at least three '_' parts. The third part maps "i", "j", "k" and "l" to
		// 0-3 and anything else to -1, which never equals a train number.
		string[] name			= enableObject.name.Split('_');
		objectName				= name[2];
		objectIndex				= CheckObjectName(objectName);
		
		isLarger				= true;
		isMove					= false;
		isTouch					= false;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!GameController.isInputUser)
			return;
		
		CheckInput();
		MoveObject();
	}
	
	void FixedUpdate()
	{
		if (!GameController.isInputUser)
			return;
		
		CheckWaitActiveItem();
	}
	
	#region CheckObjectName
	private int CheckObjectName(string name)
	{
		switch (name)
		{
		case "i":	return 0;
		case "j":	return 1;
		case "k":	return 2;
		case "l":	return 3;
		default: 	return -1;
		}
	}
	#endregion CheckObjectName
	
	
	#region CheckActiveItem
	private void CheckActiveItem(bool isActive)
	{
		if (isActive)
		{
			// The held size is a fixed multiple of originalScale, so pressing during a pulse
			// replaces whatever size the pulse had reached.
			enableObject.transform.localScale = originalScale * 1.4f;
			Debug.Log("CheckActiveItem TouchDown : Scale=" + enableObject.transform.localScale);
			isTouch	= true;
			
		}
		else
		{
			enableObject.transform.localScale = originalScale;
			Debug.Log("CheckActiveItem TouchUp : Scale=" + enableObject.transform.localScale);
			isTouch	= false;
		}
	}
	
	private void CheckWaitActiveItem()
	{
		if (!isTouch)
		{
			if (GameController.isWait_EffectAction)
			{
				if (isLarger)
				{
					// Each call changes the scale by originalScale * smoothDeltaTime / 2. At 0.02
					// s that is 1% of the original, so about 30 calls grow it from 1.0 to 1.3 and
					// about 30 shrink it back.
					enableObject.transform.localScale += originalScale * Time.smoothDeltaTime/2.0f;
					if (enableObject.transform.localScale.x >= largeScale.x)
						isLarger = false;
				}
				else
				{
					enableObject.transform.localScale -= originalScale * Time.smoothDeltaTime/2.0f;
					if (enableObject.transform.localScale.x <= originalScale.x)
						isLarger = true;
				}
			}
			else // Wait 종료
			{
				// When waiting ends the scale snaps back, so the item is not left mid-pulse.
				if (enableObject.transform.localScale.x != originalScale.x)
				{
					enableObject.transform.localScale = originalScale;
				}
			}
		}
	}
	#endregion CheckActiveItem
	
	#region CheckInput
	private void CheckInput()
	{
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if (Time.timeScale == 0.0f)
					return;
				
				// Every item runs this check, but only the one under the pointer starts dragging.
				if (hit.transform.gameObject == enableObject) {
					isMove = true;
					
					GameController.DeActiveEffHand();
					
					soundClick.Play();
					CheckActiveItem(true);
					Debug.Log("CheckButtonDown :: " + enableObject.name);
				}
			}
		}
		// Only the dragged item handles the release. Whatever the pointer ray hits decides the
		// outcome, and the scale always returns to normal afterward.
		if (isMove && Input.GetMouseButtonUp(0))
		{
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit))
			{
				hitObject				= hit.transform.gameObject;
				
				ActionEnd(hit);
			}
			else
			{
				Debug.Log("CheckButtonUp :: NoHit");
				soundBkFail.Play();
				enableObject.transform.localPosition = originPos;
			}
			
			
			CheckActiveItem(false);
			isMove = false;
		}
	}
	#endregion CheckInput
	
	#region MoveObject
	private void MoveObject()
	{
		if (isMove)
		{
			Vector3 mousePos	= Input.mousePosition;
			// ScreenToWorldPoint takes distance from the camera as z, here the item's starting
			// local z minus the camera's z. The point is then lowered 1.2 units on y, so the item
			// sits below the pointer while the release ray still starts at the pointer.
			Vector3 movePosition = cam.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, originPos.z - cam.transform.position.z));
			movePosition.y 		-= 1.2f;
			enableObject.transform.position			= movePosition;
		}
	}
	#endregion MoveObject

	
	// When Drag Action End
	private void ActionEnd(RaycastHit hit)
	{
		if (hit.transform.gameObject.CompareTag("TargetPoint"))
		{
			// If the TargetPoint Is Same 
			Debug.Log("DragAction :: ActionEnd : TargetPoint TargetName =" + hit.transform.gameObject.name +
					  " Now TrainNo=" + GameController.nowTrainNumber);
			
			// The target's third '_' part minus one becomes the block number, so a third part of 3
			// gives block 2.
			string[] name		= hit.transform.gameObject.name.Split('_');
			// Acceptance depends only on the item index matching the current train, not on which
			// target was hit. A wrong item is sent back, and its index (not the block number) goes
			// to AcitveFailScene.
			if (objectIndex == GameController.nowTrainNumber) // Train Index 비교
			{
				GameController.ClearTrain_ToBlock(int.Parse(name[2])-1);
				
				soundFindOk.Play();
				enableObject.SetActive(false);
			}
			else
			{
				Debug.Log("Difference Train : enableObject=" + enableObject);
				soundFindFail.Play();
				enableObject.transform.localPosition = originPos;
				GameController.AcitveFailScene(objectIndex);
			}
		}
		else
		{
			Debug.Log("DragAction :: ActionEnd : TargetPoint is NULL other=" + hit.transform.name);
			soundBkFail.Play();
			enableObject.transform.localPosition = originPos;
		}
	}
}
