/*
 * Runs a rain-watering round. The player drags `cloud` across a horizontal plane. While it
 * overlaps a vegetable, reported through EnterTrigger/ExitTrigger messages that carry the touched
 * object, a per-vegetable timer grows that vegetable in two stages. Grabbing shows rainArea and
 * the fields and makes the vegetables twinkle; releasing hides them and restarts the idle hint
 * timer. The first stage swaps vegetable[i] for vegetable2[i]; the second enlarges vegetable2[i],
 * shows its effect and locks that index. When every index has passed both stages, input stops and
 * the complete dialog appears.
 */
using UnityEngine;

public class DragRainManager_136C2: MonoBehaviour
{
	public Camera cam;
	
	public bool bStart = false;
	public bool bTime = false;
	
	public float waitTime = 5f;
	public float successTime = 2f;
	public float dialogTime = 7f;
	public float speed = 10f;
	public float objSize = 1.7f;


	public GameObject speechChar;
	public GameObject cloud;
	public GameObject rainArea;
	public GameObject[] vegetable;
	public GameObject[] vegetable2;
	public GameObject[] field;
	public GameObject[] playingDialog;
	public GameObject[] successDialog;
	public GameObject[] waitDialog;
	public GameObject completeDialog;
	public GameObject[] vegetableEff;
	public GameObject waitHandEff;
	
	public AudioSource clickSE;
	public AudioSource biggerSE;
	
	Plane objPlane;
	float distance;

	Ray ray;

	RaycastHit hit;
	
	float limitTime;
	float limitTime_d;
	
	/// <summary>
	/// Per-vegetable contact countdowns, indexed like vegetable, vegetable2, vegetableEff and the
	/// two arrays below.
	/// </summary>
	float[] limitTimes;
	
	/// <summary>
	/// Index of the vegetable most recently entered by the rain area; growth and exit handling act
	/// on this slot.
	/// </summary>
	int colNum;
	int successCnt;
	/// <summary>
	/// Growth stage per vegetable: 0 means unchanged, 1 means swapped to vegetable2, and 10 means
	/// finished.
	/// </summary>
	int[] cnt;
	
	bool bDragState = false;
	bool[] bChecks;
	bool bSuccess;
	
	Vector3 curPos;
	Vector3 targetScreenPos;
	Vector3 targetOffset;
	
	Vector3 hitOriginPos;
	Vector3[] objOriginScale;

	GameObject hitObj;


	void OnEnable()
	{
		// All per-vegetable arrays are sized from vegetable.Length, so vegetable2, vegetableEff
		// and the entered objects must use the same indices.
		limitTimes = new float[vegetable.Length];
		cnt = new int[vegetable.Length];
		bChecks = new bool[vegetable.Length];
		objOriginScale = new Vector3[vegetable.Length];

		limitTime = waitTime;
		
		for(int i=0;i<limitTimes.Length;i++)
		{
			limitTimes[i] = successTime;
			bChecks[i] = true;
		}

		limitTime_d = dialogTime;

		for(int i=0;i<objOriginScale.Length;i++)
		{
			// Original scales are captured on each enable and used as the base for both growth
			// stages.
			objOriginScale[i] = vegetable[i].transform.localScale;
		}
	}
	
	void Update ()
	{
		if(bStart)
		{
			ClickCheck ();
		}
		
		if(bTime)
		{
			TimeCheck ();
		}

		if(bDragState)
		{
			TimeCheck_dialog ();
		}
		
		if(bSuccess)
		{
			TimeCheck_gameObj ();
		}
	}
	
