/*
 * Runs a stage made of a sequence of step objects. It forwards start and success calls to the
 * current step. It turns a tap or click into a raycast, and a hit on a collider whose tag contains
 * strTouchObjTag is handed to that step's CheckLeaf. NextStepCheck moves StepIndex through
 * StepManagers: it moves the camera to the next step and plays the game-start dialog, or plays the
 * clear dialog once the array is used up. Input is read only while isTouchEnable is set, and a
 * touchable hit switches it off again until TouchEnable is called.
 */
using UnityEngine;

public class EP233_C2_GameManager : MonoBehaviour
{
	public string o___________o2 = "------------------------";
	public GameObject DialogManager;
	/// <summary>
	/// The active step. NextStepCheck replaces it with StepManagers[StepIndex], and all step calls
	/// and touch hits go to whichever object is here.
	/// </summary>
	public GameObject StepManager;

	public GameObject[] StepManagers;
	/// <summary>
	/// Position in StepManagers. It is increased before it is used, so with three steps and a start
	/// of 0 the first two calls pick elements 1 and 2, and the third reaches 3 and plays the clear
	/// dialog.
	/// </summary>
	public int StepIndex;
	public bool isGuide = false;
	public bool isClear = false;

	public GameObject MainCamera;
	public GameObject LastCameraPosition;

	public Camera TouchCamera;
	public bool isTouchEnable = false;
	private Touch CurrentTouch;
	/// <summary>
	/// Compared with string Contains, so any tag that includes this text counts as touchable.
	/// </summary>
	public string strTouchObjTag = "TouchAble";
	public GameObject HitObj;

	// 터치 쿨다운
	public float TouchTimeGap = 0.3f;
	private bool isTouchCoolDown = false;
	private float CheckTouchTimeGap = 0.0f;

	void Start()
	{
	}

	public void GameStart()
	{
		// Starting the step does not turn on input; taps are ignored until TouchEnable is called.
		StepManager.SendMessage( "StartStep",SendMessageOptions.DontRequireReceiver );
		HitObj = null;
		isClear = false;
	}

	public void GameStop()
	{
		isTouchEnable = false;
		HitObj = null;
	}

	public void GameClear()
	{
		isTouchEnable = false;
		isClear = true;
	}

	public void TouchEnable()
	{
		isTouchEnable = true;
	}

	public void TouchDisable()
	{
		isTouchEnable = false;
		// Goes through TouchEnd so that switching input off also drops any held hit object.
		TouchEnd();
	}

	public void SuccessEff()
	{
		StepManager.SendMessage( "SuccessEff",SendMessageOptions.DontRequireReceiver );
	}

	public void NextStepCheck()
	{
		StepIndex++;
		// Once the index passes the last element, no step is selected; StepManager keeps pointing
		// at the final step.
		if( StepIndex >= StepManagers.Length )
		{
			Debug.Log("GameClear");
			DialogManager.SendMessage( "Play_CS_Clear",SendMessageOptions.DontRequireReceiver );
		}
		else
		{
			StepManager = StepManagers[StepIndex];
			StepManager.SendMessage( "MoveCamera",SendMessageOptions.DontRequireReceiver );
			DialogManager.SendMessage( "Play_CS_GameStart",SendMessageOptions.DontRequireReceiver );
		}
	}

	void Update()
	{
		// The three blocks below handle press, drag and release in that order each frame, and only
		// while input is on.
		if( isTouchEnable && !isTouchCoolDown )
		{
			//*****************************************************
			// 터치 체크
			if( !Application.isEditor && 0 < Input.touchCount )
			{
				// Only the most recently added touch is checked for a new press. It is stored in
				// CurrentTouch so the drag and release blocks follow the same fingerId.
				if( Input.touches[Input.touchCount-1].phase.Equals( TouchPhase.Began ) )
				{
					CurrentTouch = Input.touches[Input.touchCount-1];
					TouchCheck( Input.touches[Input.touchCount-1].position );
				}
			}
			else if( Application.isEditor && Input.GetMouseButtonDown( 0 ) )
			{
				// In the editor the left mouse button takes the place of touches for press, drag
				// and release.
				TouchCheck( Input.mousePosition );
			}


			//*****************************************************
			// 터치 드래그
			if( !Application.isEditor )
			{
				// Drag and release follow the finger whose press began the touch.
				for( int i=0; i<Input.touchCount; i++ )
				{
					if( Input.touches[i].fingerId == CurrentTouch.fingerId )
					{
						if( Input.touches[i].phase.Equals( TouchPhase.Moved ) )
						{
							TouchDrag( Input.touches[i].position );
						}

						break;
					}
				}
			}
			else if( Application.isEditor  &&  Input.GetMouseButton( 0 ) )
			{
				TouchDrag( Input.mousePosition );
			}


			//*****************************************************
			// 터치 종료
			if( !Application.isEditor )
			{
				for( int i=0; i<Input.touchCount; i++ )
				{
					if( Input.touches[i].fingerId == CurrentTouch.fingerId )
					{
						// A cancelled touch ends the same way as a lifted finger.
						if( Input.touches[i].phase.Equals( TouchPhase.Ended ) || Input.touches[i].phase.Equals( TouchPhase.Canceled ) )
						{
							TouchEnd();
						}
						break;
					}
				}
			}
			else if( Application.isEditor  &&  Input.GetMouseButtonUp( 0 ) )
			{
				TouchEnd();
			}
		}
	}

	private void TouchCheck( Vector3 TouchPos )
	{
		// The ray has no distance limit, and only the first collider hit is tested, so a
		// non-touchable collider in front hides a touchable one behind it.
		Ray mRay = TouchCamera.ScreenPointToRay( TouchPos );
		HitObj = null;
		
		RaycastHit mHit;
		if( Physics.Raycast( mRay, out mHit, Mathf.Infinity ) )
		{
			if( mHit.collider.gameObject.tag.Contains( strTouchObjTag  ) )
			{
				// Input is switched off before the step is told. A second tap therefore cannot
				// reach CheckLeaf while the step reacts, until something calls TouchEnable again.
				TouchDisable();
				StepManager.SendMessage( "CheckLeaf", mHit.collider.gameObject, SendMessageOptions.DontRequireReceiver );
			}
		}
		

	}

	private void TouchDrag( Vector3 TouchPos )
	{
	}

	private void TouchEnd()
	{
		if( HitObj != null )
		{
			HitObj = null;
		}
	}

////////////////////////////////////////////
// Call Function

	public void MoveLastCameraPoint()
	{
		// The target is set before the move starts because MoveAction on the camera reads the
		// target stored by SetTargetObj.
		MainCamera.SendMessage( "SetTargetObj", LastCameraPosition,SendMessageOptions.DontRequireReceiver );
		MainCamera.SendMessage( "MoveAction",SendMessageOptions.DontRequireReceiver );
	}
}
