/*
 * Drives one tappable object in the find-the-toy round and reads its role from its own name. A
 * "box" prefix marks a right answer, and the part after the first underscore names the toy. Right
 * answers shake while the controller's isWait_ShakeObject is on; when tapped they report success,
 * fly to TargetPoint and then endZone, and deactivate. Wrong answers report failure and play a
 * per-toy reaction, and some of these leave FixedUpdate driving ActorChar moves. isEnable lets
 * each object react to a single tap, and isDisable stops all its updates.
 */
using UnityEngine;
using System.Collections;

public class TouchAction_e104_w3_1 : MonoBehaviour {
	private readonly float leafRotate = 30.0f;
	private readonly float SHAKE_TIME_GAP = 0.15f;
	private readonly int SHAKE_MAX = 5;
	
	private int[] actions = new int[] { 4, 3 };
	
	public Transform endZone;
	public GameObject effectClear;

	private GameController_e104_w3_1 GameController;
	
	private GameObject enableObject;
	
	private bool isEnable;
	private bool isDisable;
	
	private bool isRightAnswer;
	private bool isRandomMove;
	
	private Vector3 originPos = Vector3.zero;
	private Quaternion OriginAngle;
	
	private float waitTime;
	private int waitCount;
	private int waitIndex;
	
	private RaycastHit hit;
	private string objectName = string.Empty;
	
	private int nowAction;
	
	void Awake()
	{
		
	}
	
	// Use this for initialization
	void Start () {
		
		// If the controller component is missing, the object stays inert.
		GameController = GameObject.Find("GameController").GetComponent<GameController_e104_w3_1>();
		if( GameController == null ){
			isDisable = true;
			return;
		}
		
		enableObject = gameObject;
		
		originPos = enableObject.transform.localPosition;
		OriginAngle = enableObject.transform.localRotation;
		
		// The name must contain an underscore because name[1] is read below. For example,
		// "box_ball" gives a right answer for ball.
		string[] name = enableObject.name.Split('_');
		
		isEnable = false;
		isDisable = false;
		
		isRandomMove = false;
		
		waitTime = 0.0f;
		waitIndex = 0;
		waitCount = 0;
		
		if(name[0] == "box"){
			isRightAnswer = true;
		}
		else{
			isRightAnswer = false;
		}
		
		Debug.Log(enableObject+" is isRightAnswer="+isRightAnswer+" name="+enableObject.name);
		
		objectName = name[1];
		
		if(isRightAnswer)
		{
			int saveIndex = -1;
			
			switch(objectName){
				case "ball":		saveIndex = (int)SaveData.ToyType.ball;		break;
				case "car":			saveIndex = (int)SaveData.ToyType.car;		break;
				case "teddybear":	saveIndex = (int)SaveData.ToyType.teddybear;	break;
			}
			
			// A toy already cleared in SaveData hides itself after 0.1 seconds.
			if(saveIndex >= 0 && SaveData.isClearToys[saveIndex])
			{
				Debug.Log("Start :: "+objectName+" is Clear~~~~~~~~~~~");
				StartCoroutine(DisableObject(0.1f));
			}
		}
	}
	
	void Update () {

		if(isDisable){
			return;
		}
		
		CheckInput();
	}
	
	void FixedUpdate () {
		if(isDisable){
			return;
		}
		
		if(isRightAnswer)
		{
			if(GameController.isWait_ShakeObject)
			{
				// Shaking runs while waitCount is 0 to 5, so one window gives at most six shakes
				// of about 0.3 seconds each. The else branch zeroes the counters so the next
				// window shakes again.
				if(waitCount <= SHAKE_MAX)
					CheckActiveItem();
			}
			else{
				waitTime = 0.0f;
				waitIndex = 0;
				waitCount = 0;
			}
		}
		else
		{
			MoveObject();
		}
	}
	
	/// <summary>
	/// A two-step shake on the fixed clock: at 0.15 seconds the object is rotated, and at 0.3
	/// seconds its saved local rotation is put back and the cycle count rises.
	/// </summary>
	private void CheckActiveItem()
	{
		waitTime += Time.fixedDeltaTime;
		
		if(waitTime >= SHAKE_TIME_GAP && waitIndex == 0){
			waitIndex = 1;
			
			enableObject.transform.Rotate(OriginAngle.x, OriginAngle.y + leafRotate, OriginAngle.z);
		}
		else if(waitTime >= SHAKE_TIME_GAP*2 && waitIndex == 1){
			enableObject.transform.localRotation = OriginAngle;
			
			waitTime = 0.0f;
			waitIndex = 0;
			waitCount++;
		}
	}
	
