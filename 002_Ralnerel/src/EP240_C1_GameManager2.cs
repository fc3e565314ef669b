/*
 * Runs a drag-and-drop round for pieces whose parent name contains "Irons". GuideStart first
 * demonstrates by moving GuideIronObject to GuideTargetObject with a trail effect, then enables
 * touch. Grabbing a piece sends it SelectSpare and attaches a trail; releasing sends UnSelectSpare
 * and then CheckObject. CheckObjectComplete counts results, and after nClearCount of them input
 * stops, isClear is set and the clear sound plays.
 */
using UnityEngine;
using System.Collections;

public class EP240_C1_GameManager2 : MonoBehaviour
{
	public GameObject[] SpareObjects;
	public GameObject[] OldObjects;

	public GameObject GuideHand;
	public GameObject GuideIronObject;
	public GameObject GuideTargetObject;

	public GameObject SEManager;

	/// <summary>
	/// The trail attached to the guide piece or the dragged piece; when dropped, it is switched off
	/// and the reference cleared, but the instance stays parented under the piece.
	/// </summary>
	GameObject Eff_TouchTraces = null;
	public GameObject Eff_StarTrail;
	public GameObject Eff_TouchGuide;
	public GameObject SE_Touch;

	public bool isClear;

	int nCheckClearCount = 0;

	//-----------------------------------
	public string o___________o = "--Gameobject----------------------";
	//-----------------------------------
	
	//Touch
	public Camera TouchCamera;
	
	GameObject HitObj = null;
	bool isTouchEnable;
	bool isDrag;
	
	Vector3 scrSpace;
	Vector3 offset;
	Vector3 LastPosition;
	
	Touch CurrentTouch;
	//-----------------------------------
	public string o___________o1 = "--Guide----------------------";
	//-----------------------------------
	public float fGuideStartDelayTime = 0.5f;
	public float fGuideMoveTime = 1f;
	public float fGameStartDelayTime = 2f;
	//-----------------------------------
	public string o___________o2 = "--dialog----------------------";
	//-----------------------------------
	//-----------------------------------
	public string o___________o3 = "--eff----------------------";
	//-----------------------------------
	//-----------------------------------
	public string o___________o4 = "--sound----------------------";
	//-----------------------------------
	//-----------------------------------
	public string o___________o5 = "--Clear----------------------";
	//-----------------------------------
	public int nClearCount = 6;
	//-----------------------------------
	public string o___________o6 = "--touch----------------------";
	//-----------------------------------
	public float fHintWaitTime = 5f;
	
	public Vector3 vMinViewPort = Vector3.zero;
	public Vector3 vMaxViewPort = Vector3.one;
	
	float fWait_Time = 0.1f;

	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// The trail is parented to GuideIronObject before the move so it follows the tween. The move
	/// keeps the guide piece's own z, takes only the target's x and y, and runs at constant speed
	/// after fGuideStartDelayTime.
	/// </summary>
	public void GuideStart()
	{
		GuideHand.SetActive(true);
		
		Eff_TouchTraces = null;
		
		Eff_TouchTraces = Instantiate( Eff_StarTrail ) as GameObject;
		Eff_TouchTraces.transform.parent = GuideIronObject.transform;
		Eff_TouchTraces.transform.position = GuideIronObject.transform.position;
		Eff_TouchTraces.SetActive(true);

		iTween.MoveTo( GuideIronObject, iTween.Hash( 
			"position", new Vector3(GuideTargetObject.transform.position.x,GuideTargetObject.transform.position.y,GuideIronObject.transform.position.z), 
			"time", fGuideMoveTime, "delay", fGuideStartDelayTime,
			"easetype", iTween.EaseType.linear, "oncomplete", "GuideStartComplete", "oncompletetarget", gameObject ) );
	}

	/// <summary>
	/// Turns the trail off and has the guide piece run its own check. It then waits
	/// fGameStartDelayTime (2 s by default), re-activates the guide piece, sends it ReSetSpare and
	/// starts play.
	/// </summary>
	void GuideStartComplete()
	{
		Eff_TouchTraces.SetActive(false);
		Eff_TouchTraces = null;
		
		GuideIronObject.SendMessage("CheckObject");
		
		StartCoroutine( "GuideStartCompleteCoroutine" );
	}

