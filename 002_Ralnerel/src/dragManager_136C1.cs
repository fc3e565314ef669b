/*
 * Runs a combination round. The player drags one of allObj onto a target whose trigger is this
 * object. Dropping while in contact sends the item along objEnterPath; otherwise the items tween
 * back. Dropped items are recorded in two slots, hitObjs/bHitCheck, and when slot 0 holds
 * baseObj[i] and slot 1 holds materialObj[i], successAction[i] is shown. Without bCard, the slot
 * is chosen by the item's kind; with bCard, slots fill in drop order and all items are restored
 * after delayTime. bGuide skips pairing and ends the turn after one drop.
 */
using UnityEngine;
using System.Collections;

public class dragManager_136C1 : MonoBehaviour {

	Ray ray;
	RaycastHit hit;

	bool bclick = true;
	bool bDragState  = false;
	bool bSuccess = false;
	bool bTime = false;
	
	/// <summary>
	/// Two slots: index 0 is the base and index 1 is the material in normal mode; in card mode they
	/// are simply the first and second drop.
	/// </summary>
	bool[] bHitCheck = new bool[2];

	float limitTime;
	
	/// <summary>
	/// hitNum is the allObj index of the item being dragged and selects successDialog and the path
	/// start.
	/// </summary>
	int hitNum;
	int n;
	
	int turn = 0;
	/// <summary>
	/// Alternates 0, 1, 0 on each successful drop and picks the card-mode slot.
	/// </summary>
	int cnt = 0;
	
	Vector3 curPos;
	Vector3 targetScreenPos;
	Vector3 targetOffset;
	
	Vector3 hitOriginPos;
	Vector3 hitOriginScale;
	
	Vector3[] allOriginPos;
	Vector3[] allOriginScale;
	
	GameObject hitObj;

	GameObject[] hitObjs = new GameObject[2];
	GameObject clone;

	public Camera cam;

	public bool bStart = false;
	public bool bGuide = false;
	public bool bCard = false;

	public int cardTurn = 3;

	public float waitTime = 5f;
	public float pathTime = 0.5f;
	public float delayTime = 0.2f;
	public float clickScale = 1.05f;
	public float pathScale = 0.5f;
	public float dragZpos = -0.1f;

	public GameObject magicCap;
	public GameObject[] allObj;
	public GameObject[] baseObj;
	public GameObject[] materialObj;
	public GameObject objEnterPath;
	public GameObject[] successAction;
	public GameObject speechChar;
	public GameObject waitHandEff;

	public GameObject[] successEff;
	public GameObject appearEff;

	public GameObject[] successDialog;
	public GameObject waitDialog;

	public GameObject nextScene;
	public GameObject loadScene;

	public AudioSource clickSE;
	public AudioSource successSE;
	public AudioSource getSE;
	public AudioSource failSE;

	// Use this for initialization
	void Start ()
	{
		limitTime = waitTime;

		allOriginPos = new Vector3[allObj.Length];
		allOriginScale = new Vector3[allObj.Length];

		for(int k=0;k<allObj.Length;k++)
		{
			// Start-up positions and scales are kept so that failed drops and card resets can
			// restore them.
			allOriginPos[k] = allObj[k].transform.position;
			allOriginScale[k] = allObj[k].transform.localScale;
		}
	}

	void Update ()
	{
		if(bStart)
		{
			InputListener();
		}
		
		if(bTime)
		{
			TimeCheck ();
		}
	}

