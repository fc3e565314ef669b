/*
 * Runs a find-the-toy round as a state machine on sceneType, with one dialog object per state in
 * DialogData, indexed by the enum's int value. TouchAction objects read isInputUser and
 * isWait_ShakeObject, and on each tap they call ClearObject or AcitveFailSound. Update waits for
 * the open Start or Success dialog object to deactivate, then moves on: Start leads to Wait with
 * the hand hint, and Success0N leads to End0N and then GameEnd. FixedUpdate counts idle time, and
 * after 10 seconds without a reset it shows the Wait dialog and turns on shaking.
 */
using UnityEngine;
using System.Collections;

public class GameController_e104_w3_1 : MonoBehaviour {
	
	private const int MAX_SUCCESS = 3;
	
	public enum SCENE_TYPE
	{
		Start,
		Success01,
		Success02,
		Success03,
		
		Fail01,
		Fail02,
		
		Wait,
		End01,
		End02,
		End03,
		
		GameEnd,
		TheEnd,
		Non
	}
	
	/// <summary>
	/// Holds the current state. Update sets Wait; ActiveDialog sets the others. GameEnd or TheEnd
	/// makes both update loops return early.
	/// </summary>
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	
	public Transform TargetPoint;
	
	public GameObject[] TargetObject;
	public GameObject EffHand;
	public GameObject effectClear;
	
	public AudioSource sndClear;
	public AudioSource sndSuccess;
	public AudioSource sndFail;
	public AudioSource sndFinded;
	
	/// <summary>
	/// Entries must exist at Start 0, Success01 to Success03 1 to 3, Wait 6 and End01 to End03 7 to
	/// 9, so the array needs at least 10 items.
	/// </summary>
	public GameObject[] DialogData;

	public bool isInputUser;
	public bool isWait_ShakeObject;
	public float waitTime;
	
	private bool isStart_WaitTime;
	private int successCount;
	private readonly float NEXT_WAITTIME = 10.0f;
	private bool isActiveStart;
	
	private Vector3 handStartPosition = Vector3.zero;
	
	public readonly int MAX_SHAKE = 3;
	private bool[] isPaintShapes = new bool[2];
	
	void Awake()
	{
		// Saved so DeActiveEffHand can put the hand back where it began.
		handStartPosition = EffHand.transform.position;
	}
	
	// Use this for initialization
	void Start () {
		isStart_WaitTime = true;
		isInputUser = false;
		isWait_ShakeObject = false;
		successCount = 0;
		isActiveStart = true;
		
		ActiveDialog (SCENE_TYPE.Start);
	}
	
	// Update is called once per frame
	void Update () {
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd){
			isStart_WaitTime = false;
			return;
		}
		
