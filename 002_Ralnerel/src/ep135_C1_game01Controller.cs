/*
 * Runs a drag-and-drop sorting game. The player presses on a red or blue piece, drags it and
 * releases it over a drop plane. Update picks the piece by collider name, and MoveTouch drags it
 * and shows a hover effect. On release the plane under the pointer decides between SuccessAciton,
 * which shrinks the piece into its slot, and FailAction, which sends it home. The shared fields
 * selectBlueAndRed, selectNum and target carry the held piece between these steps, while
 * isTouchEnable and isTouchMove gate input. The TimeCheck coroutine re-enables touch after each
 * result and ends the game after four red and four blue successes, while an idle timer in Update
 * plays prompts.
 */
using UnityEngine;
using System.Collections;

public class ep135_C1_game01Controller : MonoBehaviour 
{

	public GameObject effFieldRed;
	public GameObject effFieldBlue;
	public GameObject spotLightCube;
	public GameObject guideHandEff;


	public GameObject correctPlaneRight;
	public GameObject correctPlaneLeft;

	public GameObject[] planetPieceRed;
	public GameObject[] planetPieceRedOn;
	public GameObject[] planetPieceRedOff;
	public GameObject[] planetPieceRedSmall;

	public GameObject[] planetPieceBlue;
	public GameObject[] planetPieceBlueOn;
	public GameObject[] planetPieceBlueOff;
	public GameObject[] planetPieceBlueSmall;




	public GameObject[] guideSound;
	public GameObject[] successSound;
	public GameObject[] failSound;
	public GameObject[] waitSound;
	public GameObject endSound;


	public GameObject ui_touch003;
	public GameObject uiIconPosition;

	public GameObject uiFailTouch001;
	public GameObject uiTouch001;

	public GameObject uiSpeechBubble01;
	public GameObject bubbleDown;

	/// <summary>
	/// Home positions of the four red and four blue pieces, filled in Start and used by FailAction
	/// to send a wrong drop back.
	/// </summary>
	private Vector3[] planetPosRed = new Vector3[4];
	private Vector3[] planetPosBlue = new Vector3[4];

	private Ray ray;
	private RaycastHit hit ;
	private GameObject hitObj;
	public Camera cam;

	/// <summary>
	/// Time of the last input or prompt; starting at float.MaxValue keeps the idle check in Update
	/// false until something sets it to Time.time.
	/// </summary>
	private float checkTime = float.MaxValue;

	public bool isTouchEnable = false;
	public bool isTouchMove = false;

	private	Plane	objPlane ;
	private	GameObject	target = null ;
	private float distance ;

	public float waitActionDelay = 0.0f;
	private bool bWaitAction = false;
	private bool bWaiting = false;
	private bool failDelayBool = false;
	private bool successDelayBool = false;
	private bool effRedCheck = false;
	private bool effBlueCheck = false;
	/// <summary>
	/// Index 0-3 of the held piece within its colour's arrays.
	/// </summary>
	private int selectNum = 0;
	/// <summary>
	/// 0 when nothing is held, 1 for a red piece, 2 for a blue one; the switches in Update,
	/// SuccessAciton and FailAction all branch on it.
	/// </summary>
	private int selectBlueAndRed = 0;
	/// <summary>
	/// Successful drops per colour; TimeCheck ends the game when both reach 4.
	/// </summary>
	private int redCount = 0;
	private int blueCount = 0;
	/// <summary>
	/// The one hover field effect currently shown, kept so it can be destroyed before another is
	/// created.
	/// </summary>
	private GameObject tempObject = null;

	void effFieldRedCreate()
	{
		// The flag stops MoveTouch from instantiating a new effect on every frame the pointer
		// stays over the same plane.
		if(effRedCheck == true)
		{
			return;
		}
		// Clears any blue effect first, so only one field shows at a time.
		destoryEffField();
		uiSpeechBubble01.SetActive(true);

		GameObject gObject  = Instantiate (effFieldRed, effFieldRed.transform.position, effFieldRed.transform.rotation)as GameObject;
		gObject.SetActive(true);
		tempObject = gObject;
		effRedCheck = true;
	}

