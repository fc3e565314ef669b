/*
 * Lets the player drag copies of "UFO"-tagged objects onto a trigger on this component's object,
 * and opens the next scene once successNum of them have landed. A press clones the hit object, and
 * the clone follows the pointer at a fixed screen depth. OnTriggerEnter and OnTriggerExit set or
 * clear bSuccess and pulse the card chosen through touchMgr (its cardObj[hitNum] and
 * hitOriginScale). On release, bSuccess decides whether the clone is pinned under parents[hitNum]
 * or slides back and is hidden. TimeCheck shows a hint after each waitTime without a drag.
 */
using UnityEngine;

public class dragManager2_131C2 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	private bool bTime;
	private float limitTime;
	private int cnt;
	
	private bool bDragState;
	private bool bSuccess;

	private Vector3 curPos;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitOriginPos;
	private Vector3 curScreenPos;

	private Vector3 targetPos;
	private Vector3 hitOriginScale;

	private GameObject hitObj;
	private GameObject cloneEff;
	private GameObject cloneObj;


	public touchManager_131C2 touchMgr;
	public Camera cam;
	public bool bStart;
	public bool bFree;

	private bool bclick = true;
	public float waitTime = 5f;
	public float scaleSize = 1.05f;
	public int successNum = 5;
	public int randomNum;

	public GameObject successEff;
	public GameObject waitHandEff;
	public GameObject waitDialog;

	public GameObject[] parents;
	public GameObject[] successDialog;
	public GameObject[] nextScene;
	public GameObject freeNextScene;


	public AudioSource clickSE;
	public AudioSource failSE;
	public AudioSource scaleSE;




	void OnEnable()
	{
		limitTime = waitTime;
		cnt = 0;
		// Random.Range with int bounds excludes the upper bound, so randomNum is 0 or 1. It picks
		// the nextScene entry here and is compared against in dragManager3_131C2.
		randomNum = Random.Range(0,2);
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
	
	void InputListener()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit) && hit.transform.gameObject.tag == "UFO" 
			   && !bDragState && bclick)
			{
				clickSE.Play();
				limitTime = waitTime;
				bclick = false;
				bTime = false;
				bDragState = true;

				waitHandEff.SetActive(false);
				
				hitObj = hit.transform.gameObject;

				// The clone is what gets dragged, so the original stays in place and can be
				// grabbed again. The 270° rotation given here is replaced by the original's
				// rotation on the next line.
				cloneObj = Instantiate(hitObj, hitObj.transform.position, Quaternion.Euler(270,0,0)) as GameObject;

				if(cloneObj != null)
				{
					cloneObj.transform.rotation = hitObj.transform.rotation;
					cloneObj.SetActive(true);

					hitObj = cloneObj.transform.gameObject;
				}
				
				hitOriginPos = hitObj.transform.position;
				
				targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
				// targetOffset keeps the grab point fixed on the object. If the object is at x = 2
				// and the pointer maps to x = 1.5 at the object's depth, the offset is 0.5, and
				// DragMove then places the object at pointer + 0.5.
				targetOffset = hitOriginPos - cam.ScreenToWorldPoint(
					new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
				
				targetPos.z--;

				hitOriginScale = hitObj.transform.localScale;
				// The clone is enlarged by scaleSize (1.05 by default) while it is held, and
				// restored from hitOriginScale on release.
				hitObj.transform.localScale = hitOriginScale * scaleSize;
			}
		}
		
		if(Input.GetMouseButtonUp(0) && bDragState)
		{
			bDragState = false;

			hitObj.transform.localScale = hitOriginScale;





			if(bSuccess)
			{	
				iTween.ScaleTo(touchMgr.cardObj[touchMgr.hitNum],
				               iTween.Hash("scale",touchMgr.hitOriginScale,"time",0.1f,"easeType",iTween.EaseType.linear));

				successDialog[Random.Range(0,successDialog.Length)].SetActive(true);

				hitObj.transform.parent = parents[touchMgr.hitNum].transform;
				// Only z is changed, to 0.04 less than the card's z, so the dropped clone keeps
				// its drop x and y at a fixed depth against the card.
				hitObj.transform.position = new Vector3(hitObj.transform.position.x,hitObj.transform.position.y,
				                                        touchMgr.cardObj[touchMgr.hitNum].transform.position.z - 0.04f);
				
				cloneEff = Instantiate(successEff,hitObj.transform.position, Quaternion.Euler(270,0,0)) as GameObject;
				if(cloneEff != null) cloneEff.SetActive(true);

				cnt++;
				// cnt is reset in OnEnable, so with successNum 5 the fifth successful drop ends
				// the round. Clicks are re-enabled at once here, while the failure path waits for
				// DeactiveObj.
				if(cnt == successNum)
				{
					SuccessAction();
				}
				bclick = true;
			}
			else
			{
				failSE.Play();

				iTween.MoveTo(hitObj, iTween.Hash(
					"position",hitOriginPos,
					"time",0.1f,
					"easeType",iTween.EaseType.linear,
					"oncomplete","DeactiveObj",
					"oncompletetarget",gameObject)
				              );
			}
			
			bSuccess = false;
		}
		
		// hitObj stays set after release, so DragMove runs every frame from the first press on. It
		// only moves anything while bDragState is true.
		if(hitObj != null)
		{
			DragMove();
		}
	}
	
	void DragMove()
	{
		if(bDragState)
		{
			limitTime = waitTime;

			Vector3 cameraPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			curPos = cam.ScreenToWorldPoint(cameraPos) + targetOffset;
			
			// The offset is subtracted from a freshly computed position each frame, so it never
			// accumulates.
			curPos.z -= 0.01f;
			
			hitObj.transform.position = curPos;


		}
	}

	void OnTriggerEnter()
	{
		bSuccess = true;
		scaleSE.Play();

		iTween.ScaleTo(touchMgr.cardObj[touchMgr.hitNum],
		               iTween.Hash("scale",touchMgr.hitOriginScale * scaleSize,
		            "time",0.1f,"easeType",iTween.EaseType.linear));
	}

	void OnTriggerExit()
	{
		bSuccess = false;
		scaleSE.Stop();

		iTween.ScaleTo(touchMgr.cardObj[touchMgr.hitNum],
		               iTween.Hash("scale",touchMgr.hitOriginScale,
		            "time",0.1f,"easeType",iTween.EaseType.linear));
	}





	void DeactiveObj()
	{
		bclick = true;
		bSuccess = false;
		hitObj.SetActive(false);
	}


	
	void SuccessAction()
	{
		ClickDisable();

		waitHandEff.SetActive(false);

		if(!bFree)
		{
			nextScene[randomNum].SetActive(true);
		}
		else
		{
			freeNextScene.SetActive(true);
		}

		// Deactivating this object stops Update. When the object is enabled again, OnEnable resets
		// cnt and rerolls randomNum.
		gameObject.SetActive(false);
	}




	
	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		
		// The timer is reset when it fires, so with waitTime 5 the hint reappears every 5 s until
		// a drag starts.
		if(bTime && limitTime < 0f)
		{
			limitTime = waitTime;

			waitHandEff.SetActive(true);
			waitDialog.SetActive(true);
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
