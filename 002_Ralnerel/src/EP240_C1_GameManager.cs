/*
 * Runs a magnet game: the player drags the magnet, and the magnet component reports by message
 * whether it pulled an iron piece or charged a fail object. For a pulled piece, PullObject must
 * run first because it picks the SelectObj and BasketObj that ShowObject, HideObject and
 * HideObjectComplete act on. These fly the piece to the center and then onto its inactive basket
 * slot, and the coroutine counts progress toward the current camera stage. When a stage's count in
 * nClearCondition is met, the camera moves to the next CameraPosition; after the last stage the
 * basket tweens to the center and GameClear plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EP240_C1_GameManager : MonoBehaviour
{
	public GameObject SEManager;
	public GameObject[] IronObjects;
	public GameObject[] BasketObjects;
	public GameObject Basket;
	public GameObject[] FailObjects;

	public GameObject DefaultCam;
	public GameObject[] CameraPosition;
	GameObject SelectObj;
	GameObject BasketObj;
	public GameObject CenterPosition;
	public Transform BasketRotation;
	public GameObject MagnetObj;
	public GameObject MagnetDefaultPosition;
	public GameObject MagnetGuidePosition;
	public GameObject Eff_Basket;
	public GameObject Eff_Success;
	public GameObject SE_InBasket;
	public GameObject SE_TouchMagnet;

	/// <summary>
	/// One flag per FailObjects entry, filled in Start; true once that fail object has been
	/// reported, which switches its later reports to the Fails clip pool.
	/// </summary>
	public List<bool> isHint = new List<bool>();

	/// <summary>
	/// Indexes both nClearCondition and CameraPosition, so nClearCondition needs at least as many
	/// entries as CameraPosition.
	/// </summary>
	int nCameraPosIndex;
	/// <summary>
	/// Pieces stored since the current stage began; reset to 0 when the stage's count is reached.
	/// </summary>
	int nCheckClearCondition;

	public float fMaxScale = 1.2f;
	public float fMinScale = 0.8f;
	public float fShowDelayTime = 0.5f;
	public float fHideDelayTime = 0.5f;

	public float fObjectMoveTime = 0.5f;

	public float fBasketMoveTime = 0.5f;
	public float fBasketScaleRate = 1f;

	public float fGuideMoveTime = 0.5f;

	public string o___________o1 = "------------------------";

	public float fCameraMoveTime = 1f;
	/// <summary>
	/// Example: with {2,2,2,2} and four camera positions, the camera moves after the 2nd, 4th and
	/// 6th stored pieces and the clear sequence starts after the 8th.
	/// </summary>
	public int[] nClearCondition = new int[] {2,2,2,2};

	/// <summary>
	/// While true, the next stored piece that does not finish a stage sends the magnet back to its
	/// default position before touch resumes; the flag is then cleared.
	/// </summary>
	public bool isGuide = true;

	public string o___________o2 = "------------------------";

	//Touch
	public Camera TouchCamera;

	GameObject HitObj = null;
	bool isTouchEnable;
	bool isDrag;
	
	Vector3 scrSpace;
	Vector3 offset;
	Vector3 LastPosition;
	
	Touch CurrentTouch;

	public float fHintWaitTime = 5f;

	public Vector3 vMinViewPort = Vector3.zero;
	public Vector3 vMaxViewPort = Vector3.one;

	/// <summary>
	/// Idle time while not dragging; a hint fires when it reaches fHintWaitTime, and a raycast hit
	/// resets it to 0.
	/// </summary>
	float fWait_Time = 0.1f;

	// Use this for initialization
	void Start ()
	{
		// isHint must line up index for index with FailObjects, because FailObject indexes both
		// with the same i.
		foreach( GameObject go in FailObjects )
		{
			isHint.Add(false);
		}
	}

	public void GuideMove()
	{
		isGuide = true;

		iTween.MoveTo( MagnetObj, iTween.Hash( 
			"position", MagnetGuidePosition.transform, "time", fGuideMoveTime ) );
	}

	/// <summary>
	/// Touch is re-enabled only here; clearing isDrag and HitObj keeps a piece from a previous
	/// round from being dragged.
	/// </summary>
	public void GameStart()
	{
		isTouchEnable = true;
		
		isDrag = false;
		
		HitObj = null;

		MagnetObj.SendMessage("ShowTouchEff");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( isTouchEnable )
		{
			//Touch
			if( !isDrag )
			{
				// On devices, a new press is taken from the last touch in the list; in the editor
				// the left mouse button is used instead.
				if( !Application.isEditor && 0 < Input.touchCount )
				{
					if( Input.touches[Input.touchCount-1].phase.Equals(TouchPhase.Began) )
					{
						TouchCheck( Input.touches[Input.touchCount-1].position );
					}
				}
				else if( Application.isEditor && Input.GetMouseButtonDown(0) )
				{
					TouchCheck( Input.mousePosition );
				}

				//Hint Objects
				if( fWait_Time >= fHintWaitTime )
				{
					fWait_Time = 0.1f;
					
					SEManager.SendMessage("Play_CS_Hints");
					MagnetObj.SendMessage("ShowTouchEff");
				}
				
				fWait_Time += Time.deltaTime;
			}
			
			if( isDrag )
			{
				if( Application.isEditor && Input.GetMouseButton(0) )
				{
					TouchDrag( Input.mousePosition );
				}
				else if( !Application.isEditor )
				{
					// Only the finger that started the drag is followed, matched by fingerId;
					// other fingers are ignored.
					for( int i = 0; i < Input.touchCount; i++ )
					{
						if( Input.touches[i].fingerId == CurrentTouch.fingerId )
						{
							if( Input.touches[i].phase.Equals(TouchPhase.Moved) )
							{
								TouchDrag( Input.touches[i].position );
							}
							
							break;
						}
					}
				}
			}

			if( !Application.isEditor )
			{
				for( int i = 0; i < Input.touchCount; i++ )
				{
					if( Input.touches[i].fingerId == CurrentTouch.fingerId )
					{
						if( Input.touches[i].phase.Equals(TouchPhase.Ended) )
						{
							TouchEnd();
						}

						break;
					}
				}
			}
			else if( Application.isEditor && Input.GetMouseButtonUp(0) )
			{
				TouchEnd();
			}
		}
	}

	void TouchCheck(Vector3 TouchPos)
	{
		Ray ray = TouchCamera.ScreenPointToRay( TouchPos );
		HitObj = null;

		RaycastHit hit;
		
		// Any hit resets the idle timer, but only a collider whose object name contains "magnet"
		// starts a drag.
		if( Physics.Raycast( ray, out hit, Mathf.Infinity ) )
		{
			fWait_Time = 0f;

			if( hit.collider.gameObject.name.Contains("magnet") )
			{
				isDrag = true;
				
				SE_TouchMagnet.audio.Play();
				
				if( !Application.isEditor )
				{
					// Stored so later frames can follow the same fingerId.
					CurrentTouch = Input.touches[Input.touchCount-1];	
				}

				MagnetObj.SendMessage("HideTouchEff");
				
				HitObj = hit.collider.gameObject;

				// Screen position of the magnet, with its depth pulled 0.5 units toward the
				// camera; the drag plane uses this depth.
				scrSpace = TouchCamera.WorldToScreenPoint(HitObj.transform.position) + new Vector3( 0, 0, -0.5f );
				// Keeps the grab point: the magnet stays at the same displacement from the finger
				// instead of jumping its center onto it.
				offset = HitObj.transform.position - TouchCamera.ScreenToWorldPoint( new Vector3( TouchPos.x, TouchPos.y, scrSpace.z ) );
			}
		}
	}

	void TouchDrag(Vector3 touchPos)
	{
		Vector3 newPos = new Vector3(touchPos.x, touchPos.y, scrSpace.z);
		Vector3 curPos = TouchCamera.ScreenToWorldPoint(newPos) + offset;
		
		// Each edge test projects the proposed position to viewport space (0 to 1 by default).
		// Past the left or right limit, x is held at the last accepted value; past the bottom or
		// top limit, z is held, because the magnet moves on the x–z plane.
		if( TouchCamera.WorldToViewportPoint(new Vector3(curPos.x, curPos.y, curPos.z)).x <= vMinViewPort.x )
		{
			Debug.Log("left");
			
			curPos = new Vector3(LastPosition.x,curPos.y,curPos.z);
		}
		
		if( TouchCamera.WorldToViewportPoint(new Vector3(curPos.x, curPos.y, curPos.z)).x >= vMaxViewPort.x )
		{
			Debug.Log("right");
			
			curPos = new Vector3(LastPosition.x,curPos.y,curPos.z);
		}

		if( TouchCamera.WorldToViewportPoint(new Vector3(curPos.x, curPos.y, curPos.z)).y <= vMinViewPort.y )
		{
			Debug.Log("bottom");
			
			curPos = new Vector3(curPos.x,curPos.y,LastPosition.z);
		}
		
		if( TouchCamera.WorldToViewportPoint(new Vector3(curPos.x, curPos.y, curPos.z)).y >= vMaxViewPort.y )
		{
			Debug.Log("top");
			
			curPos = new Vector3(curPos.x,curPos.y,LastPosition.z);
		}
		
		// Height stays fixed, so only x and z follow the finger; LastPosition is what the next
		// frame's edge tests fall back to.
		HitObj.transform.position = new Vector3(curPos.x, HitObj.transform.position.y, curPos.z);
		LastPosition = HitObj.transform.position;
	}
	
	void TouchEnd()
	{
		Debug.Log("TouchPhase.Ended");
		
		isDrag = false;
		
	}

	/// <summary>
	/// Handles every FailObjects entry whose name contains the given name. An entry's first report
	/// plays a FailObjects clip and later reports play a Fails clip; either way, touch stays off
	/// until GameStart runs again, for example through FailObjectComplete's tween callback.
	/// </summary>
	public void FailObject(string strIndex)
	{
		for( int i = 0; i < FailObjects.Length; i++ )
		{
			if( FailObjects[i].name.Contains(strIndex) )
			{
				if( !isHint[i] )
				{
					isTouchEnable = false;
					isHint[i] = true;

					SEManager.SendMessage("Play_CS_FailObjects");
				}
				else
				{
					isTouchEnable = false;
					
					SEManager.SendMessage("Play_CS_Fails");
				}
			}
		}
	}

	public void FailObjectComplete()
	{
		iTween.MoveTo( MagnetObj, iTween.Hash( 
			"position", MagnetDefaultPosition.transform, "time", fObjectMoveTime, "delay", fShowDelayTime,
			"oncomplete", "GameStart", "oncompletetarget", gameObject ) );
	}
	
	/// <summary>
	/// Picks the first active IronObjects entry whose name appears inside strIndex. It then picks
	/// the first inactive BasketObjects entry whose name appears inside that piece's name.
	/// </summary>
	public void PullObject(string strIndex)
	{
		isTouchEnable = false;

		SelectObj = null;

		foreach( GameObject go in IronObjects )
		{
			if( strIndex.Contains(go.name) && go.activeSelf )
			{
				SelectObj = go;
				
				break;
			}
		}
		
		BasketObj = null;
		
		foreach( GameObject go in BasketObjects )
		{
			if( SelectObj.name.Contains(go.name) && !go.activeSelf )
			{
				BasketObj = go;
				
				break;
			}
		}
	}

	/// <summary>
	/// The magnet and the piece start after the same fShowDelayTime. The piece's scale is
	/// multiplied by fMaxScale from its current value, so with 1.2 a unit-scale piece reaches 1.2
	/// as it arrives at CenterPosition, and ShowComplete fires from the move tween.
	/// </summary>
	public void ShowObject()
	{
		iTween.MoveTo( MagnetObj, iTween.Hash( 
			"position", MagnetDefaultPosition.transform, "time", fObjectMoveTime, "delay", fShowDelayTime ) );

		iTween.MoveTo( SelectObj, iTween.Hash( 
			"position", CenterPosition.transform, "time", fObjectMoveTime, "delay", fShowDelayTime,
			"oncomplete", "ShowComplete", "oncompletetarget", gameObject ) );

		iTween.ScaleTo( SelectObj, iTween.Hash( 
			"scale", (SelectObj.transform.localScale*fMaxScale), "time", fObjectMoveTime, "delay", fShowDelayTime ) );
	}
	
	public void ShowComplete()
	{
		// The piece name lets the sound manager activate the clips whose names it contains; the
		// success effect is a new copy of the Eff_Success template, placed where the template is.
		SEManager.SendMessage("Play_CS_IronObjects", SelectObj.name);

		GameObject goSuccessObj = Instantiate( Eff_Success, Eff_Success.transform.position, Eff_Success.transform.rotation ) as GameObject;
		goSuccessObj.SetActive(true);
	}

	public void HideObject()
	{
		SE_InBasket.audio.Play();

		// The piece takes on the slot's position and scale, so it already matches the slot when
		// HideObjectComplete swaps the two.
		iTween.MoveTo( SelectObj, iTween.Hash( 
			"position", BasketObj.transform.position, "time", fObjectMoveTime,
			"oncomplete", "HideObjectComplete", "oncompletetarget", gameObject ) );
		
		iTween.ScaleTo( SelectObj, iTween.Hash( 
			"scale", BasketObj.transform.localScale, "time", fObjectMoveTime ) );
	}

	public void HideObjectComplete()
	{
		GameObject goBasketObj = Instantiate( Eff_Basket, Eff_Basket.transform.position, Eff_Basket.transform.rotation ) as GameObject;
		goBasketObj.SetActive(true);

		// Hiding the piece and showing the slot also removes both from later PullObject searches,
		// which need an active piece and an inactive slot.
		SelectObj.SetActive(false);
		BasketObj.SetActive(true);

		StartCoroutine( "PullObjectCompelte" );
	}

	/// <summary>
	/// Counts the stored piece. On reaching the stage count, it waits 0.5 s and then either starts
	/// the clear sequence or moves the camera, whose callback calls GameStart. Otherwise touch
	/// resumes at once, or after the magnet returns home if isGuide is set.
	/// </summary>
	IEnumerator PullObjectCompelte()
	{
		nCheckClearCondition++;

		if( nCheckClearCondition >= nClearCondition[nCameraPosIndex] )
		{
			nCameraPosIndex++;
			nCheckClearCondition = 0;

			yield return new WaitForSeconds( 0.5f );

			// Past the last camera position, the basket turns, scales by fBasketScaleRate and
			// moves to the center; GameClear fires when the move ends, and touch is not
			// re-enabled.
			if( nCameraPosIndex >= CameraPosition.Length )
			{
				Debug.Log("Clear");

				iTween.RotateTo( Basket, iTween.Hash( "rotation", BasketRotation, "time", fBasketMoveTime ) );
				iTween.ScaleTo( Basket, Basket.transform.localScale*fBasketScaleRate, fBasketMoveTime );

				iTween.MoveTo( Basket, iTween.Hash( 
					"position", CenterPosition.transform, "time", fBasketMoveTime,
					"oncomplete", "GameClear", "oncompletetarget", gameObject ) );
			}
			else
			{
				iTween.MoveTo( DefaultCam, iTween.Hash( 
					"position", CameraPosition[nCameraPosIndex].transform, "time", fCameraMoveTime, 
					"oncomplete", "CameraMoveComplete", "oncompletetarget", gameObject ) );
			}
		}
		else
		{
			if( !isGuide )
			{
				GameStart();
			}
			else
			{
				isGuide = false;

				iTween.MoveTo( MagnetObj, iTween.Hash( 
				"position", MagnetDefaultPosition.transform, "time", fGuideMoveTime, 
					"oncomplete", "GameStart", "oncompletetarget", gameObject ) );
			}
		}
		
		yield return null;
	}

	public void CameraMoveComplete()
	{
		GameStart();	
	}

	public void GameClear()
	{
		SEManager.SendMessage("Play_CS_Clear");
	}
}
