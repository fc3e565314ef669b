/*
 * Runs a three-turn drag game. Start draws a random order of the three targets into randomStarNum
 * and shows the first turn's startScene. Pressing on an object tagged Player starts a drag that
 * keeps it under the cursor. Releasing over the turn's target (tagged GameController) plays the
 * success sequence, while any other GameController target or the object named Plane sends the
 * dragged object back to startPos. Success advances gameTurn and shows the next scene or, after
 * three turns, completeDialog; bStart gates input and bTime an idle timer that repeats a hint.
 */
using UnityEngine;
using System.Collections;

public class dragGameController_119C1_2 : MonoBehaviour {

	public bool bStart;
	public bool bTime;
	public float waitTime;
	public Transform startPos;
	public GameObject[] successPos;
	public Camera cam;
	public GameObject star;
	public GameObject[] startScene;
	public GameObject circleEff;
	public GameObject[] touchEff;
	public GameObject waitHandEff;
	public GameObject[] constellationEff;
	public GameObject[] successDialog;
	public GameObject completeDialog;
	public GameObject[] waitAction;
	public AudioSource clickSE;
	public AudioSource failSE;
	public GameObject dragSE;

	private Ray ray;
	private RaycastHit hit;
	private RaycastHit hit2;
	private bool[] bSuccess = new bool[3];
	private bool bTurn = true;
	private bool bDragState;
	private bool bClickCheck;
	private bool bSuccessCol;
	private bool bClick;
	private float limitTime;
	private int[] randomStarNum = new int[3];
	private int gameTurn;
	private int collisionNum;
	private Vector3 curPos;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitOriginPos;
	private Vector3 rocketStarPos;
	private GameObject hitObj;
	private GameObject clickStar;
	private GameObject collider;



	// Use this for initialization
	void Start () {
		limitTime = waitTime;
		SetRandomStep ();
	}
	
	// Update is called once per frame
	void Update () {
		if (bStart)
		{
			ClickCheck ();
		}
		if (bTime)
		{
			TimeCheck();
		}
	}

