/*
 * Runs a five-turn key game in two tap phases that scenes switch on by message. StartMoveEnable
 * opens the choice phase, where tapping an entry of choiceObjs records choiceNum, disables it and
 * plays its moveScene. StartClickEnable advances turnCnt and opens the click phase, where a tapped
 * CollisionBox is judged against rightObj[choiceNum]. A right pick chains SuccessComeOutKey,
 * SuccessEnterKey and SuccessEff through delays and iTween completion callbacks, places key
 * turnCnt, and after the last turn opens nextScene. TimeCheck shows a wait dialog each time
 * waitTime passes in an open phase.
 */
using UnityEngine;
using System.Collections;

public class touchManager_113C1 : MonoBehaviour
{
	public Camera cam;
	public ActorBase pritevio;
	public bool bChoice = false;
	public bool bStart = false;
	public bool bTime = false;
	public GameObject rotateCam;
	public GameObject[] choiceObjs;
	public GameObject[] moveScene;
	public GameObject[] touchEff;
	public Transform camOriginAngle;
	public Transform[] camAngle;
	
	public Transform[] frontObjPos;
	public Transform[] enterObjPos;
	public GameObject[] rightObj;
	public GameObject[] parentObject;
	public GameObject[] core;
	public GameObject[] getKeys;
	public GameObject camOriginScene;
	public GameObject successAcion;
	public GameObject failAcion;
	public GameObject nextScene;
	public GameObject touchEffs1;
	public GameObject[] touchEffs2;
	public GameObject successEff;
	public GameObject[] failDialog;
	public GameObject[] waitDialog1;
	public GameObject[] waitDialog2;
	private int rand;
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Starts at -1 because StartClickEnable increments it before each click phase, so the first
	/// turn is 0. It stops at 4 and indexes getKeys and the enterPos offset.
	/// </summary>
	private int turnCnt = -1;
	private int choiceNum;
	public float waitTime = 5.0f;
	private float limitTime;
	private GameObject hitObj;
	private GameObject clone;
	private GameObject clone2;
	private Vector3 pos;
	private Vector3 enterPos;
	public float lobHeight = 0.5f;
	public float lobTime = 0.7f;
	public AudioSource clickSE;
	public AudioSource successSE;
	public AudioSource failSE;
	void Start()
	{
		limitTime = waitTime;
	}
	
	void Update()
	{
		if (bChoice)
		{
			MoveToObject();
		}
		
		if (bStart)
		{
			ClickCheck();
		}
		if (bTime)
		{
			TimeCheck();
		}
	}
	
