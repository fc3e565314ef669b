/*
 * Runs a stacking game: the player drags items from arcons onto dragDestination, and each success
 * shows the next stackedArcons entry and tilts balance and balancePointer a further share of their
 * range. Start places the first stack item itself and, after balanceMoveTime, JumpToBalance moves
 * character onto the balance along an arc. The second placement pauses input for startScene, and
 * reaching gamePlayNum placements ends the game with endScene. Paired touch enable and disable
 * calls drive the drag hint and the checkTime idle timer behind the wait cutscenes.
 */
using UnityEngine;

public class PutArconGameCon : MonoBehaviour {
	
	//drag item
	public GameObject[] arcons;
	public GameObject moveArcon;
	
	//stacked item
	public GameObject[] stackedArcons;
	public GameObject fakeArcon;
	
	//drag destanation
	public GameObject dragDestination;
	
	//balance
	public GameObject balance;
	public GameObject balancePointer;
	public GameObject balanceWholeBody;
	
	//character
	public GameObject character;
	
	//effects
	public GameObject dragInduceEff;
	public GameObject successEff;
	public GameObject[] arconDisappearEffs;
	
	//cut scenes
	public GameObject descriptionScene;
	public GameObject startScene;
	public GameObject[] successScenes;
	public GameObject[] failScenes;
	public GameObject[] waitScenes;
	public GameObject endScene;
	
	private GameObject dragInduceEffClone;
	
	//jump pos
	public Transform balanceJumpPos;
	public Transform groundJumpPos;
	
	//sound effects
	public AudioSource dragSound;
	public AudioSource dragEndSound;
	public AudioSource successSound;
	public AudioSource failSound;
	public AudioSource jumpSound;
	public AudioSource treeTurnSound01;
	public AudioSource treeTurnSound02;
	
	//play number
	public int gamePlayNum;
	private int gamePlayCnt = 0;
	
	//camera
	public Camera cam3D;
	
	bool isTouchEnable = false;
	bool isDrag = false;
	
	//drag value
	public float jumpTime = 1;
	
	/// <summary>
	/// Running target angles in degrees passed to RotateTo; each placement adds to them.
	/// </summary>
	float balanceAngleZ = 0;
	float balancePointerAngleZ = 0;
	
	//for raycast
	Ray ray;
	RaycastHit hit;
	GameObject hitObj = null;
	
	/// <summary>
	/// MaxValue disables the idle check, since MaxValue + 10 still equals MaxValue.
	/// </summary>
	float checkTime = System.Single.MaxValue;
	
	float balanceMoveTime = 1;
	
	void Start () {
		Input.multiTouchEnabled = false;
		
		character.SetActive ( true );
		
		fakeArcon.SetActive ( false );
		
		for ( int i = 0 ; i < arcons.Length ; i ++ ) {
			arcons[i].SetActive ( true );
		}
		
		descriptionScene.SetActive ( true );
		
		GameObject base_successEff = Instantiate ( successEff , successEff.transform.position , successEff.transform.rotation ) as GameObject;
		base_successEff.SetActive ( true );
		
		iTween.Stop ( balance );
		iTween.Stop ( balancePointer );
		
		// e.g. gamePlayNum = 5 adds 1 degree to the balance and 18 to the pointer per placement,
		// reaching 5 and 90 after five.
		balanceAngleZ += 5.0f / gamePlayNum ;
		balancePointerAngleZ += 90.0f / gamePlayNum;
		
		iTween.RotateTo ( balance , iTween.Hash ( "z" , balanceAngleZ , "time" , balanceMoveTime ) );
		iTween.RotateTo ( balancePointer , iTween.Hash ( "z" , balancePointerAngleZ , "time" , balanceMoveTime ) );
		
		// Start places the first item itself, so gamePlayCnt is 1 before the player acts, and
		// stackedArcons needs gamePlayNum entries.
		stackedArcons[gamePlayCnt].SetActive ( true );
		
		successSound.Play ();
		
		gamePlayCnt ++;
		
		// Runs once the opening tilt has had balanceMoveTime to finish.
		Invoke ( "JumpToBalance" , balanceMoveTime );
	}
	
