/*
 * Runs a timed balloon-and-note scene. The startTimeChek coroutine spawns two balloon clones and
 * three note clones and shows a guide hand. At four checkpoints it respawns whichever clones were
 * used up, then closes with the rainbow finale and loads the next scene. Clicks are raycast and
 * forwarded as TouchAction to the live clone whose name matches the hit object. Clones report back
 * through ReceiveHeartBallon, ReceiveHeartBallon2 and ReceiveNoteSymBol, which flag their slot for
 * respawn and grow the rainbow through RainBowScaleTo.
 */
using UnityEngine;
using System.Collections;

public class ep126_C3_SongGameController : MonoBehaviour {
	public GameObject		heartBallon;													
	public GameObject		heartBallon2;
	
	public GameObject[]		noteSymbols;
	
	public GameObject		guideHandEffect;
	
	public GameObject		rainBow;	
	public Transform[]		rainBowScale;												
	
	public Transform		rainBowEndPos;

	public GameObject 		bezierEff;
	public GameObject[]		bezierStarEff;
	public GameObject		effMusic;
	public GameObject		effRainBow;
	public GameObject		loadScene;

	private Ray				ray;
	private RaycastHit		hit;
	public Camera 			cam;
	public bool				isTouchEnable;
	private GameObject		hitObj;
	
	private int				heartCountIndex;
	private int				symbolCountIndex;
	private int				stepCountIndex;

	private GameObject		heartTemp;
	private GameObject		heartTemp2;
	
	/// <summary>
	/// Slot layout: 0 is the first balloon, 1 to 3 are notes 0 to 2, and 4 is the second balloon; a
	/// true entry means that item was used up and must be respawned.
	/// </summary>
	private bool[]			isCheck = new bool[5];
	/// <summary>
	/// Indexed by stepCountIndex, marking which rainbow growth steps have already run.
	/// </summary>
	private bool[]			stepCheck = new bool[5];

	public GameObject		cameraAction;
	public GameObject		heartEff;
	
	public GameObject		uiTouch001;

	public GameObject		bubbleAppear001;
	public GameObject		eventStarWorld;													//이벤트별 나오는 별(프레임맞춤)

	public GameObject		appear006;																//맨 마지막 이펙트
	public GameObject 		touchInduce002;

	public float[]		  stepDelayTime;													//스텝단계 시간을 체크한다.
	private bool			startDelay;																//시작 풍선이 생성되기전의 딜레이
	private bool			bezierDelay;															//무지개변화시 사용되는 딜레이

	private GameObject		heartTempObj;

	/// <summary>
	/// Holds the live clone of each of the three note templates, indexed like noteSymbols.
	/// </summary>
	private GameObject[]	noteSymbolTemp = new GameObject[3];


	void Start () {
		for(int i = 0; i < 5; i++) 
		{
			isCheck[i] = false;
			stepCheck[i] = false;
		}

		isTouchEnable = true;
		startDelay = true;

		StopCoroutine("startTimeChek");
		StartCoroutine("startTimeChek");
	}

	/////////////////////////////////////////////////////////////////////////
	void HeartCreatEff()
	{								//착지 할때 노출되는 이펙트 입니다.
		GameObject temObj;
		temObj = Instantiate(heartEff, heartEff.transform.position, heartEff.transform.localRotation) as GameObject;
		
		// A 0.01 second ScaleTo sets the clone to the template's scale almost at once.
		iTween.ScaleTo(temObj, iTween.Hash("scale", heartEff.transform.localScale, "time", 0.01f));
		temObj.SetActive(true);
		
		// Only the newest effect is remembered, so hearEfftDestory removes just that one.
		heartTempObj = temObj;
	}

	void hearEfftDestory()
	{
		Debug.Log("heartDestory ");
		if(heartTempObj != null)
		{
			heartTempObj.SetActive(false);
			Destroy(heartTempObj);
		}
	}

	void CreateHeartBallon2()
	{											// 해달이가 들고있는 풍선입니다. 
		GameObject temObj;
		temObj = Instantiate(heartBallon2, heartBallon2.transform.position, heartBallon2.transform.localRotation) as GameObject;
		
		iTween.ScaleTo(temObj, iTween.Hash("scale", heartBallon2.transform.localScale, "time", 0.01f));
		temObj.SetActive(true);
		
		heartTemp2 = temObj;
	}