	IEnumerator GuideStartCompleteCoroutine()
	{
		yield return new WaitForSeconds(fGameStartDelayTime);
		
		GuideIronObject.SetActive(true);
		
		GuideIronObject.SendMessage("ReSetSpare");
		
		GameStart();
	}

	/// <summary>
	/// The only place touch is enabled in this class; it also shows the touch guide effect.
	/// </summary>
	public void GameStart()
	{
		isTouchEnable = true;

		Eff_TouchGuide.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Input handling follows the magnet game's pattern: a press starts a drag, the same finger
		// or the mouse moves the piece, and its release ends the drag.
		if( isTouchEnable )
		{
			//Touch
			if( !isDrag )
			{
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
				
				//Hint Spare
				if( fWait_Time >= fHintWaitTime )
				{
					fWait_Time = 0.1f;

					Eff_TouchGuide.SetActive(true);

					SEManager.SendMessage("Play_CS_Hints");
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
	
	void TouchCheck(Vector3 touchPos)
	{
		Ray ray = TouchCamera.ScreenPointToRay( touchPos );
		HitObj = null;
		
		RaycastHit hit;
		
		if( Physics.Raycast( ray, out hit, Mathf.Infinity ) )
		{
			fWait_Time = 0f;
			
			// A piece can be dragged only if its object name contains "iron" and its parent's name
			// contains "Irons"; a hit on anything else still resets the hint timer.
			if( hit.collider.gameObject.name.Contains("iron") &&
			    hit.collider.transform.parent.name.Contains("Irons") )
			{
				isDrag = true;
				
				if( !Application.isEditor )
				{
					CurrentTouch = Input.touches[Input.touchCount-1];	
				}
				
				HitObj = hit.collider.gameObject;
				HitObj.SendMessage("SelectSpare");
				
				SE_Touch.audio.Play();
				
				Eff_TouchTraces = null;
				
				// A new trail instance is made for each grab and follows the piece as its child.
				Eff_TouchTraces = Instantiate( Eff_StarTrail ) as GameObject;
				Eff_TouchTraces.transform.parent = HitObj.transform;
				Eff_TouchTraces.transform.position = HitObj.transform.position;
				Eff_TouchTraces.SetActive(true);
				
				// The drag plane sits 0.5 units nearer the camera than the piece, and the offset
				// keeps the grab point instead of snapping the piece's center to the finger.
				scrSpace = TouchCamera.WorldToScreenPoint(HitObj.transform.position) + new Vector3( 0, 0, -0.5f );
				offset = HitObj.transform.position - TouchCamera.ScreenToWorldPoint( new Vector3( touchPos.x, touchPos.y, scrSpace.z ) );
			}
		}
	}
	
	void TouchDrag(Vector3 touchPos)
	{
		Vector3 newPos = new Vector3(touchPos.x, touchPos.y, scrSpace.z);
		Vector3 curPos = TouchCamera.ScreenToWorldPoint(newPos) + offset;
		
		// Past the left or right viewport limit, x is held at the last accepted value.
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
		
		// z stays at the piece's own depth; only x and y follow the finger.
		HitObj.transform.position = new Vector3(curPos.x, curPos.y, HitObj.transform.position.z);
		LastPosition = HitObj.transform.position;
	}
	
	/// <summary>
	/// HitObj is set only by a grab on a valid piece, and each new press clears it first, so a
	/// release after a miss only clears isDrag. Otherwise the piece is deselected first and then
	/// told to check where it was dropped.
	/// </summary>
	void TouchEnd()
	{
		isDrag = false;

		if( HitObj != null )
		{
			Eff_TouchTraces.SetActive(false);
			Eff_TouchTraces = null;
			
			HitObj.SendMessage("UnSelectSpare");
			HitObj.SendMessage("CheckObject");
		}
	}

	/// <summary>
	/// Each call counts one result; at nClearCount (6 by default) input stops and the public
	/// isClear flag is set.
	/// </summary>
	public void CheckObjectComplete()
	{
		Debug.Log("nCheckClearCount : " + nCheckClearCount);

		nCheckClearCount++;

		if( nCheckClearCount >= nClearCount )
		{
			isTouchEnable = false;

			isDrag = false;
			
			isClear = true;
			
			SEManager.SendMessage("Play_CS_Clear");
		}
	}
}