	void Update () {
		
		if ( Input.GetMouseButtonDown ( 0 ) && isTouchEnable ) {
			
			ray = cam3D.ScreenPointToRay ( Input.mousePosition );
			
			if ( Physics.Raycast ( ray , out hit ) ) {
				
				hitObj = hit.transform.gameObject;
				
				for ( int i = 0 ; i < arcons.Length ; i ++ ) {
					if ( hitObj == arcons[i] ){
						OffDragInduceEff ();
						
						SetCheckTimeFloatMax ();
						StopWaitScene ();
						
						// The picked arcon is hidden and moveArcon stands in for it during the
						// drag; hitObj keeps the original for a failed drop.
						hitObj.SetActive ( false );
						moveArcon.SetActive ( true );
						moveArcon.transform.position = hitObj.transform.position;
						
						isDrag = true;
						
						break;
					}
				}
			}
			
		} else if ( Input.GetMouseButton ( 0 ) && isDrag ) {
			
			if ( !dragSound.isPlaying ) {
				dragSound.Play ();
			}
			
			// Keeps moveArcon's current depth from cam3D while following the pointer.
			moveArcon.transform.position = cam3D.ScreenToWorldPoint ( new Vector3 ( Input.mousePosition.x , Input.mousePosition.y , cam3D.WorldToScreenPoint ( moveArcon.transform.position ).z ) );
			
		} else if ( Input.GetMouseButtonUp ( 0 ) && isDrag ) {
			
			dragSound.Stop ();
			dragEndSound.Play ();
			
			ray = cam3D.ScreenPointToRay ( Input.mousePosition );
			
			if ( Physics.Raycast ( ray , out hit ) ) {
				if ( hit.transform.gameObject == dragDestination ) {
					
					GameObject base_successEff = Instantiate ( successEff , successEff.transform.position , successEff.transform.rotation ) as GameObject;
					base_successEff.SetActive ( true );
					
					iTween.Stop ( balance );
					iTween.Stop ( balancePointer );
					
					balanceAngleZ += 5.0f / gamePlayNum ;
					balancePointerAngleZ += 90.0f / gamePlayNum;
					
					iTween.RotateTo ( balance , iTween.Hash ( "z" , balanceAngleZ , "time" , balanceMoveTime ) );
					iTween.RotateTo ( balancePointer , iTween.Hash ( "z" , balancePointerAngleZ , "time" , balanceMoveTime ) );
					
					// Indexed before the increment: the nth successful placement overall shows
					// stackedArcons[n-1].
					stackedArcons[gamePlayCnt].SetActive ( true );
					
					successScenes[Random.Range ( 0 , successScenes.Length )].SetActive ( true );
					
					successSound.Play ();
					
					gamePlayCnt ++;
					
					// Checked before the == 2 case, so with gamePlayNum = 2 the game ends instead
					// of showing startScene.
					if ( gamePlayCnt == gamePlayNum ) {
						for ( int i = 0 ; i < arcons.Length ; i ++ ) {
							arcons[i].SetActive ( false );
						}
						
						SetIsTouchDisable ();
						endScene.SetActive ( true );
						
						
					} else if ( gamePlayCnt == 2 ) {
						// Count 2 is the player's first successful drop, because Start already
						// counted one; input is turned off while startScene runs.
						SetIsTouchDisable ();
						startScene.SetActive ( true );
					} else {
						SetCheckTimeNow ();
						SetDragInduceEff ();
					}
					
				} else {
					failScenes[Random.Range ( 0 , failScenes.Length )].SetActive ( true );
					failSound.Play ();
					// A failed drop restores the original arcon, while a successful one leaves it
					// hidden, so each arcon is placed once.
					hitObj.SetActive ( true );
					SetCheckTimeNow ();
					SetDragInduceEff ();
				}
				
				moveArcon.SetActive ( false );
				isDrag = false;
				hitObj = null;
			} else {
				// A release over nothing is handled the same as a miss.
				failScenes[Random.Range ( 0 , failScenes.Length )].SetActive ( true );
				failSound.Play ();
				hitObj.SetActive ( true );
				SetCheckTimeNow ();
				SetDragInduceEff ();
				moveArcon.SetActive ( false );
				isDrag = false;
				hitObj = null;
			}
		}
		
		PlayWaitScene ();
	}
	
	void LiftOffCharacter () {
		character.GetComponent<ActorChar>().useGravity = true;
		// Unparents the character's parent from its own parent, leaving the character under that
		// parent.
		character.transform.parent.parent = null;
	}
	
	void RotateBalanceWholeBodyLeft () {
		// -0.5 is half a turn about y in iTween's turn units, spread over 3.7 seconds.
		iTween.RotateBy ( balanceWholeBody , iTween.Hash ( "y" , -0.5f , "time" , 3.7f ) );
		treeTurnSound01.Play ();
	}
	
	void RotateBalanceWholeBodyRight () {
		iTween.RotateBy ( balanceWholeBody , iTween.Hash ( "y" , 0.5f , "time" , 3.7f ) );
		treeTurnSound02.Play ();
	}
	
	void PlayWaitScene () {
		if ( checkTime + 10 < Time.time ) {
			waitScenes[Random.Range ( 0 , waitScenes.Length )].SetActive ( true );
			checkTime = System.Single.MaxValue;
		}
	}
	
	void StopWaitScene () {
		foreach ( GameObject waitScene in waitScenes ) {
			if ( waitScene.activeSelf ) {
				
				// Stops the audio of every step's actor, then ends this first active wait scene
				// and stops searching.
				foreach ( CutsceneStep step in waitScene.GetComponent<CutsceneMgr>().steps ) {
					step.actor.audio.Stop ();
				}
				
				waitScene.SendMessage ( "EndCutscene" , SendMessageOptions.DontRequireReceiver );
				
				break;
			}
		}
	}
	