	void CreateHeartBallon()
	{											// 타조가 들고 있는 풍선입니다. 
		GameObject temObj;
		temObj = Instantiate(heartBallon, heartBallon.transform.position, heartBallon.transform.localRotation) as GameObject;
		
		iTween.ScaleTo(temObj, iTween.Hash("scale", heartBallon.transform.localScale, "time", 0.01f));
		temObj.SetActive(true);
		
		heartTemp = temObj;	
	}
	
	void CreateNoteSymBol(int index)
	{									//음 기호를 만드는 것입니다. index는 음기호의 타입을 나타낸다.
		GameObject temObj;
		temObj = Instantiate(noteSymbols[index], noteSymbols[index].transform.position, noteSymbols[index].transform.localRotation) as GameObject;
		
		iTween.ScaleTo(temObj, iTween.Hash("scale", noteSymbols[index].transform.localScale, "time", 0.01f));
		temObj.SetActive(true);
		
		noteSymbolTemp[index] = temObj;		
	}


	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			// Hits beyond 100 units are ignored.
			if (Physics.Raycast(ray, out hit, 100)) 
			{
				guideHandEffect.SetActive(false);
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name ::"+hitObj.name);

				// Clones are matched by name, which Instantiate sets to the template's name plus
				// "(Clone)".
				if(heartTemp != null && heartTemp.name == hitObj.name)
					heartTemp.SendMessage("TouchAction",SendMessageOptions.RequireReceiver);

				
				if(heartTemp2 != null && heartTemp2.name == hitObj.name)
					heartTemp2.SendMessage("TouchAction",SendMessageOptions.RequireReceiver);
				
				
				for(int i = 0; i < 3; i++)
				{
					if(noteSymbolTemp[i] != null && noteSymbolTemp[i].name == hitObj.name)
						noteSymbolTemp[i].SendMessage("TouchAction",SendMessageOptions.RequireReceiver);
				}
			}
		}
	}
	
	 
	void RainBowScaleTo()
	{
		bezierEff.SetActive(true);
		// bezierStarEff and rainBowScale need at least five entries, since stepCountIndex can
		// reach 4.
		bezierStarEff[stepCountIndex].SetActive(true);

		if(!stepCheck[stepCountIndex])
		{
			Debug.Log("RainBowScaleToEff RainBowScaleToEff ");
			
			iTween.ScaleTo(rainBow, iTween.Hash("scale", rainBowScale[stepCountIndex].localScale, "time", 1));							//무지개 교각 개수 증가.
			stepCheck[stepCountIndex] = true;
	
			stepCountIndex++;
	
			// Example: the fifth growth scales to rainBowScale[4], sets stepCheck[4] and leaves
			// the index at 4, so later calls only show the effects and neither scale nor restart
			// the timer.
			if(stepCountIndex >= 4) stepCountIndex = 4;

			bezierDelay = true;
			StopCoroutine("bezierTimeCheck");
			// Restarting by name cancels a hide still waiting from an earlier step, so the timing
			// counts from the newest step.
			StartCoroutine("bezierTimeCheck");
		}
	}
		
	void ReceiveHeartBallon()
	{
		if(!isCheck[0])
		{
			isCheck[0] = true;
		}
	
		bubbleAppear001.SetActive(true);

		heartCountIndex++;

		HeartCreatEff();
		RainBowScaleTo();
	}

	void ReceiveHeartBallon2()
	{
		if(!isCheck[4])
		{
			isCheck[4] = true;
		}
		bubbleAppear001.SetActive(true);
		
		heartCountIndex++;

		HeartCreatEff();
		RainBowScaleTo();
	}

	void ReceiveNoteSymBol(GameObject noteSymBol)
	{
		effMusic.SetActive(true);
		bubbleAppear001.SetActive(true);

		for(int i = 0; i < 3; i++)
		{
			// The note clone is found by name, and its slot i+1 is flagged for respawn.
			if(noteSymbolTemp[i] != null && noteSymbolTemp[i].name == noteSymBol.name && !isCheck[i+1])
			{
				isCheck[i+1] = true;
			}
		}

		symbolCountIndex++;
		
		// Only every second note grows the rainbow: symbolCountIndex 1 does nothing, 2 grows it, 3
		// does nothing, 4 grows it.
		if(symbolCountIndex % 2 == 0)
		{
			RainBowScaleTo();
		}	
	}

	void GameStartObjTouch()
	{					 //이벤트가 시작할때 호출되는 함수.. 풍선 2개와 음표 3개를 만들어 준다.
		CreateHeartBallon();
		CreateHeartBallon2();
		
		for(int i = 0; i < 3; i++)
		{
			CreateNoteSymBol(i);
		}
	}
	
	void CheckCreatReStart()
	{																		//검사해서 재생성하는 녀석  
		// Called at each checkpoint: only flagged slots get a fresh clone, and their flags are
		// cleared.
		if(isCheck[0])
		{
			CreateHeartBallon();
			isCheck[0] = false;
		}
		
		if(isCheck[4]) 
		{
			CreateHeartBallon2();
			isCheck[4] = false;
		}
		
		for(int i = 0; i < 3; i++)
		{
			if(isCheck[i+1])
			{
				CreateNoteSymBol(i);
				isCheck[i+1] = false;
			}
		}		
	}
	
	
	void EndAction()
	{
		if(heartTemp != null)
			heartTemp.SendMessage("AniStop",SendMessageOptions.RequireReceiver);
		
		if(heartTemp2 != null)
			heartTemp2.SendMessage("AniStop",SendMessageOptions.RequireReceiver);
		
		for(int i = 0; i < 3; i++)
		{
			if(noteSymbolTemp[i] != null)
				noteSymbolTemp[i].SendMessage("AniStop",SendMessageOptions.RequireReceiver);
		}
	}


	void LoadSceneAction()
	{
		loadScene.SetActive(true);
	}
	
	IEnumerator startTimeChek()
	{
		while(true)
		{
			// startDelay is set only in Start, so the sequence body runs once and the loop
			// afterwards just yields every frame.
			if(startDelay)
			{
				startDelay = false;
				
				yield return new WaitForSeconds(1);
				GameStartObjTouch();
				
				yield return new WaitForSeconds(2);			//보턴일이에게만 나타나는것
				guideHandEffect.SetActive(true);
				yield return new WaitForSeconds(2);
				guideHandEffect.SetActive(false);
				
				
				// Each checkpoint respawns and then waits stepDelayTime[1] to stepDelayTime[4] in
				// turn, so the array needs at least five entries; index 0 is not read.
				CheckCreatReStart();
				yield return new WaitForSeconds(stepDelayTime[1]);
				
				CheckCreatReStart();
				yield return new WaitForSeconds(stepDelayTime[2]);
				
				CheckCreatReStart();
				yield return new WaitForSeconds(stepDelayTime[3]);
				
				CheckCreatReStart();
				yield return new WaitForSeconds(stepDelayTime[4]);
	
				// Touch is turned off and every live clone is sent AniStop before the rainbow
				// leaves.
				isTouchEnable = false;
				EndAction();
	
				yield return new WaitForSeconds(2);
	
				iTween.MoveTo(rainBow, rainBowEndPos.position, 2);
				eventStarWorld.SetActive(true);
				bubbleAppear001.SetActive(false);
				
				yield return new WaitForSeconds(2);
				eventStarWorld.SetActive(false);
				rainBow.SetActive(false);
				
				cameraAction.SetActive(true);
				appear006.SetActive(true);
				yield return new WaitForSeconds(0.5f);
				
				touchInduce002.SetActive(true);
				effRainBow.SetActive(true);
				yield return new WaitForSeconds(4);
				
				LoadSceneAction();
			}
			yield return null;	
		}
	}
	
	
	IEnumerator bezierTimeCheck()
	{
		while(true)
		{
			if(bezierDelay)
			{
				bezierDelay = false;
				yield return new WaitForSeconds(1);
				bubbleAppear001.SetActive(false);
				effMusic.SetActive(false);

				hearEfftDestory();

				yield return new WaitForSeconds(3);
				
				// stepCountIndex is at least 1 here because RainBowScaleTo raises it before
				// starting this coroutine.
				bezierStarEff[stepCountIndex-1].SetActive(false);
				bezierEff.SetActive(false);
			}
			yield return null;	
		}
	}

}
