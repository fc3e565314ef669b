/*
 * Runs a drag round in which copies of the objects in gameObj are dropped onto a target, filling
 * one slot per success. A press clones the hit object under parentObj and drags the clone
 * (saveObj), while hitObj keeps the scene original. On release, bSuccess (set by ScaleToBig,
 * cleared by ScaleToSmall) decides between two paths. Either SuccessAction reveals the matching
 * successObj entry, or the clone slides back and is hidden. Both paths re-enable clicks through
 * iTween oncomplete callbacks, and once successCnt reaches successNum the next nextScene entry is
 * shown and this object disables itself.
 */
using UnityEngine;

public class dragManager_131C2 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	private bool bDragState;
	private bool bSuccess;
	private float limitTime;
	private int successCnt;
	private int hitNum;
	private int turnCnt;

	private Vector3 curPos;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitOriginPos;
	private Vector3 nestScale;

	private Vector3 hitOriginScale;
	
	private GameObject hitObj;
	private GameObject saveObj;
	private GameObject clone;

	public touchManager_131C2 gameMgr;
	public Camera cam;
	public bool bStart;

	private bool bclick = true;
	public float waitTime = 5f;
	public float scaleSize = 1.05f;
	public int successNum = 1;
	public bool bTime;


	public GameObject speechChar;
	public GameObject parentObj;
	
	public GameObject[] gameObj;
	public GameObject[] successObj1;
	public GameObject[] successObj2;
	public GameObject[] successObj3;
	public GameObject successPos;

	public GameObject[] successDialog;
	public GameObject waitDialog;
	public GameObject[] nextScene;
	public GameObject waitHandEff;

	public AudioSource clickSE;
	public AudioSource failSE;
	public AudioSource scaleSE;
	

	void OnEnable()
	{
		limitTime = waitTime;
		// successCnt restarts each time the object is enabled but turnCnt does not, so each
		// enabling continues with the next nextScene entry.
		successCnt = 0;
	}


	void Update()
	{
		if(bStart)
		{
			ClickCheck();
		}
		
		if(bTime)
		{
			TimeCheck();
		}
	}
	
	void ClickCheck()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				for(int i=0 ; i < gameObj.Length ; i++)
				{
					if(hit.transform.gameObject == gameObj[i] && !bDragState && bclick)
					{
						clickSE.Play();
						limitTime = waitTime;

						bclick = false;
						bTime = false;
						bDragState = true;
						
						waitHandEff.SetActive(false);
												
						hitObj = hit.transform.gameObject;

						saveObj = hitObj;
						// hitNum records which gameObj entry was grabbed; it later picks the
						// successObj slot to reveal.
						hitNum = i;

						clone = Instantiate(saveObj, saveObj.transform.position, Quaternion.Euler(270,0,0)) as GameObject;

						if(clone != null)
						{
							clone.transform.parent = parentObj.transform;
							clone.transform.rotation = saveObj.transform.rotation;
							clone.SetActive(true);


							saveObj = clone.transform.gameObject;
						}

						nestScale = successPos.transform.localScale;
												
						hitOriginScale = hitObj.transform.localScale;
						hitOriginPos = hitObj.transform.position;
						targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
						targetOffset = hitOriginPos - cam.ScreenToWorldPoint(
							new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
						// The clone is enlarged by scaleSize, using the original's scale as the
						// base that the release restores.
						saveObj.transform.localScale = hitOriginScale * scaleSize;
					}
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) && bDragState)
		{
			saveObj.transform.localScale = hitOriginScale;
			
			if(bSuccess)
			{
				SuccessAction();
			}
			
			else
			{
				// Clicks are re-enabled before the 0.1 s return tween ends. DeactiveObj then also
				// restores bStart and bTime through ClickEnable.
				bclick = true;
				failSE.Play();

				iTween.MoveTo(saveObj, iTween.Hash("position",hitOriginPos,
				                                   "time",0.1f,"easeType",iTween.EaseType.linear,
				                                   "oncomplete","DeactiveObj",
				                                   "oncompletetarget",gameObject));
			}
			
			bDragState = false;
		}
		
		if(hitObj != null)
		{
			DragMove();
		}
	}

	void DragMove()
	{
		if(bDragState)
		{
			Vector3 cameraPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			curPos = cam.ScreenToWorldPoint(cameraPos) + targetOffset;
			
			curPos.z -= 0.01f;
			
			// Only the clone moves. In this class, hitObj only gates the DragMove call in
			// ClickCheck.
			saveObj.transform.position = curPos;
		}
	}



	void ScaleToBig()
	{
		bSuccess = true;
		scaleSE.Play();
		
		iTween.ScaleTo(gameMgr.cardObj[gameMgr.hitNum],
		               iTween.Hash("scale",gameMgr.hitOriginScale * scaleSize,
		            "time",0.1f,"easeType",iTween.EaseType.linear));
	}
	
	void ScaleToSmall()
	{
		bSuccess = false;
		scaleSE.Stop();
		
		iTween.ScaleTo(gameMgr.cardObj[gameMgr.hitNum],
		               iTween.Hash("scale",gameMgr.hitOriginScale,
		            "time",0.1f,"easeType",iTween.EaseType.linear));
	}
	
	void DeactiveObj()
	{
		ClickEnable();
		
		bSuccess = false;
		saveObj.SetActive(false);
	}

	void SuccessAction()
	{
		bSuccess = false;
		// With its collider off, the clone can no longer be hit by the raycast or touch the
		// trigger. It stays where it was dropped until DisableObj hides it.
		saveObj.collider.enabled = false;
		
		iTween.ScaleTo(gameMgr.cardObj[gameMgr.hitNum],
		               iTween.Hash("scale",gameMgr.hitOriginScale,
		            "time",0.1f,"easeType",iTween.EaseType.linear,
		            "oncomplete","DisableObj",
		            "oncompletetarget",gameObject));

		// The tapped card's index from gameMgr (0, 1 or 2) chooses the array, and hitNum chooses
		// the slot. For example, card 1 with gameObj[2] reveals successObj2[2]; any other card
		// index reveals nothing.
		if(gameMgr.hitNum == 0) successObj1[hitNum].SetActive(true);
		if(gameMgr.hitNum == 1) successObj2[hitNum].SetActive(true);
		if(gameMgr.hitNum == 2) successObj3[hitNum].SetActive(true);

		// successDialog is indexed by successCnt before the increment, so it needs at least
		// successNum entries.
		successDialog[successCnt].SetActive(true);

		successCnt++;
	}

	void DisableObj()
	{
		saveObj.SetActive(false);

		bclick = true;

		// With successNum 1, the first completed drop ends the round: nextScene[turnCnt] is shown,
		// turnCnt advances, and the object disables itself, which halts Update.
		if(successCnt == successNum)
		{
			bStart = false;

			nextScene[turnCnt].SetActive(true);

			turnCnt++; 
			
			gameObject.SetActive(false);
		}
	}

	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		
		if(bTime && limitTime < 0f)
		{
			limitTime = waitTime;

			waitHandEff.SetActive(true);

			// waitHandEff appears on each timeout, but the dialog waits until speechChar's
			// AudioSource is silent.
			if(!speechChar.audio.isPlaying)
			{
				waitDialog.SetActive(true);
			}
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
