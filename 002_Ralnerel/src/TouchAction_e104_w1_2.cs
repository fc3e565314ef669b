/*
 * Makes this object a tappable answer in a game driven by the GameController_e104_w1_2 found by
 * name. A name starting with "O_" marks a right answer, and the part after the first underscore is
 * the object's key. A tap reports to ClearObject and then either flies the object to TargetPoint
 * and endZone, or hides it. Right answers also wobble while the controller's isWait_ShakeObject is
 * set. Everything stops once sceneType reaches GameEnd or TheEnd.
 */
using UnityEngine;
using System.Collections;

public class TouchAction_e104_w1_2 : MonoBehaviour
{
	public Transform endZone;
	public GameObject	uiDisableObject;
	public GameObject	uiEnableObject;
	public GameObject	effectClear;
	public GameObject	effectUIClear;
	
	private GameController_e104_w1_2	GameController;
	private GameObject enableObject;
	private Vector3 originPos = Vector3.zero;
	private Quaternion OriginAngle;

	private string objectName = string.Empty;
	private bool isMove;
	private bool isEnable;
	private bool isDisable;
	private bool isRightAnswer;
	private bool isLarger_TargetPoint		= true;
	private bool isLadyBug;
	private readonly float leafRotate				= 30.0f;
	private float waitTime;
	private readonly float SHAKE_TIME_GAP			= 0.15f;
	private readonly int SHAKE_MAX					= 5;
	private int waitCount;
	private int waitIndex;
	private RaycastHit					hit;

	private void Start()
	{
		GameController		= GameObject.Find("GameController").GetComponent<GameController_e104_w1_2>();
		// A found object without the component sets isDisable, which makes Update and FixedUpdate
		// return at once.
		if(GameController == null)
			isDisable			= true;
		else
		{
			enableObject		= this.gameObject;
			originPos			= enableObject.transform.localPosition;
			OriginAngle			= enableObject.transform.localRotation;
			string[] name		= enableObject.name.Split('_');
			if(name[0] == "O")
				isRightAnswer	= true;
			else
				isRightAnswer	= false;

			Debug.Log(enableObject + " is isRightAnswer=" + isRightAnswer + " name=" + enableObject.name);
			objectName			= name[1];
			isEnable			= false;
			isMove				= false;
			isDisable			= false;
			isLadyBug			= false;
			waitTime			= 0.0f;
			waitIndex			= 0;
			waitCount			= 0;
		}
	}
	
	private void Awake()
	{
	}
	
	private void Update()
	{
		if( isDisable )
			return;
		
		if(GameController.sceneType == GameController_e104_w1_2.SCENE_TYPE.GameEnd || GameController.sceneType == GameController_e104_w1_2.SCENE_TYPE.TheEnd) {
			isDisable	= true;
			return;
		}

		CheckInput();
	}
	
	private void FixedUpdate()
	{
		if( isDisable )
			return;
		
		if(GameController.sceneType == GameController_e104_w1_2.SCENE_TYPE.GameEnd || GameController.sceneType == GameController_e104_w1_2.SCENE_TYPE.TheEnd) {
			isDisable	= true;
			return;
		}
		
		if(isRightAnswer)
		{
			if(GameController.isWait_ShakeObject) {
				// waitCount runs from 0 through SHAKE_MAX, so one wait period gives at most 6
				// wobbles; clearing the flag resets the counters for the next period.
				if(waitCount <= SHAKE_MAX)
					CheckActiveItem();
			}
			else {
				waitTime		= 0.0f;
				waitIndex		= 0;
				waitCount		= 0;
			}
		}
	}
	
	private void CheckActiveItem()
	{
		// Each wobble takes two gaps. At 0.15 s the object is rotated by the stored rotation's x,
		// y and z components, with leafRotate added to z. At 0.30 s its local rotation is restored
		// and the timer restarts.
		waitTime			+= Time.fixedDeltaTime;
		if(waitTime >= SHAKE_TIME_GAP && waitIndex == 0) {
			waitIndex		= 1;
			enableObject.transform.Rotate(OriginAngle.x, OriginAngle.y, OriginAngle.z + leafRotate);
		}
		else if(waitTime >= SHAKE_TIME_GAP * 2 && waitIndex == 1) {
			enableObject.transform.localRotation	= OriginAngle;
			
			waitTime			= 0.0f;
			waitIndex			= 0;
			waitCount++;
		}
	}
	
	private void CheckInput()
	{
		if( GameController.isInputUser == false )
			return;
		
		if( isEnable == false )
		{	
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
				if( Physics.Raycast(ray, out hit) )
				{
					if(Time.timeScale == 0)
						return;
					
					// Matched by name rather than reference, so any hit object with the same name
					// counts. isEnable makes the object react to only one tap.
					if(hit.transform.gameObject.name == enableObject.name)
					{
						isEnable	= true;
						GameController.ClearObject(isRightAnswer, objectName);
						effectClear.SetActive(true);

						if(isRightAnswer)
							StartCoroutine(MoveAndDisable(1.0f));
						else {
							if(objectName == "balloon")
							{
								iTween.MoveTo(enableObject, iTween.Hash("y", enableObject.transform.position.y + 3, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine));
								StartCoroutine(HideObject(1.5f));
							}
							else
								StartCoroutine(HideObject(0.5f));
						}
					}
				}
				else
				{
					Debug.Log("NoHit....");
				}
			}
		}		
	}	
	
	/// <summary>
	/// With delay 1: wait 0.5 s, then a 1 s move to TargetPoint; wait 1 s and take
	/// uiDisableObject's rotation; wait 0.5 s, then a 1.5 s move to endZone that ends in
	/// CompleteAnswerObject.
	/// </summary>
	private IEnumerator MoveAndDisable(float delay)
	{
		yield return new WaitForSeconds(delay / 2);
		iTween.MoveTo(enableObject, iTween.Hash("position", GameController.TargetPoint.position, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine));

		yield return new WaitForSeconds(delay);
		enableObject.transform.localRotation	= uiDisableObject.transform.localRotation;

		yield return new WaitForSeconds(delay / 2);
		iTween.MoveTo(enableObject, iTween.Hash("position", endZone.position, "time", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInOutCirc
		                                        ,"oncomplete", "CompleteAnswerObject", "oncompletetarget", this.gameObject));
	}

	private void CompleteAnswerObject()
	{
		GameController.sndFinded.Play();
		effectUIClear.SetActive(true);
		StartCoroutine(DisableObject(0.1f));
	}	

	
	private IEnumerator HideObject(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Setting isDisable stops all further input and shaking for this object.
		isDisable			= true;
		
		if(objectName == "icecream")
		{
			// The "icecream" object has every child MeshRenderer hidden; any other object hides
			// only its own renderer.
			MeshRenderer[] rens	= enableObject.GetComponentsInChildren<MeshRenderer>();
			for(int i = 0; i < rens.Length; i++) {
				rens[i].enabled	= false;
			}
			
			StartCoroutine(DisableObject(1.0f));
		}
		else
		{
			enableObject.renderer.enabled = false;
			StartCoroutine(DisableObject(1.0f));
		}
	}
	
	private IEnumerator DisableObject(float delay)
	{

		yield return new WaitForSeconds(delay);
		Debug.Log("DisableObject :: EableObject=" + enableObject);
		// The UI pair is swapped only when both are assigned, but the object itself is always
		// deactivated.
		if(uiDisableObject != null && uiEnableObject != null)
		{
			uiDisableObject.SetActive(false);
			uiEnableObject.SetActive(true);
		}
		
		enableObject.SetActive(false);
	}
}
