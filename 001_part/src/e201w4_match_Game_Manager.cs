/*
 * Runs the treasure-box selection scene as a state machine that Update advances once per frame.
 * Setup fills the camera rotation table, shuffles which slot each of the four boxes occupies, and
 * then shows the intro. Other objects call Set_eTouchListner and Enable_Touch to let the player
 * pick a box. Picking a box tweens the camera to that box's slot; on arrival, the match-game
 * camera is activated and the match-game controller receives Set_eSetup.
 * Return_Base_Camera_Position later brings the camera back, which leads to Arrived_Base and the
 * chosen box's opening effect. Set_eReStart then shows either the re-intro or, once four boxes are
 * picked, the ending.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class e201w4_match_Game_Manager : MonoBehaviour
{
	/// <summary>
	/// Starts in eSetup so the first Update performs setup. States that do one-shot work fall back
	/// to eStandBy, which waits for an external call.
	/// </summary>
	private e201w4_match_GameSTATE gameSTATE = e201w4_match_GameSTATE.eSetup ;
	private RaycastHit hit;
	private GameObject hitGameObject ;
	
	/// <summary>
	/// Holds a Ray boxed as object; it is cast back to Ray before the raycast.
	/// </summary>
	private System.Object ray ;
	
	private bool onTouch = false ;
	
	public Camera targetCamera ;
	public Camera matchGame_Camera ;
	public GameObject matchGame_Controller ;
	public GameObject[] treasure_Box ;
	public GameObject[] treasure_Box_Opened_Case ;
	public GameObject[] touch_Wait_Effect ;
	public GameObject Intro_Dialog;
	public GameObject ReIntro_Dialog ;
	public GameObject good_Dialog ;
	public GameObject ending_Dialog ;
	public GameObject[] camera_Positions ;
	public GameObject[] treasure_Positions ;
	/// <summary>
	/// Camera rotations indexed by slot number: entries 0 to 3 belong to the box slots, and entry 4
	/// is the base view used by Return_Base_Camera_Position. Filled during eSetup.
	/// </summary>
	private UnityScript.Lang.Array arrTreasure_CameraRotation = new UnityScript.Lang.Array() ;
	public GameObject[] success_Treasure_Effect ;
	/// <summary>
	/// Letter of the last box picked, "a" to "d"; Success_Open_Treasure maps it back to an index
	/// into success_Treasure_Effect.
	/// </summary>
	private string choice_Alphabet ;
	/// <summary>
	/// Counts the boxes still to be picked. Each successful pick decrements it, and Set_eReStart
	/// chooses the ending once it reaches 0.
	/// </summary>
	private int CompleteCount=4;
	
	// Use this for initialization
	public virtual void Start (){
	}
	
	// Update is called once per frame
	public virtual void Update (){
		GameState() ;
	}
	
	public virtual void GameState (){
		if( gameSTATE == e201w4_match_GameSTATE.eStandBy ){
		}else if( gameSTATE == e201w4_match_GameSTATE.eSetup ){
			
			// Runs once, because the state leaves eSetup in the same frame.
			System.GC.Collect() ;
			Resources.UnloadUnusedAssets() ;
			
			arrTreasure_CameraRotation.Push( new Vector3( 12.12874f, 235.7081f, 3.186371f) ) ;
			arrTreasure_CameraRotation.Push( new Vector3( 17.72321f, 247.1952f, 4.618958f) ) ;
			arrTreasure_CameraRotation.Push( new Vector3( 17.1373f, 262.02f, 4.590363f) ) ;
			arrTreasure_CameraRotation.Push( new Vector3( 12.01811f, 246.7249f, 1.742294f) ) ;
			arrTreasure_CameraRotation.Push( new Vector3( 19.07901f, 245.4202f, 4.370499f) ) ;
			
			
			// Done before eStart so the boxes sit in their shuffled slots before the intro
			// appears.
			Random_TreasureBox_Position() ;
			gameSTATE = e201w4_match_GameSTATE.eStart ;
			
		}else if( gameSTATE == e201w4_match_GameSTATE.eStart ){
			Intro_Dialog.SetActive( true ) ;
			gameSTATE = e201w4_match_GameSTATE.eStandBy ;
		}else if( gameSTATE == e201w4_match_GameSTATE.eReStart ){
			
			ReIntro_Dialog.SetActive( true ) ;
			
			gameSTATE = e201w4_match_GameSTATE.eStandBy ;
		}else if( gameSTATE == e201w4_match_GameSTATE.eOpen_Treasure ){
			
			Success_Open_Treasure() ;
			
			gameSTATE = e201w4_match_GameSTATE.eStandBy ;
		}else if( gameSTATE == e201w4_match_GameSTATE.eTouchListner ){
			// Unlike the other states, this one does not fall back to standby by itself; it polls
			// every frame until a box is picked.
			TouchListener() ;
		}else if( gameSTATE == e201w4_match_GameSTATE.eEnd ){
			
			ending_Dialog.SetActive( true ) ;
			
			gameSTATE = e201w4_match_GameSTATE.eStandBy ;
		}
	}
	
	
	public virtual void Set_eReStart (){
		if( CompleteCount > 0 ) gameSTATE = e201w4_match_GameSTATE.eReStart ;
		else  gameSTATE = e201w4_match_GameSTATE.eEnd ;
	}

	/// <summary>
	/// Returns the numbers 0 to size-1 in mixed order. Swapping keeps each value exactly once.
	/// Range with int bounds excludes the maximum, so i+1 lets the swap pick i itself.
	/// </summary>
	public virtual int[] Shuffle ( int size  ){
		int[] arr = new int[size] ;
		int temp ;
		int rnd ;
		int i ;
		for( i = 0 ; i < size ; i ++) arr[i] = i ;
		
		// Trace for size 3. Start with [0,1,2]; at i=0 the element swaps with itself. At i=1, rnd
		// comes from {0,1}; say 0, giving [1,0,2]. At i=2, rnd comes from {0,1,2}; say 1, giving
		// [1,2,0].
		for( i = 0 ; i < arr.Length ; i ++ ){
			rnd = UnityEngine.Random.Range(0 , i+1);
			temp = arr[rnd];
			arr[rnd] = arr[i];
			arr[i] = temp;
		}
		return arr ;
	}

	public virtual void Random_TreasureBox_Position (){
		int count = 0 ;
		int[] rndarr = new int[4] ;
		rndarr = Shuffle(4);
		
		foreach( GameObject go in treasure_Box ){
			// The kth box takes the kth shuffled value as its slot, so treasure_Box must hold at
			// most four boxes. The slot selects the box's position and rotation marker here, and
			// its camera view later.
			int camera_number = rndarr[count++] ;
			// Sent without DontRequireReceiver, so each box needs a receiver for
			// Set_myCamera_Number.
			go.gameObject.SendMessage( "Set_myCamera_Number", camera_number ) ;
			go.gameObject.transform.position = treasure_Positions[ camera_number ].gameObject.transform.position  ;
			go.gameObject.transform.localRotation = treasure_Positions[ camera_number ].gameObject.transform.localRotation  ;
		}
	}

	public virtual void Set_eTouchListner (){
		gameSTATE = e201w4_match_GameSTATE.eTouchListner ;
	}

	public virtual void TouchListener (){
		// Get Mouse Input info. and Save the point into the variable.
		// Using this function, This Script Control Player via mouse click!
		if( Input.GetMouseButtonDown( 0 ) && Get_Touch() ){
			
			ray = targetCamera.ScreenPointToRay (Input.mousePosition);
			// Casts through targetCamera, limited to 100 units.
			if(Physics.Raycast((Ray)ray, out hit, 100 ) ){
				
				if (Time.timeScale == 0) return ;  //overray crash prevention
				
				hitGameObject = hit.transform.gameObject;
				int camerapos_number = 0 ;
				// Boxes are recognized by object name, and each name is tied to a fixed
				// treasure_Box index (A=0 through D=3). The camera slot comes from that box's
				// shuffled number. Boxes already marked successful are skipped, so each box counts
				// once.
				if(hit.transform.name == "treasure_box_A"){
					if(hitGameObject.gameObject.GetComponent<e201w4_match_Treasure>().Get_Success()==false){
						hitGameObject.gameObject.GetComponent<e201w4_match_Treasure>().Set_Success();
						
						Disable_Touch() ;
						
						choice_Alphabet = "a" ;
						camerapos_number = treasure_Box[0].gameObject.GetComponent<e201w4_match_Treasure>().Get_myCamera_Number() ;
						
						// When the one-second move ends, iTween calls Arrived_Treansure on this
						// object; the rotation runs alongside it for the same time.
						iTween.MoveTo(targetCamera.gameObject, iTween.Hash("position",camera_Positions[camerapos_number].gameObject.transform.position,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","Arrived_Treansure", "oncompletetarget",this.gameObject));
						iTween.RotateTo(targetCamera.gameObject, iTween.Hash( "rotation",arrTreasure_CameraRotation[camerapos_number],"easeType",iTween.EaseType.linear,"time",1 ));
						
						good_Dialog.SetActive(true);
						hitGameObject.SendMessage("Set_Success");
						
						// For example, the fourth pick takes CompleteCount from 1 to 0, and the
						// next Set_eReStart goes to eEnd.
						CompleteCount-- ;
						
						gameSTATE = e201w4_match_GameSTATE.eStandBy ;
					}
				}else if(hit.transform.name == "treasure_box_B"){
					if(hitGameObject.gameObject.GetComponent<e201w4_match_Treasure>().Get_Success()==false){
						hitGameObject.gameObject.GetComponent<e201w4_match_Treasure>().Set_Success();
						
						Disable_Touch() ;
						
						choice_Alphabet = "b" ;
						camerapos_number = treasure_Box[1].gameObject.GetComponent<e201w4_match_Treasure>().Get_myCamera_Number() ;
						iTween.MoveTo(targetCamera.gameObject, iTween.Hash("position",camera_Positions[camerapos_number].gameObject.transform.position,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","Arrived_Treansure", "oncompletetarget",this.gameObject));
						iTween.RotateTo(targetCamera.gameObject, iTween.Hash( "rotation",arrTreasure_CameraRotation[camerapos_number],"easeType",iTween.EaseType.linear,"time",1 ));
						
						good_Dialog.SetActive(true);
						hitGameObject.SendMessage("Set_Success");
						
						CompleteCount-- ;
						
						gameSTATE = e201w4_match_GameSTATE.eStandBy ;
					}
				}else if(hit.transform.name == "treasure_box_C"){
					if(hitGameObject.gameObject.GetComponent<e201w4_match_Treasure>().Get_Success()==false){
						hitGameObject.gameObject.GetComponent<e201w4_match_Treasure>().Set_Success();
						
						Disable_Touch() ;
						
						choice_Alphabet = "c" ;
						camerapos_number = treasure_Box[2].gameObject.GetComponent<e201w4_match_Treasure>().Get_myCamera_Number() ;
						iTween.MoveTo(targetCamera.gameObject, iTween.Hash("position",camera_Positions[camerapos_number].gameObject.transform.position,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","Arrived_Treansure", "oncompletetarget",this.gameObject));
						iTween.RotateTo(targetCamera.gameObject, iTween.Hash( "rotation",arrTreasure_CameraRotation[camerapos_number],"easeType",iTween.EaseType.linear,"time",1 ));
						
						good_Dialog.SetActive(true);
						hitGameObject.SendMessage("Set_Success");
						
						CompleteCount-- ;
						
						gameSTATE = e201w4_match_GameSTATE.eStandBy ;
					}
				}else if(hit.transform.name == "treasure_box_D"){
					if(hitGameObject.gameObject.GetComponent<e201w4_match_Treasure>().Get_Success()==false){
						hitGameObject.gameObject.GetComponent<e201w4_match_Treasure>().Set_Success();
						
						Disable_Touch() ;
						
						choice_Alphabet = "d" ;
						camerapos_number = treasure_Box[3].gameObject.GetComponent<e201w4_match_Treasure>().Get_myCamera_Number() ;
						iTween.MoveTo(targetCamera.gameObject, iTween.Hash("position",camera_Positions[camerapos_number].gameObject.transform.position,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","Arrived_Treansure", "oncompletetarget",this.gameObject));
						iTween.RotateTo(targetCamera.gameObject, iTween.Hash( "rotation",arrTreasure_CameraRotation[camerapos_number],"easeType",iTween.EaseType.linear,"time",1 ));
						
						good_Dialog.SetActive(true);
						hitGameObject.SendMessage("Set_Success");
						
						CompleteCount-- ;
						
						gameSTATE = e201w4_match_GameSTATE.eStandBy ;
					}
				}
			}
		}
	}
	
	public virtual string Get_choice_Alphabet (){
		return choice_Alphabet.ToString() ;
	}
	
	
	/// <summary>
	/// Callback from the move tween started in TouchListener; it hands control to the match game.
	/// </summary>
	public virtual void Arrived_Treansure (){
		matchGame_Camera.gameObject.SetActive(true);
		matchGame_Controller.SendMessage("Set_eSetup");
	}
	
	/// <summary>
	/// Callback from the tween in Return_Base_Camera_Position; the next Update runs
	/// Success_Open_Treasure once.
	/// </summary>
	public virtual void Arrived_Base (){
		gameSTATE = e201w4_match_GameSTATE.eOpen_Treasure ;
		
	}

	/// <summary>
	/// Maps the letter to an index, "a" to 0 through "d" to 3; any other value shows nothing.
	/// </summary>
	public virtual void Success_Open_Treasure (){
		string alphabet = Get_choice_Alphabet() ;
		if( alphabet == "a" ){
			success_Treasure_Effect[0].SetActive(true);
		}else if( alphabet == "b" ){
			success_Treasure_Effect[1].SetActive(true);
		}else if( alphabet == "c" ){
			success_Treasure_Effect[2].SetActive(true);
		}else if( alphabet == "d" ){
			success_Treasure_Effect[3].SetActive(true);
		}
	}

	public virtual void Enable_Touch (){
		onTouch = true ;
		
		// Only boxes not yet successful get a wait effect, chosen by the box's slot number rather
		// than its array index.
		ON_Wait_Touch_Effect() ;
	}
	public virtual void Disable_Touch (){
		onTouch = false ;
		
		OFF_Wait_Touch_Effect() ;
	}
	public virtual bool Get_Touch (){
		return onTouch ;
	}

	public virtual void ON_Wait_Touch_Effect (){
		foreach( GameObject go in treasure_Box ){
			if( go.gameObject.GetComponent<e201w4_match_Treasure>().Get_Success() == false )
				touch_Wait_Effect[ go.gameObject.GetComponent<e201w4_match_Treasure>().Get_myCamera_Number() ].SetActive(true);
		}
	}

	public virtual void OFF_Wait_Touch_Effect (){
		// Turns off every effect, including those of boxes already opened.
		foreach( GameObject go in touch_Wait_Effect ){
			go.SetActive(false);
		}
	}

	public virtual void Return_Base_Camera_Position (){
		// Entry 4 of camera_Positions and arrTreasure_CameraRotation is the base view.
		iTween.MoveTo(targetCamera.gameObject, iTween.Hash("position",camera_Positions[4].gameObject.transform.position,"time",1,"easeType",iTween.EaseType.linear,"oncomplete","Arrived_Base", "oncompletetarget",this.gameObject));
		iTween.RotateTo(targetCamera.gameObject, iTween.Hash( "rotation",arrTreasure_CameraRotation[4],"easeType",iTween.EaseType.linear,"time",1 ));
	}

	public virtual void treasure_Box_Opened_Case_A (){
		// Rotates the lid object locally to 90 degrees on x over two seconds; the four methods
		// differ only in the index, A=0 to D=3.
		iTween.RotateTo(treasure_Box_Opened_Case[0], iTween.Hash("islocal", true, "x",90,"time",2,"delay",0));
	}

	public virtual void treasure_Box_Opened_Case_B (){
		iTween.RotateTo(treasure_Box_Opened_Case[1], iTween.Hash("islocal", true, "x",90,"time",2,"delay",0));
	}

	public virtual void treasure_Box_Opened_Case_C (){
		iTween.RotateTo(treasure_Box_Opened_Case[2], iTween.Hash("islocal", true, "x",90,"time",2,"delay",0));
	}

	public virtual void treasure_Box_Opened_Case_D (){
		iTween.RotateTo(treasure_Box_Opened_Case[3], iTween.Hash("islocal", true, "x",90,"time",2,"delay",0));
	}
}