	/// <summary>
	/// Draws a permutation of 0..2 by redrawing repeats: Random.Range on ints excludes the upper
	/// bound, and a repeat steps i back to draw again. Example: draws 1, 1 (redrawn), 0, 2 give
	/// [1,0,2], so turn 0 shows startScene[1] and expects successPos[1].
	/// </summary>
	void SetRandomStep()
	{
		for(int i=0; i<randomStarNum.Length; i++)
		{
			randomStarNum [i] = Random.Range (0, randomStarNum.Length);
			for(int j=0; j<i; j++)
			{
				if(randomStarNum[i] == randomStarNum[j])
				{
					i-=1;
					break;
				}
			}
		}

		startScene [randomStarNum[gameTurn]].SetActive(true);

	}
	void ClickCheck()
	{						
		if (Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100) && hit.transform.gameObject.tag == "Player" && !bDragState)
			{
				clickSE.Play();
				limitTime = waitTime;
				bTime = false;
				bDragState = true;
				bClick = true;
				waitHandEff.SetActive(false);
				hitObj = hit.transform.gameObject;
				clickStar = hitObj;
				hitOriginPos = hitObj.transform.position;
				targetScreenPos = cam.WorldToScreenPoint (hitOriginPos);
				// Offset between the object and the cursor point at its depth; DragMove adds it
				// back so the grab point stays under the cursor rather than the object jumping to
				// it.
				targetOffset = hitOriginPos - cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x,
				                                                                  Input.mousePosition.y,
				                                                                  targetScreenPos.z));
				for(int i=0 ; i<touchEff.Length ; i++)
				{
					touchEff[i].SetActive(true);
				}
				// The dragged object's collider is off so rays in DragMove and on release pass
				// through it to the targets behind.
				hitObj.collider.enabled = false;
			} 
		}
		if (Input.GetMouseButtonUp(0) && bClick)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast (ray, out hit, 100))
			{
				hitObj = hit.transform.gameObject;
				for(int i=0 ; i<touchEff.Length ; i++)
				{
					touchEff[i].SetActive(false);
				}

				if (hitObj.tag == "GameController" && hitObj != null)
				{
					// A drop counts only on the target drawn for this turn; a wrong target plays
					// the object's ActionStart and sends it back.
					if(hitObj == successPos[randomStarNum[gameTurn]])
					{
						SuccessAction();
					}
					else 
					{
						iTween.MoveTo(clickStar,iTween.Hash("position",startPos.position,"time",.1f,
						                                    "easeType",iTween.EaseType.linear,
						                                    "oncomplete","StarColliderEnable",
						                                    "oncompletetarget",gameObject));
						clickStar.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
						for(int i=0 ; i<successPos.Length ; i++)
						{
							successPos[i].SendMessage ("TwinkleStop", SendMessageOptions.DontRequireReceiver);							
							dragSE.SetActive (false);
						}
					}
				}

				else if (hitObj.name == "Plane" && hitObj != null)
				{
					failSE.Play ();

					iTween.MoveTo(clickStar,iTween.Hash("position",startPos.position,"time",.1f,
					                                    "easeType",iTween.EaseType.linear,
					                                    "oncomplete","StarColliderEnable",
					                                    "oncompletetarget",gameObject));
					for(int i=0 ; i<successPos.Length ; i++)
					{
						
						successPos[i].SendMessage ("TwinkleStop", SendMessageOptions.DontRequireReceiver);
						dragSE.SetActive (false);
					}
				}
				
				// bDragState and bClick clear only when the release ray hit something; ClickEnable
				// runs either way.
				bDragState = false;
				bClick = false;
			}
			ClickEnable ();
		}
		if (hitObj != null)
		{
			DragMove ();
		}
	}

	void DragMove()
	{
		if (bDragState)
		{
			// Uses a fixed depth of 3 in front of the camera, not the depth captured on press.
			Vector3 curScreenPos = new Vector3 (Input.mousePosition.x,Input.mousePosition.y,3f);
			curPos = cam.ScreenToWorldPoint (curScreenPos) + targetOffset;
			hitObj.transform.position = curPos;
			ray = cam.ScreenPointToRay (Input.mousePosition);

			// hitClooseEffect
			if (Physics.Raycast (ray, out hit, 100))
			{
				
				// Hovering a target twinkles that one and stops the others; hovering Plane stops
				// them all and the drag sound.
				if (hit.transform.tag.Equals("GameController"))
				{
					dragSE.SetActive (true);
					for(int i=0 ; i<successPos.Length ; i++)
					{
						if(hit.transform.gameObject != successPos[i])
						{
							successPos[i].SendMessage ("TwinkleStop", SendMessageOptions.DontRequireReceiver);
		
						}
						else
						{
							hit.transform.gameObject.SendMessage ("TwinkleStart", SendMessageOptions.DontRequireReceiver);
						}
					}
				}
				if (hit.transform.name.Equals ("Plane"))
				{
					for(int i=0 ; i<successPos.Length ; i++)
					{
						
						successPos[i].SendMessage ("TwinkleStop", SendMessageOptions.DontRequireReceiver);
						dragSE.SetActive (false);
					}
				}
			}
			
			// star sits 1.6 units left of the dragged object and is parented to it, with circleEff
			// parented to star, so both follow the drag.
			rocketStarPos = hitObj.transform.position;
			rocketStarPos.x -= 1.6f;
			star.gameObject.transform.position = rocketStarPos;
			circleEff.transform.position = hitObj.transform.position;
			circleEff.SetActive(true);
			circleEff.transform.parent = star.transform;
			star.transform.parent = hitObj.transform;
		}
	}

	void StarColliderEnable()
	{
		clickStar.collider.enabled = true;

	}

	/// <summary>
	/// Freezes input and picks the target index from the collider's name; an unmatched name keeps
	/// the last collisionNum. It then grows clickStar to scale 6.6 and moves it onto the target
	/// over 1 s, after which iTween calls SuccessEffOn.
	/// </summary>
	void SuccessAction()
	{
		bStart = false;
		bTime = false;

		if(hitObj.name == "purpleCollider")
		{
			collisionNum = 0;
		}
		else if(hitObj.name == "redCollider")
		{
			collisionNum = 1;
		}
		else if(hitObj.name == "orangeCollider")
		{
			collisionNum = 2;
		}

		star.transform.parent = startPos.transform;
		dragSE.SetActive (false);
		successPos[collisionNum].SendMessage ("TwinkleStop", SendMessageOptions.DontRequireReceiver);
		successPos[collisionNum].SendMessage ("PlayDisable", SendMessageOptions.DontRequireReceiver);
		circleEff.SetActive(false);
		successDialog [collisionNum].SetActive (true);
		iTween.ScaleTo (clickStar, iTween.Hash ("scale", new Vector3 (6.6f, 6.6f, 6.6f),
		                                        "time", 1f,
		                                        "easeType", iTween.EaseType.easeInSine));
		iTween.MoveTo (clickStar, iTween.Hash ("position", successPos[collisionNum].transform.position,
		                                       "time", 1f,
		                                       "easeType", iTween.EaseType.easeInSine,
		                                       "oncomplete", "SuccessEffOn",
		                                       "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Hides the success dialog for each index flagged in bSuccess.
	/// </summary>
	void SetOffBool()
	{
		for(int i=0; i<bSuccess.Length; i++)
		{
			if(bSuccess[i])
			{
				successDialog[i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Called as the tween's oncomplete; ClickDisable at both ends keeps input off through the
	/// waits. After the increment, gameTurn values 1 and 2 show the next drawn scene and 3 shows
	/// completeDialog.
	/// </summary>
	IEnumerator SuccessEffOn ()
	{
		ClickDisable ();
		hitObj = null;
		clickStar = null;
		gameTurn++;		
		constellationEff[collisionNum].SetActive(true);
		successPos[collisionNum].collider.enabled = false;
		yield return new WaitForSeconds(1.5f);
		constellationEff[collisionNum].SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(1f);

		if(gameTurn < randomStarNum.Length)
		{
			startScene [randomStarNum [gameTurn]].SetActive (true);
		}
		else if(gameTurn == randomStarNum.Length)
		{
			completeDialog.SetActive (true);
		}
		ClickDisable ();
	}

	/// <summary>
	/// limitTime is refilled on each press and after each hint, so the hand hint and the current
	/// turn's waitAction repeat every waitTime seconds of idling.
	/// </summary>
	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		if (bTime && limitTime < 0f)
		{
			limitTime = waitTime;
			waitHandEff.SetActive(true);
			waitAction[randomStarNum [gameTurn]].SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	void ClickEnable ()
	{
		bStart = true;
		bTime = true;
	}
	void ClickDisable ()
	{
		bStart = false;
		bTime = false;
	}
}