		switch(sceneType)
		{
			case SCENE_TYPE.Start:
			
				// A false isActiveStart marks a dialog just opened by ActiveDialog. The state
				// moves on once that dialog object is no longer active, and setting isActiveStart
				// to true keeps this from firing again.
				if(!isActiveStart && !DialogData[(int)sceneType].activeSelf){
					isActiveStart = true;
					sceneType = SCENE_TYPE.Wait;
					
					// The hand hint and user input come on 0.1 seconds later.
					StartCoroutine (ActiveEffHand(0.1f));
				}
				
				break;	
			case SCENE_TYPE.Success01:
			case SCENE_TYPE.Success02:
			case SCENE_TYPE.Success03:
			
				if(!isActiveStart && !DialogData[(int)sceneType].activeSelf){
					isActiveStart = true;
					// Maps Success0N to End0N: Success01 is 1, so it gives End01 + 1 - 1, which is
					// End01. Depends on the enum order.
					ActiveDialog ((SCENE_TYPE)((int)SCENE_TYPE.End01 + (int)sceneType-1));
				}
				else{
					// While the success dialog still shows, the idle timer is held at zero so the
					// Wait prompt cannot appear over it.
					ResetWaitTime();
				}
				
				break;	
		}
	}
	
	void FixedUpdate () {
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd){
			isStart_WaitTime = false;
			return;
		}
		
		// The flag is false only inside ActiveDialog or after the game ends. With a fixedDeltaTime
		// of 0.02, the timer reaches 10 seconds after 500 steps.
		if(isStart_WaitTime){
			waitTime += Time.fixedDeltaTime;
			
			if(waitTime >= NEXT_WAITTIME){
				ActiveDialog (SCENE_TYPE.Wait);
				waitTime = 0.0f;
			}
		}
	}
	
	/// <summary>
	/// Raises isWait_ShakeObject, which TouchAction reads to shake right-answer objects, and lowers
	/// it again 3 seconds later.
	/// </summary>
	private void ActiveShakeObject()
	{
		isWait_ShakeObject = true;
		StartCoroutine(StopShakeObject());
	}
	
	IEnumerator StopShakeObject()
	{
		yield return new WaitForSeconds(3.0f);
		isWait_ShakeObject = false;
	}
	
	/// <summary>
	/// Any tap on a toy first hides the hand and resets the idle timer. A success with a name other
	/// than ball, car or teddybear turns input off but opens no dialog.
	/// </summary>
	public void ClearObject(bool isSuccess, string name)
	{
		DeActiveEffHand();
		ResetWaitTime();
		
		if(isSuccess)
		{
			isInputUser = false;
			
			switch(name){
			case "ball":	ActiveDialog(SCENE_TYPE.Success01);	SaveData.isClearToys[(int)SaveData.ToyType.ball] = true;		break;
			case "car":		ActiveDialog(SCENE_TYPE.Success02);	SaveData.isClearToys[(int)SaveData.ToyType.car] = true;		break;
			case "teddybear":	ActiveDialog(SCENE_TYPE.Success03);	SaveData.isClearToys[(int)SaveData.ToyType.teddybear] = true;	break;
			}
		}
		else{
			// ActiveDialog does no dialog work for Fail01, so a wrong tap only restarts the idle
			// count.
			ActiveDialog(SCENE_TYPE.Fail01);
		}
	}
	
	private void ResetWaitTime()
	{
		waitTime = 0.0f;
	}
	
	public void AcitveFailSound()
	{
		DeActiveEffHand();
		
		// Checking isPlaying keeps repeated misses from restarting the sound.
		if(!sndFail.isPlaying){
			sndFail.Play();
		}
	}
	
	IEnumerator ActiveEffHand(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHand Enable");
		EffHand.SetActive(true);
		isInputUser = true;
	}
	
	public void DeActiveEffHand()
	{
		if(EffHand.activeSelf){
			Debug.Log("EffHand Disable");
			EffHand.transform.position = handStartPosition;
			
			EffHand.SetActive(false);		
		}
	}
	
	/// <summary>
	/// Shows the clear effect after delay, then opens the dialog 1.5 seconds after that.
	/// </summary>
	IEnumerator ActiveClear(float delay, SCENE_TYPE type)
	{
		yield return new WaitForSeconds(delay);
		
		effectClear.SetActive(true);
		ActiveDialog(type, 1.5f);
	}
	
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		
		ActiveDialog(type);
	}
	
	/// <summary>
	/// Every call stops and zeroes the idle timer first and starts it again at the end, so showing
	/// any dialog restarts the 10-second count.
	/// </summary>
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type="+type);
		
		isStart_WaitTime = false;
		waitTime = 0.0f;
		
		switch(type)
		{
			case SCENE_TYPE.Start:
				isActiveStart = false;
				sceneType = type;
				
				DialogData[(int)type].SetActive(true);
				
				break;
			
			case SCENE_TYPE.Success01:
			case SCENE_TYPE.Success02:
			case SCENE_TYPE.Success03:
				isActiveStart = false;
				sceneType = type;
				
				DialogData[(int)type].SetActive(true);
				
				break;
				
			case SCENE_TYPE.Fail01:
			case SCENE_TYPE.Fail02:
			
				
				break;
				
			case SCENE_TYPE.Wait:
				DialogData[(int)type].SetActive(true);
				ActiveShakeObject();
				break;
				
			case SCENE_TYPE.GameEnd:
				Debug.Log("Game End~~~~~~~~~~~~~~~");
				break;
				
			case SCENE_TYPE.End01:
			case SCENE_TYPE.End02:
			case SCENE_TYPE.End03:
			
				Debug.Log("EndScene = "+type);
				
				DialogData[(int)type].SetActive(true);
				// The end dialog leads straight into GameEnd through a nested call. From then on
				// Update and FixedUpdate return early.
				sceneType = SCENE_TYPE.GameEnd;
				ActiveDialog(sceneType);
				
				break;
			case SCENE_TYPE.TheEnd:
				break;
			case SCENE_TYPE.Non:
				break;
		}
		
		isStart_WaitTime = true;
	}
}