	void ClickCheck()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				// The !bDragState check ignores a second press on the cloud while it is already
				// being dragged.
				if(hit.transform.gameObject == cloud && !bDragState)
				{
					clickSE.Play ();

					limitTime = waitTime;

					bTime = false;
					bDragState = true;

					waitHandEff.SetActive (false);

					rainArea.SetActive (true);
					
					for(int i=0;i<field.Length;i++)
					{
						field[i].SetActive (true);
					}

					hitObj = hit.transform.gameObject;

					hitObj.SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

					for(int i=0;i<vegetable.Length;i++)
					{
						vegetable[i].SendMessage ("TwinkleStart", SendMessageOptions.DontRequireReceiver);
					}

					for(int i=0;i<vegetable2.Length;i++)
					{
						vegetable2[i].SendMessage ("TwinkleStart", SendMessageOptions.DontRequireReceiver);
					}

					hitOriginPos = hitObj.transform.position;
					targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
					targetOffset = hitOriginPos - cam.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) && bDragState)
		{
			bDragState = false;
			// Clearing bSuccess pauses growth. limitTimes are not reset here, so the remaining
			// contact time carries over to the next overlap.
			bSuccess = false;

			bTime = true;
			
			rainArea.SetActive (false);

			for(int i=0;i<field.Length;i++)
			{
				field[i].SetActive (false);
			}
			
			for(int i=0;i<vegetable.Length;i++)
			{
				vegetable[i].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
			}

			for(int i=0;i<vegetable2.Length;i++)
			{
				vegetable2[i].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		if(hitObj != null)
		{
			DragMove ();
		}
	}

	void DragMove ()
	{
		if(bDragState)
		{
			// The plane passes through the cloud's current position with an upward normal, so the
			// cloud stays at its height and follows the cursor's point on that plane.
			objPlane = new Plane(Vector3.up, hit.transform.position);
			ray = cam.ScreenPointToRay(Input.mousePosition);
			objPlane.Raycast (ray, out distance);
			Vector3 worldPos = ray.GetPoint (distance);
			// Lerp eases toward the cursor. At 60 fps with speed 10, the factor is about 0.17, so
			// the cloud covers about a sixth of the remaining gap each frame.
			hit.transform.position = Vector3.Lerp(hit.transform.position, new Vector3(worldPos.x, worldPos.y, worldPos.z), speed * Time.deltaTime);
		}
	}

	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		
		if(bTime && limitTime < 0)
		{
			limitTime = waitTime;

			waitHandEff.SetActive (true);

			// The wait dialog is skipped while speechChar's AudioSource is playing, but the hint
			// hand and cloud twinkle still show.
			if(!speechChar.audio.isPlaying)
			{
				waitDialog[Random.Range (0, waitDialog.Length)].SetActive (true);
			}

			cloud.SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	void TimeCheck_dialog()
	{
		// Runs only while dragging. The countdown is not reset on release, so it continues from
		// where it stopped on the next drag.
		limitTime_d -= Time.deltaTime;

		if(bStart && limitTime_d < 0)
		{
			limitTime_d = dialogTime;

			if(!speechChar.audio.isPlaying && bDragState)
			{
				playingDialog[Random.Range (0, playingDialog.Length)].SetActive (true);
			}
		}
	}

	void TimeCheck_gameObj()
	{
		// Only the slot in contact counts down. With successTime 2, the first stage fires after
		// two seconds of contact and the second after two more.
		limitTimes[colNum] -= Time.deltaTime;

		// bChecks becomes false after the second stage, so a finished vegetable never fires again.
		if(limitTimes[colNum] < 0 && bChecks[colNum])
		{
			limitTimes[colNum] = successTime;

			if(cnt[colNum] < 2)
			{
				if(cnt[colNum] == 0)
				{
					if(bSuccess)
					{
						SuccessAction1 ();
					}
				}
				else if(cnt[colNum] == 1)
				{
					if(bSuccess)
					{
						SuccessAction2 ();
					}
				}
			}
		}

		// Checked every frame while bSuccess holds. This is why ExitTrigger keeps bSuccess true
		// over finished vegetables.
		if(successCnt == vegetable.Length)
		{
			rainArea.SetActive (false);

			bSuccess = false;

			ClickDisable ();

			completeDialog.SetActive (true);
		}
	}

	void SuccessAction1()
	{
		biggerSE.Play ();

		successDialog[Random.Range (0, successDialog.Length)].SetActive (true);

		vegetable[colNum].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

		// Grows to objSize times the original scale in 0.1 seconds, then DisableVegetable swaps in
		// vegetable2 at the colNum current when the tween ends.
		iTween.ScaleTo(vegetable[colNum], iTween.Hash("scale", new Vector3(objOriginScale[colNum].x * objSize, objOriginScale[colNum].y * objSize, objOriginScale[colNum].z * objSize) , "time", 0.1f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "DisableVegetable", "oncompletetarget", gameObject));

		cnt[colNum] ++;
	}

	void DisableVegetable()
	{
		vegetable[colNum].SetActive (false);
		
		vegetable2[colNum].SetActive (true);
	}

	void SuccessAction2()
	{
		vegetableEff[colNum].SetActive (true);
		
		successDialog[Random.Range (0, successDialog.Length)].SetActive (true);

		// Doubles the stage-one factor relative to the original vegetable scale; with objSize 1.7,
		// each axis reaches 3.4 times.
		iTween.ScaleTo(vegetable2[colNum], iTween.Hash("scale", new Vector3(objOriginScale[colNum].x * objSize * 2, objOriginScale[colNum].y * objSize * 2, objOriginScale[colNum].z * objSize * 2) , "time", 0.1f, "easetype", iTween.EaseType.easeInOutQuad));

		cnt[colNum] ++;
		// A value of 10 matches neither 0 nor 1, so the stage checks skip this slot from now on.
		cnt[colNum] = 10;

		bChecks[colNum] = false;

		// Turning off the collider stops further triggers from this finished vegetable.
		vegetable2[colNum].collider.enabled = false;

		for(int i=0;i<field.Length;i++)
		{
			field[i].SetActive (false);
		}

		vegetable2[colNum].SendMessage("PlayDisable", SendMessageOptions.DontRequireReceiver);
		
		successCnt ++;
	}
	
	/// <summary>
	/// Either array's match sets colNum. Because vegetable[i] and vegetable2[i] share index i, both
	/// stages of one plant map to the same slot.
	/// </summary>
	void EnterTrigger(GameObject obj)
	{
		bSuccess = true;

		for(int i=0;i<vegetable.Length;i++)
		{
			vegetable[i].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

			if(obj == vegetable[i])
			{
				colNum = i;
			}
		}

		for(int i=0;i<vegetable2.Length;i++)
		{
			vegetable2[i].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
			
			if(obj == vegetable2[i])
			{
				colNum = i;
			}
		}
	}

	void ExitTrigger(GameObject obj)
	{
		// Acts on the last entered slot, not on obj. Over a finished slot bSuccess stays true, so
		// the completion check in TimeCheck_gameObj keeps running.
		if(bChecks[colNum])
		{
			bSuccess = false;
		}
		else
		{
			bSuccess = true;
		}
		
		for(int i=0;i<vegetable.Length;i++)
		{
			vegetable[i].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		}

		for(int i=0;i<vegetable2.Length;i++)
		{
			vegetable2[i].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void ClickEnable()
	{
		bStart = true;
		
		bTime = true;
	}
	
	void ClickDisable()
	{
		bStart = false;

		bTime = false;
	}
}
