/*
 * Drives the camera-style photo interface of one scene. It slides and zooms a camera object with
 * iTween, and plays a scripted hint that moves the camera to one focus rectangle. It also toggles
 * the guide hand, the touch hand and the focus frame. Photos are picked from three arrays, sized
 * against the orthographic UI camera and placed at the shutter; HidePoto then shrinks each one
 * toward the top-left corner. Awake must run before the other calls, because it records the
 * default camera position, the lens child's scale and the photo base scale that later zooms and
 * resizes return to.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EP225_C1_UIManager : MonoBehaviour
{
	public GameObject CameraObj;
	Vector3 Camera_DefaultPosition;
	public Transform Camera_CenterPosition;
	Vector3 Camera_LastPosition;
	Vector3 Camera_DefaultScale;

	public GameObject ShutterObj;
	public Camera UICam;
	int nPotoCount;
	GameObject CurrentPotoObj;
	Vector3 CurrentPotoObj_DefaultScale;
	public EP225_C1_SEManager SEManager;	

	public GameObject GuideHand;
	public GameObject TouchHand;
	public GameObject FocusRect;
	public GameObject[] FocusRect_Array;
	public GameObject[] BeforePoto_Array;
	public GameObject[] AfterPoto_Array;
	public GameObject[] SwiperBeforePoto_Array;
	
	void Awake()
	{
		Camera_DefaultPosition = CameraObj.transform.position;
		Camera_LastPosition = CameraObj.transform.position;
		Camera_DefaultScale = CameraObj.transform.GetChild(0).localScale;
		// Every photo shares the first before-photo's scale as its base, so BeforePoto_Array needs
		// at least one entry and the three arrays are expected to hold objects built at the same
		// size.
		CurrentPotoObj_DefaultScale = BeforePoto_Array[0].transform.localScale;
	}

	public void RunGuideAction()
	{
		StartCoroutine("GuideActionCoroutine");
	}

	/// <summary>
	/// Timeline from the start: the camera rises from 3 units below over 1 s. At 0.7 s the hand
	/// shows its pressed pose, and at 1.4 s the camera glides to the fourth focus rectangle. The
	/// hand releases at 2.4 s and hides at 2.9 s. The touch hand appears at 3.4 s, and at 5.4 s it
	/// hides while the camera returns to its default position.
	/// </summary>
	IEnumerator GuideActionCoroutine()
	{
		CameraObj.SetActive(true);
		iTween.MoveFrom(CameraObj, CameraObj.transform.position-new Vector3(0f, 3f, 0f), 1f);

		GameObject hand = Instantiate(GuideHand.transform.FindChild("UI_Hand").gameObject) as GameObject;
		hand.transform.position = new Vector3(CameraObj.transform.position.x, CameraObj.transform.position.y, CameraObj.transform.position.z-0.1f);
		hand.transform.localScale = new Vector3(3f, 3f, 3f);
		hand.transform.parent = CameraObj.transform;
		hand.SetActive(true);

		yield return new WaitForSeconds(0.7f);
		SetGuideActionClick(hand, true);

		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(CameraObj, iTween.Hash("position", new Vector3(FocusRect_Array[3].transform.position.x, FocusRect_Array[3].transform.position.y, CameraObj.transform.position.z-0.1f), "time", 1f, "easetype", iTween.EaseType.easeInOutCubic));

		yield return new WaitForSeconds(1f);
		SetGuideActionClick(hand, false);
		
		yield return new WaitForSeconds(0.5f);
		hand.SetActive(false);

		yield return new WaitForSeconds(0.5f);
		ShowTouchHand();

		yield return new WaitForSeconds(2f);
		HideTouchHand();
		iTween.MoveTo(CameraObj, iTween.Hash("position", Camera_DefaultPosition, "time", 1f, "easetype", iTween.EaseType.easeInOutCubic));
	}

	/// <summary>
	/// Children whose names contain "Up" form the released pose and all other children form the
	/// pressed pose, so one set is visible after each call.
	/// </summary>
	void SetGuideActionClick(GameObject hand, bool isClick)
	{
		for(int i=0; i<hand.transform.childCount; i++)
		{
			GameObject child = hand.transform.GetChild(i).gameObject;
			if(child.name.Contains("Up"))
			{
				child.SetActive(!isClick);
			}
			else
			{
				child.SetActive(isClick);
			}
		}
	}

	public void MoveCamera(Vector3 DestinationPosition)
	{
		// Keeps the camera's current z so only x and y change; a target of (2, 1, 5) with the
		// camera at z -10 becomes (2, 1, -10).
		iTween.MoveTo(CameraObj, new Vector3(DestinationPosition.x, DestinationPosition.y, CameraObj.transform.position.z), 1f);
	}

	public void ZoomInCamera()
	{
		Camera_LastPosition = CameraObj.transform.position;
		// Halving here and doubling in ZoomOutCamera cancel out only if zoom-in and zoom-out calls
		// alternate; two zoom-ins in a row leave the hand at a quarter of its size.
		TouchHand.transform.localScale = TouchHand.transform.localScale/2f;
		StartCoroutine("ZoomInCoroutine");
	}

	IEnumerator ZoomInCoroutine()
	{
		float fZoomInTime = 1f;
		iTween.MoveTo(CameraObj, Camera_CenterPosition.position, fZoomInTime);
		iTween.ScaleTo(CameraObj.transform.GetChild(0).gameObject, Camera_DefaultScale*3, fZoomInTime);
		yield return new WaitForSeconds(fZoomInTime);
	}

	public void ZoomOutCamera()
	{
		TouchHand.transform.localScale = TouchHand.transform.localScale*2f;
		StartCoroutine("ZoomOutCoroutine");
	}

	IEnumerator ZoomOutCoroutine()
	{
		float fZoomOutTime = 1f;
		iTween.MoveTo(CameraObj, Camera_DefaultPosition, fZoomOutTime);
		iTween.ScaleTo(CameraObj.transform.GetChild(0).gameObject, Camera_DefaultScale, fZoomOutTime);
		yield return new WaitForSeconds(fZoomOutTime);
	}

	public void PotoShoot()
	{
		// Turning the shutter off before on makes it activate again even while it is showing, so
		// each shot restarts it.
		if(ShutterObj.activeSelf)
		{
			ShutterObj.SetActive(false);
		}
		ShutterObj.SetActive(true);
	}

	public void ShowGuideHand()
	{
		// The guide hand is not shown while the touch hand is up, and ShowTouchHand hides the
		// guide hand first.
		if(!GuideHand.activeSelf && !TouchHand.activeSelf)
		{
			GuideHand.SetActive(true);
		}
	}

	public void HideGuideHand()
	{
		if(GuideHand.activeSelf)
		{
			GuideHand.SetActive(false);
		}
	}

	public void ShowTouchHand()
	{
		if(!TouchHand.activeSelf)
		{
			HideGuideHand();
			TouchHand.SetActive(true);
			SEManager.PlaySE_TouchEnable();
		}
	}

	public void HideTouchHand()
	{
		if(TouchHand.activeSelf)
		{
			TouchHand.SetActive(false);
		}
	}

	public void ShowFocusRect()
	{
		if(!FocusRect.activeSelf)
		{
			FocusRect.SetActive(true);
		}
	}

	public void HideFocusRect()
	{
		if(FocusRect.activeSelf)
		{
			FocusRect.SetActive(false);
		}
	}

	public void RemoveTouchRect(int nIndex)
	{
		FocusRect_Array[nIndex].SetActive(false);
	}

	void SetPotoSize(GameObject potoObj)
	{
		// Fits the photo to the full view height. With an orthographic size of 5 the view is 10
		// units tall, and a collider 2 units tall gives a factor of 5 on all axes, with x further
		// widened by imageWidth. The factor is relative to the scale set just before, which is why
		// ShowPoto resets to the base scale first.
		float camHeight = 2.0f*UICam.orthographicSize;
		float camWidth = camHeight*UICam.aspect;

		float imageWidth = 1.33333337306976f;

		float multipleSize = camHeight/potoObj.collider.bounds.size.y;

		potoObj.transform.localScale = new Vector3(CurrentPotoObj_DefaultScale.x*imageWidth*multipleSize, 
													CurrentPotoObj_DefaultScale.y*multipleSize, 
														CurrentPotoObj_DefaultScale.z*multipleSize);
	}

	public void ShowPoto(int potoType, int nIndex)
	{
		// potoType 0 selects the swiper before-photos, 1 the before-photos and 2 the after-photos;
		// any other value keeps the previously chosen object.
		switch(potoType)
		{
		case 0:
			CurrentPotoObj = SwiperBeforePoto_Array[nIndex];
			break;
		case 1:
			CurrentPotoObj = BeforePoto_Array[nIndex];
			break;
		case 2:
			CurrentPotoObj = AfterPoto_Array[nIndex];
			break;
		}
		CurrentPotoObj.SetActive(true);
		CurrentPotoObj.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
		CurrentPotoObj.transform.localScale = CurrentPotoObj_DefaultScale;
		SetPotoSize(CurrentPotoObj);
		// x and y come from the shutter and z from the touch hand.
		CurrentPotoObj.transform.position = new Vector3(ShutterObj.transform.position.x, ShutterObj.transform.position.y,
		                                                	TouchHand.transform.position.z);
		nPotoCount ++;
	}

	public void HidePoto()
	{
		StartCoroutine("HidePotoCoroutine");
	}

	IEnumerator HidePotoCoroutine()
	{
		SEManager.PlaySE_Away();
		iTween.ScaleTo(CurrentPotoObj, CurrentPotoObj.transform.localScale*0.1f, 1f);
		// The photo flies to the point 7% of the screen width from the left and 92% of the height
		// from the bottom, with a depth 0.02 lower for each photo shown. The rotation adds 10
		// degrees on odd counts and nothing on even counts, so the third photo gets a depth term
		// of 0.06 and a tilt of +10.
		iTween.MoveTo(CurrentPotoObj, UICam.ScreenToWorldPoint(new Vector3(Screen.width*0.07f, Screen.height*0.92f, CurrentPotoObj.transform.position.z-0.02f*nPotoCount)), 1f);
		iTween.RotateTo(CurrentPotoObj, iTween.Hash("z", (CurrentPotoObj.transform.rotation.eulerAngles.z+10f*(nPotoCount%2)), "time", 1f));
		yield return new WaitForSeconds(1f);
	}
}