	void JumpToBalance () {
		Vector3[] moveArray = new Vector3[5];
		// Offsets from a point 0.1 below the midpoint are slerped at t = 0.2 to 1.0, giving five
		// arc points that end on balanceJumpPos.
		Vector3 fixValue = ( Vector3.Lerp ( character.transform.position , balanceJumpPos.position , 0.5f ) - ( Vector3.up * 0.1f )  );
		
		for ( int j = 0 ; j < moveArray.Length ; j ++ ) {
			moveArray[j] = Vector3.Slerp ( ( character.transform.position - fixValue ) , ( balanceJumpPos.position - fixValue) , ( j + 1 ) * 0.2f ) + fixValue;
		}
		
		iTween.MoveTo ( character , iTween.Hash ( "path" , moveArray
		
		, "time" , jumpTime 
		
		, "easetype" , "linear"
		
		, "onupdate" , "OnJump"
		, "onupdatetarget" , gameObject
		
		, "oncomplete" , "EndJumpToBalance"
		, "oncompletetarget" , gameObject

		) );
		
		// The jump sound is timed to the landing, jumpTime after takeoff.
		Invoke ( "JumpSoundPlay" , jumpTime );
		
		iTween.Stop ( balance );
		iTween.Stop ( balancePointer );
		
		balanceAngleZ += 355.0f;
		balancePointerAngleZ += 270.0f;
		
		// Both rotations are delayed by jumpTime, so they start when the character lands.
		iTween.RotateTo ( balance , iTween.Hash ( "z" , balanceAngleZ , "time" , balanceMoveTime , "delay" , jumpTime ) );
		iTween.RotateTo ( balancePointer , iTween.Hash ( "z" , balancePointerAngleZ , "time" , balanceMoveTime , "delay" , jumpTime ) );
	}
	
	void JumpToGround () {
		Vector3[] moveArray = new Vector3[5];
		Vector3 fixValue = ( Vector3.Lerp ( character.transform.position , groundJumpPos.position , 0.5f ) -  ( Vector3.up * 0.1f ) );
		
		for ( int j = 0 ; j < moveArray.Length ; j ++ ) {
			moveArray[j] = Vector3.Slerp ( ( character.transform.position - fixValue ) , ( groundJumpPos.position - fixValue) , ( j + 1 ) * 0.2f ) + fixValue;
		}
		
		for ( int i = 0 ; i < arconDisappearEffs.Length ; i ++ ) {
			GameObject base_arconDisappearEff = Instantiate ( arconDisappearEffs[i] , arconDisappearEffs[i].transform.position , arconDisappearEffs[i].transform.rotation ) as GameObject;
			base_arconDisappearEff.SetActive ( true );
		}
		
		// The bound is arcons.Length, so stackedArcons must have at least that many entries.
		for ( int i = 0 ; i < arcons.Length ; i ++ ) {
			stackedArcons[i].SetActive ( false );
		}
		
		// The completion name must match EndJumpToGound as spelled, since iTween calls it by name
		// on this object.
		iTween.MoveTo ( character , iTween.Hash ( "path" , moveArray 
			
		, "time" , jumpTime 
		
		, "easetype" , "linear"
		
		, "onupdate" , "OnJump"
		, "onupdatetarget" , gameObject
		
		, "oncomplete" , "EndJumpToGound"
		, "oncompletetarget" , gameObject

		) );
		
		// Played at takeoff here, unlike JumpToBalance.
		JumpSoundPlay ();
		
		// Both tween back to z = 0, while balanceAngleZ and balancePointerAngleZ keep their
		// totals.
		iTween.RotateTo ( balance , iTween.Hash ( "z" , 0f , "time" , balanceMoveTime ) );
		iTween.RotateTo ( balancePointer , iTween.Hash ( "z" , 0f , "time" , balanceMoveTime ) );
	}
	
	void OnJump () {
		// Runs on every update of the jump tween; the completion callbacks clear the flag.
		character.GetComponent<Animator>().SetBool ( "Jump" , true );
	}
	
	void EndJumpToGound () {
		character.GetComponent<Animator>().SetBool ( "Jump" , false );
	}
	
	void EndJumpToBalance () {
		character.GetComponent<Animator>().SetBool ( "Jump" , false );
	}
	
	void JumpSoundPlay () {
		jumpSound.Play ();
	}
	
	void SetIsTouchEnable () {
		isTouchEnable = true;
		SetDragInduceEff ();
		SetCheckTimeNow ();
	}
	
	void SetIsTouchDisable () {
		isTouchEnable = false;
		OffDragInduceEff ();
		SetCheckTimeFloatMax ();
	}
	
	void SetCheckTimeNow () {
		checkTime = Time.time;
	}
	
	void SetCheckTimeFloatMax () {
		checkTime = System.Single.MaxValue;
	}
	
	void SetDragInduceEff () {
		// At most one hint clone exists; after OffDragInduceEff destroys it, Unity's null check
		// lets a new one be made.
		if ( dragInduceEffClone == null ) {
			dragInduceEffClone = Instantiate ( dragInduceEff , dragInduceEff.transform.position , dragInduceEff.transform.rotation ) as GameObject;
			dragInduceEffClone.SetActive ( true );
		}
	}

	void OffDragInduceEff () {
		if ( dragInduceEffClone != null ) {
			Destroy ( dragInduceEffClone );
		}
	}
}
