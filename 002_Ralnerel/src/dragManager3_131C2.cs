/*
 * Runs the matching round: the player drags a "Player"-tagged object onto this object's trigger.
 * The drop counts only if the object's index in rightObj equals stickMgr.randomNum; in free mode
 * any drop on the trigger counts. A press records the index and starts that instrument's sound,
 * and the release either starts the SuccessAction coroutine or tweens the object home, where
 * DeactiveObj turns input back on. On success, SuccessAction and LoopRotation chain through a
 * coroutine wait and an iTween oncomplete callback to move touchMgr's card to centerPos, spin it
 * with the instrument, play the instrument's sound and show completeDialog. TimeCheck shows an
 * idle hint unless speechChar's audio is playing.
 */
using UnityEngine;
using System.Collections;

public class dragManager3_131C2 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	private bool bDragState;
	private bool bSuccess;
	private bool bclick = true;
	private bool bTime;
	private float limitTime;
	private int hitNum;
	private int successNum = 10;
	
	private Vector3 curPos;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitOriginPos;
	private Vector3 hitOriginScale;

	private GameObject hitObj;
	private GameObject cloneObj;

	public dragManager2_131C2 stickMgr;
	public touchManager_131C2 touchMgr;
	public Camera cam;
	public bool bStart;
	public bool bFree;
	
	public GameObject speechChar;
	public GameObject parents;
	
	public GameObject[] rightObj;
	public GameObject[] quizObj;
	public GameObject[] instrument;
	public GameObject[] character;
	
	public GameObject rotateAngle;
	public GameObject centerPos;
	public GameObject[] cardPos;
	
	public GameObject waitHandEff;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject waitDialog;
	public GameObject completeDialog;
	
	public GameObject[] cardAction;
	public GameObject UIAction;
	public GameObject nextScene;

	public AudioSource failSE;
	public AudioSource scaleSE;
	public AudioSource bgmSE;

	public GameObject successSE;
	public GameObject[] instrumentSE;
	public GameObject[] allInstrumentSE;

	public float waitTime = 5f;
	public float delayTime = 0.5f;
	public float moveTime = 0.5f;
	public float loopTime = 10f;
	public float instrumentTime = 4f;
	public float scaleSize = 1.05f;
	public float rotbyY = -1f;

	
	
	void Start()
	{
		// limitTime is set only in Start, so the countdown is not refreshed when the component is
		// re-enabled.
		limitTime = waitTime;
	}
	
	void Update()
	{
		if(bStart)
		{
			InputListener();
		}
		
		if(bTime)
		{
			TimeCheck();
		}
	}
	
	private void InputListener()
	{
		if(Input.GetMouseButtonDown(0) && bclick)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit, 100f) && hit.transform.gameObject.tag == "Player" 
			   && !bDragState && bclick)
			{
				bclick = false;
				limitTime = waitTime;
				bTime = false;
				
				bDragState = true;
				
				waitHandEff.SetActive(false);

				hitObj = hit.transform.gameObject;
				
				for(int i=0 ; i < rightObj.Length ; i++)
				{
					if(hit.transform.gameObject == rightObj[i])
					{
						hitNum = i;

						// The release compares successNum with stickMgr.randomNum. With randomNum
						// 1, dragging rightObj[0] sets successNum to 0, and the drop fails even
						// when it lands on the trigger. In free mode successNum copies randomNum,
						// so the comparison matches. An object not in rightObj leaves successNum
						// unchanged; its start value 10, and the 10 written after each failure,
						// match neither value that dragManager2_131C2.OnEnable assigns.
						successNum = hitNum;

						if(bFree)
						{
							successNum = stickMgr.randomNum;
						}
					}
				}

				hitOriginPos = hitObj.transform.position;
				targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
				targetOffset = hitOriginPos - cam.ScreenToWorldPoint(
					new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));

				hitOriginScale = hitObj.transform.localScale;
				hitObj.transform.localScale = hitOriginScale * scaleSize;

				// The held object's name selects one of four allInstrumentSE objects, which stays
				// active for the length of the press. Any other name plays nothing.
				if(hitObj.name == "trumpet_01")
				{
					allInstrumentSE[0].SetActive(true);
				}

				else if(hitObj.name == "207_flute")
				{
					allInstrumentSE[1].SetActive(true);
				}

				else if(hitObj.name == "snare_guitar")
				{
					allInstrumentSE[2].SetActive(true);
				}

				else if(hitObj.name == "grand_piano_body")
				{
					allInstrumentSE[3].SetActive(true);
				}

			}
		}
		
		if(Input.GetMouseButtonUp(0) && bDragState)
		{
			// Drop handling runs whether or not the release lands on a collider.
			{
				hitObj.transform.localScale = hitOriginScale;

				// There are three outcomes: on the trigger with the right index; on the trigger
				// with the wrong index (fail sound, random fail dialog, return home); or off the
				// trigger (fail sound and return only).
				if(bSuccess && stickMgr.randomNum == successNum)
				{
					StartCoroutine("SuccessAction");
				}
				
				else if(bSuccess && stickMgr.randomNum != successNum)
				{
					successNum = 10;
					bSuccess = false;
					failSE.Play();
					
					failDialog[Random.Range(0,failDialog.Length)].SetActive(true);
					
					iTween.MoveTo(hitObj, iTween.Hash("position",hitOriginPos,
					                                  "time",0.1f,"easeType",iTween.EaseType.linear,
					                                  "oncomplete","DeactiveObj",
					                                  "oncompletetarget",gameObject));
				}
				
				else
				{
					successNum = 10;
					bSuccess = false;
					failSE.Play();

					iTween.MoveTo(hitObj, iTween.Hash("position",hitOriginPos,
					                                  "time",0.1f,"easeType",iTween.EaseType.linear,
					                                  "oncomplete","DeactiveObj",
					                                  "oncompletetarget",gameObject));
				}

				// Turns off the sound object that was turned on at press, using the same name
				// lookup.
				if(hitObj.name == "trumpet_01")
				{
					allInstrumentSE[0].SetActive(false);
				}
				
				else if(hitObj.name == "207_flute")
				{
					allInstrumentSE[1].SetActive(false);
				}
				
				else if(hitObj.name == "snare_guitar")
				{
					allInstrumentSE[2].SetActive(false);
				}
				
				else if(hitObj.name == "grand_piano_body")
				{
					allInstrumentSE[3].SetActive(false);
				}
				
				bSuccess = false;
				bDragState = false;
				// Input stays off after every drop. The failure paths turn it back on through
				// DeactiveObj once the 0.1 s return tween ends, and the success path leaves it
				// off.
				bStart = false;
			}
		}
		
		if(hitObj != null)
		{
			DragMove();
		}
	}
	
	private void DragMove()
	{
		if(bDragState)
		{
			Vector3 cameraPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			curPos = cam.ScreenToWorldPoint(cameraPos) + targetOffset;

			// Each frame this moves the object 0.1 along z from the freshly computed pointer
			// position, so the offset does not accumulate.
			curPos.z -= 0.1f;

			hitObj.transform.position = curPos;
		}
	}



	private void ReStart()
	{
		bclick = true;
		bStart = true;
		bTime = true;
	}
	
	private void OnTriggerEnter()
	{
		bSuccess = true;
		scaleSE.Play();
		
		iTween.ScaleTo(touchMgr.cardObj[touchMgr.hitNum],
		               iTween.Hash("scale",touchMgr.hitOriginScale * scaleSize,
		            "time",0.1f,"easeType",iTween.EaseType.linear));
	}
	
	private void OnTriggerExit()
	{
		bSuccess = false;
		scaleSE.Stop();
		
		iTween.ScaleTo(touchMgr.cardObj[touchMgr.hitNum],
		               iTween.Hash("scale",touchMgr.hitOriginScale,
		            "time",0.1f,"easeType",iTween.EaseType.linear));
	}



	/// <summary>
	/// The object is not hidden here: it stays at its original position and can be picked again.
	/// </summary>
	private void DeactiveObj()
	{
		ReStart();
		bSuccess = false;
	}


	/// <summary>
	/// This coroutine is started by name through StartCoroutine, so renaming it breaks that call.
	/// </summary>
	private IEnumerator SuccessAction()
	{
		iTween.ScaleTo(touchMgr.cardObj[touchMgr.hitNum],
		               iTween.Hash("scale",touchMgr.hitOriginScale,
		            "time",0.1f,"easeType",iTween.EaseType.linear));
		
		hitObj.SetActive(false);
		quizObj[hitNum].SetActive(false);              
		ClickDisable();
		
		UIAction.SetActive(true);
		// The card is indexed by touchMgr.hitNum, while instrument and quizObj use this class's
		// hitNum, so each array must line up with its own selection.
		touchMgr.cardObj[touchMgr.hitNum].transform.eulerAngles = rotateAngle.transform.eulerAngles;
		cardAction[touchMgr.hitNum].SetActive(true);
		character[touchMgr.hitNum].SetActive(true);
		
		// Parenting the instrument to the card makes it follow the card's move to centerPos and
		// the card's rotation.
		instrument[hitNum].transform.parent = touchMgr.cardObj[touchMgr.hitNum].transform;
		instrument[hitNum].SetActive(true);

		yield return new WaitForSeconds(0.5f);

		// Because oncomplete names LoopRotation, the spin sequence starts only after the card
		// reaches centerPos, moveTime seconds later.
		iTween.MoveTo(touchMgr.cardObj[touchMgr.hitNum], iTween.Hash("position",centerPos.transform.position,
		                                                             "time",moveTime,"easeType",iTween.EaseType.easeOutQuad,
		                                                             "oncomplete","LoopRotation",
		                                                             "oncompletetarget",gameObject));
	}

	private IEnumerator LoopRotation()
	{
		successSE.SetActive(true);

		yield return new WaitForSeconds(0.2f);

		successDialog[Random.Range(0,successDialog.Length)].SetActive(true);       
		


		yield return new WaitForSeconds(delayTime);

		bgmSE.Stop();
		
		// The instrument turns by -rotbyY over loopTime/2 while the card turns by rotbyY over
		// loopTime, and both ping-pong without end. With the defaults, the instrument takes 5 s
		// per leg and the card 10 s, with amounts of opposite sign.
		iTween.RotateBy(instrument[hitNum],
		                iTween.Hash("y",-rotbyY,
		            "time",loopTime/2,"easeType",iTween.EaseType.linear,
		            "looptype",iTween.LoopType.pingPong));
		
		iTween.RotateBy(touchMgr.cardObj[touchMgr.hitNum].transform.gameObject, 
		                iTween.Hash("y",rotbyY,"time",loopTime,
		            "easeType",iTween.EaseType.linear,
		            "looptype",iTween.LoopType.pingPong));
		
		instrumentSE[hitNum].SetActive(true);

		// The instrument's sound plays for instrumentTime (4 s by default) before completeDialog
		// appears; the rotations keep looping.
		yield return new WaitForSeconds(instrumentTime);

		instrumentSE[hitNum].SetActive(false);

		completeDialog.SetActive(true);
	}



	/// <summary>
	/// Returns the card to its slot in cardPos. Then, through oncomplete, NextTurn restarts the
	/// background music stopped in LoopRotation and shows nextScene.
	/// </summary>
	private void MoveToOrigin()
	{
		iTween.MoveTo(touchMgr.cardObj[touchMgr.hitNum], 
		          iTween.Hash("position",cardPos[touchMgr.hitNum].transform.position,
		                      "time",moveTime,"easeType",iTween.EaseType.easeOutQuad,
		                      "oncomplete","NextTurn",
		                      "oncompletetarget",gameObject));
	}

	private void NextTurn()
	{
		bgmSE.Play();
		nextScene.SetActive(true);
	}

	
	private void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		
		// The hand effect appears on every timeout. The dialog is held back while speechChar's
		// AudioSource is playing, so the two don't overlap.
		if(bTime && limitTime < 0f)
		{
			limitTime = waitTime;

			waitHandEff.SetActive(true);

			if(!speechChar.audio.isPlaying)
			{
				waitDialog.SetActive(true);
			}
		}
	}
	
	private void ClickEnable()
	{
		bStart = true;
		bclick = true;
		bTime = true;
	}
	
	private void ClickDisable()
	{
		bStart = false;
		// This also clears bclick, so ClickEnable or ReStart must run before a press registers
		// again.
		bclick = false;
		bTime = false;
	}
}
