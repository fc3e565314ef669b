/*
 * Tracks a three-find round. Other scripts report each attempt through ClearObject(isSuccess,
 * name): a success plays a sound and the dialog tied to that name, and a failure shows one of
 * three fail dialogs at random. The third success switches to GameEnd, which shows the clear
 * effect 4 s later and the TheEnd dialog 1.5 s after that. FixedUpdate shows a Wait dialog after
 * 10 idle seconds and raises isWait_ShakeObject for 3 s. The hand hint appears 0.1 s after start
 * and is hidden on the first report.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//MG. Í∑∏ÎüºÏûêÎèôÏ∞®_1Î≤à
public class GameController_e104_w1_2 : MonoBehaviour
{
	/// <summary>
	/// Values are DialogData indexes, so Random.Range(3, 6) picks Fail01, Fail02 or Fail03 (3, 4 or
	/// 5; the upper bound is exclusive).
	/// </summary>
	public enum SCENE_TYPE
	{
		//   ÏÑ±Í≥µ1    ÏÑ±Í≥µ2    ÏÑ±Í≥µÎëêÍ∞ú   Ïã§Ìå®1    Ïã§Ìå®2    Ïã§Ìå®Ïã†Ïã† ÎåÄÍ∏∞    Í≤åÏûÑÏ¢ÖÎ£å  Ï¢ÖÎ£å     Í∏∞ÌÉÄ
		Success01 = 0, Success02 = 1, Success03 = 2, Fail01 = 3, Fail02 = 4, Fail03 = 5, Wait = 6, GameEnd = 7, TheEnd = 8, Non = 9
	};

	public SCENE_TYPE	sceneType = SCENE_TYPE.Non;
	
	//Ï≤¥ÌÅ¨ Ïã§Ìå®Ïãú Ïó∞ÏáÑ ÏπòÏà†
	private const int	MAX_SUCCESS = 3;
	
	public Transform		TargetPoint;
	public GameObject		EffHand;														// ÏÜêÎÇ†Î¶¨Î™®Ïä§
	public GameObject		effectClear;													// ÌÅ¥Î¶¨Ïñ¥Ìö®Í≥ºÏö© ÌååÌã∞ÌÅ¥
	public AudioSource	sndClear;
	public AudioSource	sndSuccess;
	public AudioSource	sndFail;
	public AudioSource	sndFinded;
	
	/// <summary>
	/// Needs entries up to TheEnd (8); GameEnd (7) is never used as an index.
	/// </summary>
	public GameObject[]	DialogData;
	
	public bool				isInputUser;
	public bool				isWait_ShakeObject;
	public float			waitTime;
	private bool			isStart_WaitTime;
	private readonly float	NEXT_WAITTIME = 10.0f;
	
	private int				successCount;
	
	private Vector3		handStartPosition = Vector3.zero;
	
	public readonly int	MAX_SHAKE = 3;
	private bool[]			isPaintShapes = new bool[2];
	
	void Awake()
	{
		handStartPosition = EffHand.transform.position;
	}

	// Use this for initialization
	void Start()
	{
		isStart_WaitTime = true;
		isInputUser = false;
		isWait_ShakeObject = false;
		successCount = 0;
		
		StartCoroutine( ActiveEffHand(0.1f) );
	}
	
	// Update is called once per frame
	void Update()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
	}
	
	void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		if(isStart_WaitTime)
		{
			// ClearObject and ActiveDialog reset this count, so the Wait dialog appears only after
			// 10 s with neither.
			waitTime += Time.fixedDeltaTime;
			
			if(waitTime >= NEXT_WAITTIME)
			{
				ActiveDialog(SCENE_TYPE.Wait);
				waitTime = 0;
			}
		}
	}
	
	private void ActiveShakeObject()
	{
		isWait_ShakeObject = true;
		StartCoroutine( StopShakeObject() );
	}
	
	private IEnumerator StopShakeObject()
	{
		yield return new WaitForSeconds(3.0f);
		
		isWait_ShakeObject = false;
	}
	
	public void ClearObject(bool isSuccess, string name)
	{
		DeActiveEffHand();
		ResetWaitTime();
		
		if(isSuccess)
		{
			sndSuccess.Play();
			successCount++;
			
			// Names other than these three still count toward successCount but show no dialog.
			switch(name)
			{
			case "ball":
				ActiveDialog(SCENE_TYPE.Success01);
				break;
			case "car":
				ActiveDialog(SCENE_TYPE.Success02);
				break;
			case "DollBear":
				ActiveDialog(SCENE_TYPE.Success03);
				break;
				
			}
			
			// The third success shows its own dialog first, and GameEnd then takes over.
			if(successCount == 3)
			{
				ActiveDialog(SCENE_TYPE.GameEnd);
			}
			
		}
		else
		{
			sndFail.Play();
			ActiveDialog( (SCENE_TYPE)Random.Range(3, 6 ) );
		}
		
	}
	
	private void ResetWaitTime()
	{
		waitTime = 0;
	}
//---------< Ïù¥ÌéôÌä∏&ÏÇ¨Ïö¥Îìú Î™®Ïùå>---------
	//ÏÜêÎ™®Ïñë Ïù¥ÌéôÌä∏ Ï£ºÍ∏∞~-_-;
	private IEnumerator ActiveEffHand(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHand Enable");
		
		EffHand.SetActive(true);
		isInputUser = true;
	}
	
	public void DeActiveEffHand()
	{
		if(EffHand.activeSelf)
		{
			Debug.Log("EffHand Disable");
			
			// Returned to its starting position so it reappears there if shown again.
			EffHand.transform.position = handStartPosition;
			EffHand.SetActive(false);
		}
	}
	
	//ÌÅ¥Î¶¨Ïñ¥ Ïù¥ÌéôÌä∏ Ï£ºÍ∏∞~-_-;
	private IEnumerator ActiveClear(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		effectClear.SetActive(true);
		sndClear.Play();
		
		ActiveDialog(SCENE_TYPE.TheEnd, 1.5f);
	}
	
//--------< Dialog & Result & Find >------
	//Í≤åÏûÑÏóîÎãà Ï¢ÖÎ£å Îì±  ÏßÄÏó∞Ìï¥ÏÑú Î≥¥Ïó¨Ï§åÏïºÌïòÎäî Í≤É
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime) );
	}
	
	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		
		ActiveDialog(type);
	}
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type="+type);
		isStart_WaitTime = false;
		waitTime = 0;
		
		switch(type)
		{
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.Wait:
			DialogData[(int)type].SetActive(true);
			ActiveShakeObject();
			break;

		case SCENE_TYPE.GameEnd:
			sceneType = SCENE_TYPE.GameEnd;
			// GameEnd shows no dialog of its own; ActiveClear adds the clear effect after 4 s and
			// TheEnd 1.5 s after that.
			StartCoroutine(ActiveClear(4.0f) );
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
			
		case SCENE_TYPE.TheEnd:
			DialogData[(int)type].SetActive(true);
			break;
		}
		// Restarts the idle countdown after every dialog. Once in GameEnd or TheEnd, FixedUpdate
		// turns it off again.
		isStart_WaitTime = true;
	}
}