	private void CheckInput()
	{
		if(!GameController.isInputUser)
			return;

		if(!isEnable)
		{
			if(Input.GetMouseButtonDown(0)){
				Ray my_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
				if(Physics.Raycast(my_ray, out hit)){
					
					// Taps made while timeScale is zero are ignored.
					if(Time.timeScale == 0)
						return;
					
					// Every instance raycasts the same click and compares names, so each tappable
					// object needs a unique name.
					if(hit.transform.gameObject.name == enableObject.name){
						
						isEnable = true;

						effectClear.SetActive(true);
						
						if(isRightAnswer){
							GameController.ClearObject(isRightAnswer, objectName);
							StartCoroutine(MoveAndDisable(1.0f));
						}
						else{
							GameController.ClearObject(isRightAnswer, objectName);
							
							switch(objectName){
							case "balloon":
								iTween.MoveTo(enableObject, iTween.Hash("y", enableObject.transform.position.y+3.0f, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine));
								StartCoroutine(HideObject(1.0f));
								break;
							
							case "jack":
								// jack and musicbox open first and hand over to MoveObject after
								// their delay.
								enableObject.GetComponent<ActorChar>().UniqueAction("Open", 1);
								StartCoroutine(StartMoveObject(1.5f));
								break;
								
							case "treasure":
								enableObject.GetComponent<Animator>().SetFloat("LoopActionType", 1.0f);
								enableObject.GetComponent<Animator>().SetBool("LoopAction", true);
								break;
							case "musicbox":
								enableObject.GetComponent<ActorChar>().UniqueAction("Open", 1);
								StartCoroutine(StartMoveObject(1.0f));
								break;
							}
						}
					}
				}
				else{
					// Each instance that has not been tapped reports the miss, but the controller
					// plays the fail sound only when it is not already playing.
					Debug.Log("NoHit....");
					
					GameController.AcitveFailSound();
				}
			}
		}
	}
	
	IEnumerator StartMoveObject(float delay)
	{
		yield return new WaitForSeconds(delay);
		nowAction = 0;
		isRandomMove = true;
	}
	
	/// <summary>
	/// Runs only for wrong answers. Each time the ActorChar is idle, jack alternates Action(4) and
	/// Action(3) from actions without end, while musicbox starts LoopAction(2) once and stops.
	/// </summary>
	private void MoveObject()
	{
		if(isRandomMove && enableObject.GetComponent<ActorChar>().isIdle)
		{
			switch(objectName)
			{
				case "jack":
					enableObject.GetComponent<ActorChar>().Action(actions[nowAction]);
					
					nowAction++;
					
					if(nowAction == actions.Length){
						nowAction = 0;
					}
					break;
				case "musicbox":
					enableObject.GetComponent<ActorChar>().LoopAction(2);
					isRandomMove = false;
					break;
			}
		}
	}
	
	/// <summary>
	/// With delay 1, it waits 0.5 seconds and flies to TargetPoint over 1 second. It then waits 1.5
	/// seconds, so it rests there for 0.5 seconds, before flying to endZone over 1.5 seconds and
	/// calling CompleteAnswerObject.
	/// </summary>
	IEnumerator MoveAndDisable(float delay)
	{
		yield return new WaitForSeconds(delay/2);
		
		iTween.MoveTo(enableObject, iTween.Hash("position", GameController.TargetPoint.position, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine));
		
		yield return new WaitForSeconds(delay);
		yield return new WaitForSeconds(delay/2);
		
		iTween.MoveTo(enableObject, iTween.Hash("position", endZone.position, "time", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInOutCirc, "oncomplete", "CompleteAnswerObject", "oncompletetarget", gameObject));
	}
	
	void CompleteAnswerObject()
	{
		GameController.sndFinded.Play();
		
		StartCoroutine(DisableObject(0.1f));
	}
	
	/// <summary>
	/// Sets isDisable at once so Update and FixedUpdate stop, hides the renderers and deactivates
	/// the object 1 second later. icecream hides every child MeshRenderer; other names hide only
	/// their own renderer.
	/// </summary>
	IEnumerator HideObject(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		isDisable = true;
		
		if(objectName == "icecream")
		{
			MeshRenderer[] rens = enableObject.GetComponentsInChildren<MeshRenderer>();
	
			for(int i=0; i<rens.Length; i++){
				rens[i].enabled = false;
			}	
				
			StartCoroutine(DisableObject(1.0f));
		}
		else{
			enableObject.renderer.enabled = false;
			
			StartCoroutine(DisableObject(1.0f));
		}
	}
	
	/// <summary>
	/// Each exit path ends here to stop updates and deactivate the object after delay.
	/// </summary>
	IEnumerator DisableObject(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log("DisableObject :: EableObject="+enableObject);
		ActiveDisable();
		enableObject.SetActive(false);
	}
	
	void ActiveDisable()
	{
		isDisable = true;
	}
}