	void effFieldBlueCreate()
	{
		if(effBlueCheck == true)
		{
			return;
		}
		destoryEffField();
		uiSpeechBubble01.SetActive(true);

		GameObject gObject  = Instantiate (effFieldBlue, effFieldBlue.transform.position, effFieldBlue.transform.rotation)as GameObject;
		gObject.SetActive(true);
		tempObject = gObject;
		effBlueCheck = true;
	}


	/// <summary>
	/// Within this class, this method and TimeCheck are the only code that turns touch on.
	/// </summary>
	void StartTouchEnable()
	{
		isTouchEnable = true;
	}


	void destoryEffField()
	{


		// The flags are reset only when an effect exists; with none the call does nothing.
		if(tempObject != null)
		{
			Destroy(tempObject);
			uiSpeechBubble01.SetActive(false);
			effRedCheck = false;
			effBlueCheck = false;
		}
	}

	void SetPosVector()
	{
		// Needs at least four entries in both planetPieceRed and planetPieceBlue.
		for(int i = 0; i < 4;i++)
		{
			planetPosRed[i] = planetPieceRed[i].transform.position;
			planetPosBlue[i] = planetPieceBlue[i].transform.position;
		}
	}


	void FailAction()
	{

		switch(selectBlueAndRed)
		{
		case 0:
			break;
		case 1:
			planetPieceRedOn[selectNum].SetActive (false);
			planetPieceRedOff[selectNum].SetActive (true);

			// target still holds the dropped piece here, so it slides back to its recorded home in
			// 0.5 s.
			iTween.MoveTo(target,iTween.Hash("position",planetPosRed[selectNum],"time",0.5f,"easetype",iTween.EaseType.linear));
			break;
		case 2:
			planetPieceBlueOn[selectNum].SetActive (false);
			planetPieceBlueOff[selectNum].SetActive (true);

			iTween.MoveTo(target,iTween.Hash("position",planetPosBlue[selectNum],"time",0.5f,"easetype",iTween.EaseType.linear));
			break;
		}

		failDelayBool = true;
		// Restarting TimeCheck by name stops any earlier copy, so only one coroutine consumes the
		// flags.
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}

	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}


	// Use this for initialization
	void Start() 
	{
		SetPosVector();
		
		spotLightCube.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Idle prompt: with waitActionDelay 5 and the last input at 10 s, the first frame after 15
		// s plays a wait sound and restarts the count; while touch is disabled the clock is held
		// at the current time, so no prompt plays mid-animation.
		if( isTouchEnable == true )
		{
			if( Time.time > checkTime + waitActionDelay )
			{
				bWaitAction = true;
				SetCheckTimeNow();
				StopCoroutine ("WaitCheck");
				StartCoroutine ("WaitCheck");
			}
		}
		else
		{
			SetCheckTimeNow();
		}

		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			target = null;
			guideHandEff.SetActive( false ) ;

			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray ,out hit ,100)) 
			{
				hitObj = hit.transform.gameObject;
				
				Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name );
				
				// A piece is picked when its Off object's name matches the hit collider's name, so
				// these names must be unique.
				for(int i = 0; i < 4; i++)
				{


					if(planetPieceRedOff[i].name == hitObj.name)
					{
						// Turning the object off and on again re-enables it, so its feedback
						// replays even if it was still active.
						ui_touch003.SetActive( false );
						ui_touch003.SetActive( true );
						
						selectNum = i;
						// The Off object is what the ray hits, but the parent piece from
						// planetPieceRed is what moves.
						target = planetPieceRed[i];
						planetPieceRedOn[i].SetActive(true);
						planetPieceRedOff[i].SetActive(false);

						// Pressing is disabled during the drag; isTouchMove now routes input to
						// the drag and release branches.
						isTouchEnable = false;
						isTouchMove = true;
						spotLightCube.SetActive(true);
						selectBlueAndRed = 1;
						// Pauses the piece's own back-and-forth motion, handled by Stop in
						// ep135_C1_game01pieceMove, while it is held.
						planetPieceRed[i].SendMessage ("Stop", SendMessageOptions.DontRequireReceiver);
					}
					
				}

				for(int i = 0; i < 4; i++)
				{
					if(planetPieceBlueOff[i].name == hitObj.name)
					{
						ui_touch003.SetActive( false );
						ui_touch003.SetActive( true );
						
						selectNum = i;
						target = planetPieceBlue[i];
						planetPieceBlueOn[i].SetActive(true);
						planetPieceBlueOff[i].SetActive(false);
						
						isTouchEnable = false;
						isTouchMove = true;
						spotLightCube.SetActive(true);
						selectBlueAndRed = 2; 
						planetPieceBlue[i].SendMessage ("Stop", SendMessageOptions.DontRequireReceiver);
					}
					
				}

				
			}
			
		}
		
		// Every dragged frame also resets the idle clock.
		if(Input.GetMouseButton(0) && isTouchMove == true && target != null)
		{
			MoveTouch();

			SetCheckTimeNow();
			
		}
		
		
		if(Input.GetMouseButtonUp(0) && isTouchMove)
		{
			spotLightCube.SetActive(false);

			Debug.Log ("GetMouseButtonUp GetMouseButtonUp ::" + hitObj.name );
			
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			Debug.Log ("target.name target.name ::" + target.name );
			
			if(target != null)
			{
				Debug.Log ("FailAction FailAction1 ::");
				
				if(Physics.Raycast(ray ,out hit ,100))     
				{
					destoryEffField();
					
					hitObj = hit.transform.gameObject;
					
					
					switch(selectBlueAndRed)
					{
					case 0:
						break;

					case 1: 
						// Red pieces count only when dropped on the left plane; blue ones below
						// need the right plane.
						if(correctPlaneLeft.name == hitObj.name )//성공일떄 
						{
							Debug.Log ("success success Red ::" );
							uiTouch001.SetActive(false);
							uiTouch001.SetActive(true);
							SuccessAciton();
							selectBlueAndRed = 0;
							
							isTouchMove = false;
							isTouchEnable = false;


							
						}
						else
						{
							
							
							isTouchMove = false;
							isTouchEnable = false;
							uiFailTouch001.SetActive(false);
							uiFailTouch001.SetActive(true);
							// failSound[0] is the red wrong-drop sound and failSound[1] the blue
							// one.
							failSound[0].SetActive( true );
							FailAction();
							
							
						}
						break;

					case 2: 
						if(correctPlaneRight.name == hitObj.name )//성공일떄 
						{
							Debug.Log ("success success blue ::" );
							uiTouch001.SetActive(false);
							uiTouch001.SetActive(true);
							SuccessAciton();
							selectBlueAndRed = 0;
							
							isTouchMove = false;
							isTouchEnable = false;
							
							
							
						}
						else
						{
							
	
							isTouchMove = false;
							isTouchEnable = false;
							uiFailTouch001.SetActive(false);
							uiFailTouch001.SetActive(true);
							failSound[1].SetActive( true );
							FailAction();
							
							
						}
						break;

						
					}

					
					
					
				}
				
				
				
				SetCheckTimeNow();
				
			}
			
       	}    
	}

	void SuccessAciton()
	{
		// Random.Range with int bounds excludes the upper one, so this picks sound 0, 1 or 2.
		int ran = Random.Range(0,3);
		successSound[ran].SetActive( true );

		switch(selectBlueAndRed)
		{
		case 0:
			break;

		case 1:

			redCount++;

			planetPieceRedOn[selectNum].SetActive (false);
			planetPieceRedOff[selectNum].SetActive (true);
			// Disabling the Off collider keeps a sorted piece from being picked up again.
			planetPieceRedOff[selectNum].collider.enabled = false;
			
			
			// Shrinks and moves the piece onto its matching Small marker over 0.5 s.
			iTween.ScaleTo(target, iTween.Hash("scale",planetPieceRedSmall[selectNum].transform.localScale,"time",0.5f));
			iTween.MoveTo(target,iTween.Hash("position",planetPieceRedSmall[selectNum].transform.position,"time",0.5f,"easetype",iTween.EaseType.linear));
			
			break;

		case 2:
			
			blueCount++;
			
			planetPieceBlueOn[selectNum].SetActive (false);
			planetPieceBlueOff[selectNum].SetActive (true);
			planetPieceBlueOff[selectNum].collider.enabled = false;
			
			
			iTween.ScaleTo(target, iTween.Hash("scale",planetPieceBlueSmall[selectNum].transform.localScale,"time",0.5f));
			iTween.MoveTo(target,iTween.Hash("position",planetPieceBlueSmall[selectNum].transform.position,"time",0.5f,"easetype",iTween.EaseType.linear));
			
			break;

		}


		


		successDelayBool = true;
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
		
		
	}

	void MoveTouch()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);

		if( target != null )
		{
			// A plane with normal Vector3.back through the piece keeps its z fixed, so the drag
			// moves it only in x and y under the pointer.
			objPlane = new Plane( Vector3.back, target.transform.position );
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			Vector3	mPos ;
			
			objPlane.Raycast( ray, out distance );
			
			mPos = ray.GetPoint( distance ) ;
			
			Vector3 moveFairyPos = new Vector3(mPos.x , mPos.y ,mPos.z );
			target.transform.position = moveFairyPos;
		}


		// The same ray then checks which drop plane is under the pointer, to show or clear the
		// hover effect.
		if(Physics.Raycast(ray ,out hit ,100)) 
		{
			hitObj = hit.transform.gameObject;
			
			Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name );

			spotLightCube.transform.LookAt(target.transform.position);

			if(hitObj.name == correctPlaneLeft.name)
			{
				effFieldRedCreate();
			}
			else if(hitObj.name == correctPlaneRight.name)
			{
				effFieldBlueCreate();
			}else{
				destoryEffField();
			}
			
		

			
		}
	}





	/// <summary>
	/// Loops for its whole life, acting once for each flag set by SuccessAciton or FailAction.
	/// </summary>
	IEnumerator TimeCheck()
	{
		for(;;)
		{
			if( failDelayBool == true )
			{
				failDelayBool = false;
				// The 0.7 s wait outlasts the 0.5 s return tween; the piece's movement then
				// resumes through Action, and touch returns 0.1 s later.
				yield return new WaitForSeconds( 0.7f );

				target.SendMessage ("Action", SendMessageOptions.DontRequireReceiver);

				yield return new WaitForSeconds( 0.1f );
				isTouchEnable = true;
				SetCheckTimeNow();

			}
			else if( successDelayBool == true )
			{
				successDelayBool = false;
				yield return new WaitForSeconds( 0.7f );
				SetCheckTimeNow();


				
				// Example: after the eighth success, with 4 red and 4 blue, touch stays off and
				// the end sound plays 2 s later.
				if(redCount == 4 && blueCount == 4)
				{
					Debug.Log ("End End");
					

					yield return new WaitForSeconds( 2.0f );
					endSound.SetActive( true );
				}
				else
				{
					isTouchEnable = true;
				}

			}
			
			yield return null;
		}
	}
	
	IEnumerator WaitCheck()
	{
		for(;;)
		{
			if( bWaitAction == true )
			{
				bWaitAction = false;
				// Picks wait sound 0 or 1.
				int ran = Random.Range(0,2);
				waitSound[ran].SetActive( true );
				yield return new WaitForSeconds( 1.0f );
				// Resetting the clock after the 1 s wait makes the next prompt count from here.
				SetCheckTimeNow();
			}
			yield return null;
		}
	}




}