	void InputListener()
	{
		if(Input.GetMouseButtonDown(0) && bclick)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit, 100))
			{
				for(int i=0;i<allObj.Length;i++)
				{
					if(hit.transform.gameObject == allObj[i] &&  !bDragState && bclick)
					{
						clickSE.Play ();

						bclick = false;

						bTime = false;

						bDragState = true;

						hitNum = i;

						limitTime = waitTime;
						waitHandEff.SetActive (false);

						if(successDialog.Length != 0)
						{
							// When successDialog is non-empty, it is indexed by hitNum, so it
							// needs an entry for every allObj index.
							successDialog[hitNum].SetActive (true);
						}

						hitObj = hit.transform.gameObject;
						hitOriginPos = hitObj.transform.position;
						targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
						targetOffset = hitOriginPos - cam.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));

						hitOriginScale = hitObj.transform.localScale;

						// The item is enlarged by clickScale while held and restored to
						// hitOriginScale on release.
						hitObj.transform.localScale = hitOriginScale * clickScale;

						if(!bCard)
						{
							hitObj.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}

		if(Input.GetMouseButtonUp(0) && bDragState)
		{
			// Drop handling runs whether or not the release lands on a collider.
			{
				hitObj.transform.localScale = hitOriginScale;

				if(bSuccess)
				{
					// base 오브젝트 , material 오브젝트 판단위해 배열 만듬.
					if(!bGuide)
					{
						// materialObj is read with the same index, so it must have at least as
						// many entries as baseObj.
						for(int i=0;i<baseObj.Length;i++)
						{
							if(hitObj == baseObj[i])
							{
								n = i;
								if(!bCard)
								{
									bHitCheck[0] = true;
									hitObjs[0] = baseObj[i];
								}
								else
								{
									// In card mode the slot comes from cnt, so two bases or two
									// materials can fill both slots, and those never form a pair.
									hitObjs[cnt] = baseObj[i];
								}
							}
							
							if(hitObj == materialObj[i])
							{
								n = i;
								if(!bCard)
								{
									bHitCheck[1] = true;
									hitObjs[1] = materialObj[i];
								}
								else
								{
									hitObjs[cnt] = materialObj[i];
								}
							}
						}
					}

					SuccessAction ();
				}
				else
				{
					bSuccess = false;

					failSE.Play ();

					if(!bCard)
					{
						for(int i=0;i<allObj.Length;i++)
						{
							// In normal mode every item tweens home. The dragged item tweens to
							// its pickup point, and ReStart re-enables input when that finishes.
							iTween.MoveTo(allObj[i], iTween.Hash("position", allOriginPos[ i ], "time", 0.1f, "easeType", iTween.EaseType.easeInOutExpo));
						}
					}
					iTween.MoveTo(hitObj, iTween.Hash("position", hitOriginPos, "time", 0.1f, "easeType", iTween.EaseType.easeInOutExpo, "oncomplete", "ReStart", "oncompletetarget", gameObject));
				}

				bSuccess = false;
				bDragState = false;
			}
		}

		if(hitObj != null)
		{
			DragMove ();
		}
	}
	
	void DragMove()
	{
		if(bDragState)
		{
			Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			curPos = cam.ScreenToWorldPoint (mousePos) + targetOffset;
			// Shifts the held item along world z by dragZpos each frame, on top of the
			// cursor-following position.
			curPos.z += dragZpos;
			hitObj.transform.position = curPos;
		}
	}

	void OnTriggerEnter()
	{
		bSuccess = true;
		
		magicCap.SendMessage ("TwinkleStart", SendMessageOptions.DontRequireReceiver);
	}

	void OnTriggerExit()
	{
		bSuccess = false;
		
		magicCap.SendMessage ("TwinkleStop", SendMessageOptions.DontRequireReceiver);
	}

	void ReStart()
	{
		ClickEnable ();

		bSuccess = false;
	}

	void SuccessAction()
	{
		if(bCard)
		{
			// The slot is marked before cnt advances, so the first drop marks slot 0 and the
			// second marks slot 1.
			bHitCheck[cnt] = true;
		}

		if(cnt < 1)
		{
			cnt ++;
		}
		else
		{
			cnt = 0;
		}

		// Turning off the collider stops the placed item from being grabbed again until a pair
		// succeeds and re-enables all colliders.
		hitObj.collider.enabled = false;

		magicCap.SendMessage ("TwinkleStop", SendMessageOptions.DontRequireReceiver);

		Transform[] path = new Transform[objEnterPath.transform.childCount];

		for(int i=0;i<path.Length;i++)
		{
			path[i] = objEnterPath.transform.GetChild (i);
		}

		// The first waypoint is replaced with the item itself, so the path starts from where it
		// was dropped.
		path[0] = allObj[hitNum].transform;

		hitObj.transform.localScale = Vector3.Scale(hitObj.transform.localScale, new Vector3(pathScale, pathScale, pathScale));

		iTween.MoveTo(hitObj, iTween.Hash("path", path, "time", pathTime, "easeType", iTween.EaseType.easeInOutExpo, "oncomplete", "DisableObj", "oncompletetarget", gameObject));
		
		successSE.Play ();
	}

	IEnumerator DisableObj()
	{
		getSE.Play ();
		
		// Input is re-enabled first; a completed pair then turns it off again through
		// ClickDisable.
		ReStart ();

		hitObj.SetActive (false);

		for(int i=0;i<baseObj.Length;i++)
		{
			if(hitObjs[0] == baseObj[i] && hitObjs[1] == materialObj[i] && bHitCheck[0] && bHitCheck[1])
			{
				successAction[i].SetActive (true);
				ClickDisable();

				if(bCard)
				{
					for(int k=0;k<allObj.Length;k++)
					{
						allObj[k].SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
					}

					// In card mode, all items play ActionStart, and after delayTime they are
					// restored to their start positions, scales and active state, with both slots
					// cleared.
					yield return new WaitForSeconds(delayTime);


					for(int k=0;k<allObj.Length;k++)
					{
						allObj[k].transform.position = allOriginPos[ k ];
						allObj[k].transform.localScale = allOriginScale[ k ];
						allObj[k].SetActive (true);
					}

					for(int k=0;k<bHitCheck.Length;k++)
					{
						bHitCheck[k] = false;
					}
				}

				for(int k=0;k<allObj.Length;k++)
				{
					allObj[k].collider.enabled = true;
				}
			}
		}

		if(bGuide)
		{
			ClickDisable();
			NextTurn ();
		}

		if(!bCard)
		{
			// After a base is placed, every base is hidden so the next pick must be a material.
			// When both slots are set, this branch hides only the bases.
			if(bHitCheck[0])
			{
				for(int j=0;j<baseObj.Length;j++)
				{
					baseObj[j].SetActive (false);
				}
			}
			else if(bHitCheck[1])
			{
				for(int k=0;k<materialObj.Length;k++)
				{
					materialObj[k].SetActive (false);
				}
			}
		}
	}
	
	void NextTurn()
	{
		if(!bCard)
		{
			nextScene.SetActive (true);
		}
		else
		{
			turn++;
			
			// Counts card turns. With cardTurn 3, the third turn activates loadScene and the
			// earlier ones activate nextScene.
			if(turn == cardTurn)
			{
				loadScene.SetActive (true);
			}
			else
			{
				nextScene.SetActive (true);
			}
		}
	}

	void SuccessEffAction()
	{
		// successEff is indexed by turn, so it needs an entry for each turn value in use.
		successEff[turn].SetActive (true);
	}
	
	void AppearEff()
	{
		clone = Instantiate (appearEff, appearEff.transform.position, Quaternion.Euler(0f, 0f, 0f)) as GameObject;
		
		if(clone != null)
		{
			clone.SetActive (true);
		}
	}

	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		
		if(bTime && limitTime < 0)
		{
			limitTime = waitTime;
			
			waitHandEff.SetActive (true);
			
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
	}
	
	void ClickDisable()
	{
		bStart = false;
		bclick = false;

		bTime = false;
	}
}