	void MoveToObject()
	{
		// Redrawn every frame of the choice phase, with the maximum exclusive, so TimeCheck shows
		// a random waitDialog1 entry.
		rand = Random.Range(0,waitDialog1.Length);
		if (Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit, 100.0f))
			{
				for (int i = 0; i < choiceObjs.Length; i++)
				{
					if (hit.transform.gameObject == choiceObjs[i])
					{
						clickSE.Play();
						bChoice = false;
						bTime = false;
						limitTime = waitTime;
						choiceNum = i;
						hitObj = hit.transform.gameObject;
						// The chosen object's collider is turned off so it cannot be chosen again.
						hitObj.collider.enabled = false;
						touchEff[i].SetActive(false);
						touchEffs1.SetActive(false);
						moveScene[i].SetActive(true);
					}
				}
			}
		}
	}
	void ClickCheck()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			// Rays reach 100 units, and only objects tagged CollisionBox count.
			if (Physics.Raycast(ray, out hit, 100.0f) && hit.transform.gameObject.tag == "CollisionBox")
			{
				bTime = false;
				bStart = false;
				clickSE.Play();
				hit.transform.gameObject.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				hit.transform.gameObject.collider.enabled = false;
				touchEffs2[choiceNum].SetActive(false);
				if (hit.transform.gameObject == rightObj[choiceNum])
				{
					StartCoroutine("SuccessComeOutKey");
					successAcion.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					failAcion.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
					// Choices 0, 1 and 3 show failDialog[1], choices 2 and 4 show failDialog[0],
					// and only choice 2 plays failSE.
					if(choiceNum==0||choiceNum==1||choiceNum == 3)
					{
						failDialog[1].SetActive(true);
					}
					else if(choiceNum==2||choiceNum==4)
					{
						failDialog[0].SetActive(true);
					}
					if(choiceNum==2)
					{
						failSE.Play();
					}

				}
			}
			
		}
	}
	
	void LookAtObject()
	{
		Vector3 pos = hitObj.transform.position;
		// Setting the target to pritevio's own height keeps the turn horizontal.
		pos.y = pritevio.transform.position.y;
		iTween.LookTo(pritevio.gameObject, pos, 1.0f);
	}
	
	void RotateCamAngle()
	{
		iTween.RotateTo(rotateCam, iTween.Hash("rotation", camAngle[choiceNum],
										   "time", 1.0f,
										   "easeType", iTween.EaseType.linear));
	}
	
	void RotateCamOriginAngle()
	{
		iTween.RotateTo(rotateCam, iTween.Hash("rotation", camOriginAngle,
										   "time", 1.0f,
										   "easeType", iTween.EaseType.linear));
	}
	
	IEnumerator SuccessComeOutKey()
	{
		yield return new WaitForSeconds(1.0f);
		// With the defaults, core rises 0.5 over 0.35 s and falls 0.5 from 0.35 s on, ending at
		// its start height while the parent glides to frontObjPos in 0.7 s. When the move
		// finishes, iTween calls SuccessEnterKey on this object.
		iTween.MoveBy(core[choiceNum], iTween.Hash("y", lobHeight, "time", lobTime/2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(core[choiceNum], iTween.Hash("y", -lobHeight, "time", lobTime/2, 
									  				"delay", lobTime/2,
													"easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(parentObject[choiceNum], iTween.Hash("position", frontObjPos[choiceNum].position,
									   "time", lobTime,
									   "easeType", iTween.EaseType.linear,
									   "oncomplete", "SuccessEnterKey",
									   "oncompletetarget", gameObject));
		
	}
	IEnumerator SuccessEnterKey()
	{
		successSE.Play();
		iTween.RotateBy(parentObject[choiceNum], iTween.Hash("y", 4.0f,
								"time", 2.0f,
								"easeType", iTween.EaseType.linear));
		// Shifted 0.09 along x per turn, so turns 0 to 4 give offsets 0, 0.09, 0.18, 0.27 and
		// 0.36.
		enterPos = new Vector3(enterObjPos[choiceNum].position.x + 0.09f*turnCnt, enterObjPos[choiceNum].position.y,enterObjPos[choiceNum].position.z);
		pos = successEff.transform.position;
		
		// Created at the template's position, then moved to the front position.
		clone = Instantiate(successEff, pos, Quaternion.Euler(270,0,0)) as GameObject;
		clone.transform.position = frontObjPos[choiceNum].transform.position;
		if (clone != null)
			clone.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		iTween.MoveBy(core[choiceNum], iTween.Hash("y", lobHeight, "time", lobTime/2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(core[choiceNum], iTween.Hash("y", -lobHeight, "time", lobTime/2, 
									  				"delay", lobTime/2,
													"easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(parentObject[choiceNum], iTween.Hash("position", enterPos,
									   "time", lobTime,
									   "easeType", iTween.EaseType.linear,
									   "oncomplete", "SuccessEff",
									   "oncompletetarget", gameObject));
		
	}
	
	IEnumerator SuccessEff()
	{
		successSE.Play();
		parentObject[choiceNum].SetActive(false);
		getKeys[turnCnt].SetActive(true);
		clone2 = Instantiate(successEff, pos, Quaternion.Euler(270,0,0)) as GameObject;
		clone2.transform.position = enterPos;
		if (clone2 != null)
			clone2.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		// Turn 4 is the last one, so this manager is hidden and nextScene opens; otherwise
		// camOriginScene starts the next turn.
		if (turnCnt == 4)
		{
			gameObject.SetActive(false);
			nextScene.SetActive(true);
		}
		else
		{
			camOriginScene.SetActive(true);
		}
	}
	
	void TimeCheck()
	{
		// On reaching zero the countdown resets to waitTime, so dialogs repeat every waitTime
		// seconds (5 by default) while bTime stays true. The choice phase is checked first.
		limitTime -= Time.deltaTime;
		if (limitTime < 0 && bTime)
		{
			limitTime = waitTime;
			if (bChoice)
			{
				waitDialog1[rand].SetActive(true);
			}
			else if (bStart)
			{
				waitDialog2[choiceNum].SetActive(true);
			}
		}
	}
	
	void StartMoveEnable()
	{
		bChoice = true;
		bTime = true;
		touchEffs1.SetActive(true);
	}
	
	void StartClickEnable()
	{
		if (turnCnt < 4)
			++turnCnt;
		bStart = true;
		bTime = true;
		touchEffs2[choiceNum].SetActive(true);
	}
	
	void ClickEnable()
	{
		// Unlike StartClickEnable, this leaves turnCnt and the timer untouched.
		bStart = true;
		touchEffs2[choiceNum].SetActive(true);
	}
	
	void TimeEnable()
	{
		limitTime = waitTime;
		bTime = true;
	}
}
