/*
 * Runs a card-decorating game as a state machine on step: in step 0 the player taps a card, which
 * flies to cardMiddlePos, and in steps 1 to 5 items from the current ui_items set are dragged onto
 * it, with step 5 choosing a song. A step ends when playCnt reaches playNum[step]; iTween
 * completion callbacks then chain MoveItemBackOutCam, Explain and MoveItemBackInCam, and
 * SetIsTouchEnable reopens input. After step 5 the card returns to its back position, and after
 * loopNum cards GatherChosenCards and PlayEndScene finish the game. Wait cutscenes play after 10
 * idle seconds.
 */
using UnityEngine;

public class CardDecoGameCon : MonoBehaviour {

	public GameObject[] cards;
	/// <summary>
	/// Indexed like cards: item clones placed on the card at index i are parented under
	/// itemsParentInCards[i].
	/// </summary>
	public GameObject[] itemsParentInCards;
	
	/// <summary>
	/// Indexed by step; MoveItemBackInCam shows only ui_itemsParent[step] and hides the rest.
	/// </summary>
	public GameObject[] ui_itemsParent;
	public GameObject[] ui_items01;
	public GameObject[] ui_items02;
	public GameObject[] ui_items03;
	public GameObject[] ui_items04;
	public GameObject[] ui_items05;
	/// <summary>
	/// Item set for the current step, switched by Explain; drag hits are matched against it, and in
	/// step 5 its index also selects the song in songs.
	/// </summary>
	private GameObject[] ui_items;
	
	public GameObject ui_itemback;
	public GameObject blackPlane;
	
	public GameObject startScene;
	public GameObject dragTutorialScene;
	public GameObject[] waitScenes;
	public GameObject songDragTutorialScene;
	public GameObject[] openCardScenes;
	public GameObject endScene;
	public GameObject[] cardTouchInduceEffs;
	public GameObject dragInduceEff;
	private GameObject dragInduceEffClone;
	public GameObject[] successEffs;
	
	private GameObject hitCard;
	private GameObject hitItem;
	
	public Transform cardMiddlePos;
	public Transform[] cardBackPositions;
	
	/// <summary>
	/// Path i carries chosenCards[i] in GatherChosenCards, so it needs at least loopNum entries.
	/// </summary>
	public LcPath[] cardEndMoveLcPaths;
	/// <summary>
	/// Card finished in each loop, stored at index loopCnt when a song is dropped in step 5; Start
	/// reallocates it to loopNum slots.
	/// </summary>
	public GameObject[] chosenCards;
	
	/// <summary>
	/// Successful drops needed to finish each drag step, indexed by step.
	/// </summary>
	public int[] playNum;

	public AudioSource bgm;
	public AudioSource[] songs;
	public AudioSource dragSound;
	public AudioSource dragEndSound;
	public AudioSource[] successSounds;
	
	public Camera cam2D;
	public Camera cam3D;
	
	private bool isTouchEnable = false;
	private bool isDrag = false;
	
	/// <summary>
	/// 0 selects a card, 1 to 5 are drag steps, and a value above 5 means the current card is
	/// finished.
	/// </summary>
	private int step = 0;
	private int playCnt = 0;
	private int loopCnt = 0;
	private int loopNum = 2;
	
	private int hitCardIndex;
	private int hitItemIndex;
	private Vector3 hitCardOriginPos;
	private Vector3 hitItemOriginPos;
	
	private Ray ray;
	private RaycastHit hit;
	
	/// <summary>
	/// Time of the last touch-enable or drop; float.MaxValue switches the idle check off, since
	/// MaxValue + 10 rounds back to MaxValue and is never below Time.time.
	/// </summary>
	private float checkTime = System.Single.MaxValue;
	private float cardMoveTime = 2.0f;
	private float blackPlaneMoveValue = 1.5f;
	
	void Start () {
		
		chosenCards = new GameObject[loopNum];
		Input.multiTouchEnabled = false;
		
		PlayStartScene ();
	}
	
	void Update () {
		
		switch ( step ) {
			
			case 0:
				//select player's card
				if ( Input.GetMouseButtonDown (0) && isTouchEnable ) {
					
					ray = cam3D.ScreenPointToRay ( Input.mousePosition );
					
					if ( Physics.Raycast ( ray , out hit ) ) {
						
						hitCard = hit.transform.gameObject;
					
						for (int i = 0; i < cards.Length; i ++){
							if ( hitCard == cards[i] ){
								
								foreach ( AudioSource successSound in successSounds ) {
									successSound.Play ();
								}
							
								OffInduceEffs ();
								// Input stays off until the card has arrived and the first step
								// has been set up.
								SetIsTouchDisable ();
							
								StopWaitScene ();
							
								// The depth passed to ScreenToWorldPoint is the z distance from
								// cam2D to the first success effect, so spawned effects sit under
								// the pointer in that effect's plane.
								Vector3 pos = cam2D.ScreenToWorldPoint ( new Vector3 ( Input.mousePosition.x , Input.mousePosition.y , Mathf.Abs ( successEffs[0].transform.position.z - cam2D.transform.position.z ) ) );
								SetSuccessEffs ( pos );
								
								hitCardIndex = i;
								hitCardOriginPos = hitCard.transform.position;
								// Step becomes 1 before the tween starts, so the Explain callback
								// below runs with step 1 and sets up the first frame drag.
								step ++;
								
								iTween.MoveBy ( blackPlane , iTween.Hash ( "y" , - blackPlaneMoveValue , "time" , cardMoveTime / 2 , "delay" , 0.5f , "space" , Space.World ) );
								
								// Integer Random.Range excludes the upper bound, so this picks 0
								// or 1.
								int moveTypeNum = Random.Range ( 0 , 2 );
								switch ( moveTypeNum ) {
									
									case 0:
										
										//move by moveto and rotate by rotateby
										iTween.MoveTo ( hitCard , iTween.Hash ( "position" , cardMiddlePos.position , "time" , cardMoveTime , "oncomplete" , "Explain" , "oncompletetarget" , gameObject ) );
										// iTween RotateBy amounts are in full turns, so the card
										// spins twice about z while it travels.
										iTween.RotateBy ( hitCard , iTween.Hash ( "amount" , new Vector3 ( 0 , 0 , 2 ) , "time" , cardMoveTime ) );
										break;
										
									case 1:
										
										//move by moveto and rotate by moveto (curve)
										Vector3[] moveArray = new Vector3[5];
										// fixValue is the midpoint of start and target lowered by
										// 0.1; slerping the two offsets around it bends the path
										// into an arc instead of a straight line.
										Vector3 fixValue = ( Vector3.Lerp ( hitCard.transform.position , cardMiddlePos.position , 0.5f ) - ( 0.1f * Vector3.up )  );
										
										for ( int j = 0 ; j < moveArray.Length ; j ++ ) {
											// t runs 0.2, 0.4, 0.6, 0.8, 1.0, so the first point
											// is already past the start and the last point is
											// exactly cardMiddlePos.
											moveArray[j] = Vector3.Slerp ( ( hitCard.transform.position - fixValue ) , ( cardMiddlePos.position - fixValue) , ( j + 1 ) / 5.0f ) + fixValue;
										}
										
										iTween.MoveTo ( hitCard , iTween.Hash ( "path" , moveArray , "time" , cardMoveTime ) );
										iTween.RotateBy ( hitCard , iTween.Hash ( "amount" , new Vector3 ( 2 , 0 , 0 ) , "time" , cardMoveTime , "oncomplete" , "Explain" , "oncompletetarget" , gameObject ) );
										break;
								}
								break;
							}
						}
					}
				}
				break;
				
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
				//drag player's card's item to right place
				if ( Input.GetMouseButtonDown (0) && isTouchEnable ) {
					
					ray = cam2D.ScreenPointToRay ( Input.mousePosition );
					
					if ( Physics.Raycast ( ray , out hit ) ) {
						
						// hitItem and its origin are recorded for any hit, but dragging starts
						// only if the object is in the current ui_items.
						hitItem = hit.transform.gameObject;
						hitItemOriginPos = hitItem.transform.position;
						
						for ( int i = 0 ; i < ui_items.Length ; i ++ ) {
							if ( hitItem == ui_items[i] ) {
								
								OffInduceEffs ();
								
								StopWaitScene ();
								
								hitItemIndex = i;
								
								isDrag = true;
								
								// In the song step, picking an item previews its song: all songs
								// and bgm stop and songs[i] plays, so songs must line up with
								// ui_items05.
								if ( step == 5 ){
									for ( int j = 0 ; j < songs.Length ; j ++ ){
										songs[j].Stop ();
									}
									bgm.Stop ();
									songs[i].Play ();
								}
								break;
							}
						}
					}
				} else if ( Input.GetMouseButton (0) && isDrag ){
					if ( dragEndSound.isPlaying ){
						dragSound.Stop ();
					}
					if ( !dragSound.isPlaying ) {
						dragSound.Play ();
					}
					
					// Uses the item's current screen depth, so it follows the pointer in x and y
					// while its distance from cam2D stays fixed.
					hitItem.transform.position = cam2D.ScreenToWorldPoint ( new Vector3 ( Input.mousePosition.x , Input.mousePosition.y , cam2D.WorldToScreenPoint ( hitItem.transform.position ).z ) );
					
				} else if ( Input.GetMouseButtonUp (0) && isDrag ) {
					ray = cam3D.ScreenPointToRay ( Input.mousePosition );
					
					dragSound.Stop ();
					dragEndSound.Play ();
					
					// Every release re-arms the idle timer and the hint, whether or not the drop
					// lands.
					SetCheckTimeNow ();
					SetInduceEffs ();
					
					// A drop counts when the cam3D ray hits the chosen card or any object whose
					// name contains sticker_.
					if ( Physics.Raycast ( ray , out hit ) ) {
						//dragging card
						
						if ( hit.transform.gameObject == hitCard || hit.transform.gameObject.name.Contains( "sticker_" ) ) {
						
							foreach ( AudioSource successSound in successSounds ) {
								successSound.Play ();
							}
							
							playCnt ++;
						
							//dont creat new item when step5
							if ( step < 5 ){
							
								Vector3 pos = cam2D.ScreenToWorldPoint ( new Vector3 ( Input.mousePosition.x , Input.mousePosition.y , Mathf.Abs ( successEffs[0].transform.position.z - cam2D.transform.position.z ) ) );
								SetSuccessEffs ( pos );
							
							
								GameObject cloneItem = null;
							
								// Step 1 places frames: item 0 snaps to Frame01_Pos, item 1 to
								// Frame02_Pos at 2.1 times scale, and any other item lands at the
								// hit point.
								if ( step == 1 ){
									if ( hitItemIndex == 0 ) {
										cloneItem = Instantiate ( hitItem , hitCard.transform.FindChild ( "card" ).FindChild ( "card_open" ).FindChild ( "Frame01_Pos" ).position , hitItem.transform.rotation ) as GameObject;
									} else if ( hitItemIndex == 1 ) {
										cloneItem = Instantiate ( hitItem , hitCard.transform.FindChild ( "card" ).FindChild ( "card_open" ).FindChild ( "Frame02_Pos" ).position , hitItem.transform.rotation ) as GameObject;
										cloneItem.transform.localScale *= 2.1f;
									} else {
										float offset = 0.001f;
										// Each later drop is offset further along -z, e.g. 0.003
										// on the third drop, so newer items do not share the depth
										// of older ones.
										cloneItem = Instantiate ( hitItem , hit.point - Vector3.forward * playCnt * offset , hitItem.transform.rotation ) as GameObject;
									}
									cloneItem.transform.parent = itemsParentInCards[hitCardIndex].transform;
									cloneItem.transform.localEulerAngles = new Vector3 ( 90 , 0 , 0 );
									
									// Hiding the source lets each frame item be placed once;
									// Explain reactivates them all when step 1 begins again.
									hitItem.SetActive ( false );
									
								} else {
									cloneItem = Instantiate ( hitItem , hit.point , hitItem.transform.rotation ) as GameObject;
									
									if ( step == 4 && hit.transform.gameObject.name.Contains( "sticker_" ) ) {
										// Dropped on a sticker in step 4, the clone is shifted by
										// half of that sticker's collider depth along -z.
										cloneItem.transform.position -= Vector3.forward * hit.transform.collider.bounds.size.z / 2;
									}
									
									cloneItem.transform.parent = itemsParentInCards[hitCardIndex].transform;
									cloneItem.transform.localEulerAngles = new Vector3 ( 90 , 180 , 0 );
									
								}
							
								// Applied after parenting, so the halving acts on the local scale
								// the clone has under the card parent.
								cloneItem.transform.localScale *= 0.5f;
							
							} else if ( step == 5 ){
							
								songs[hitItemIndex].Play ();
								// Recording the card here feeds GatherChosenCards after the last
								// loop.
								chosenCards[loopCnt] = hitCard;
							
							}
						
							// e.g. with playNum[2] = 3, the third successful drop in step 2 moves
							// the game to step 3.
							if ( playCnt == playNum[step] ) {
							
								step ++;
								playCnt = 0;
							
							
								// For a new step of 5 or less, the slide-out's callback runs
								// Explain for that step, and input stays off until Explain's path
								// enables it again.
								MoveItemBackOutCam ();
								SetIsTouchDisable ();
							
								//step progress
							
								if ( step > 5 ) {
									
									// A disabled collider keeps the finished card out of step 0
									// raycasts and out of the touch hints in SetInduceEffs.
									hitCard.collider.enabled = false;
									
									loopCnt ++;
									
									openCardScenes[hitCardIndex].SetActive ( true );
									
									bgm.Pause ();
									// -1/6 of a turn, i.e. -60 degrees about x; RotateCardLoop
									// starts the endless y spin halfway through.
									iTween.RotateBy ( hitCard , iTween.Hash ( "x" , - 1f / 6f , "time" , cardMoveTime ) );
									Invoke ( "RotateCardLoop" , cardMoveTime / 2 );
									
									iTween.MoveBy ( blackPlane , iTween.Hash ( "y" , blackPlaneMoveValue , "time" , cardMoveTime / 2 , "space" , Space.World ) );
								
									if ( loopCnt < loopNum ) {
										// The card waits the song clip's full length before moving
										// back; the next round starts from PlayStartScene when the
										// move completes.
										iTween.MoveTo ( hitCard , iTween.Hash ( "position" , cardBackPositions[hitCardIndex].position , "time" , cardMoveTime , "delay" , songs[hitItemIndex].clip.length , "oncomplete" , "PlayStartScene" , "oncompletetarget" , gameObject ) );
									} else {
										// After the last card, the return move ends in
										// GatherChosenCards instead.
										iTween.MoveTo ( hitCard , iTween.Hash ( "position" , cardBackPositions[hitCardIndex].position , "time" , cardMoveTime , "delay" , songs[hitItemIndex].clip.length , "oncomplete" , "GatherChosenCards" , "oncompletetarget" , gameObject ) );
									}
									
									// Cleared after the tweens are set up; RotateCardLoop
									// therefore reaches the card through hitCardIndex.
									hitCard = null;
								
									if ( loopCnt < loopNum ) {
										step = 0;
										
										// Later replays of these cutscenes skip their SpeechTo,
										// TalkTo and MoveTo steps; the step objects are changed in
										// place, so the change stays on those components.
										foreach ( CutsceneStep startSceneStep in startScene.GetComponent<CutsceneMgr>().steps ) {
											if ( startSceneStep.action == CutsceneStep.Action.SpeechTo || startSceneStep.action == CutsceneStep.Action.TalkTo || startSceneStep.action == CutsceneStep.Action.MoveTo ) {
												startSceneStep.action = CutsceneStep.Action.NoOp ;
											}
										}
									
										foreach ( CutsceneStep dragSceneStep in dragTutorialScene.GetComponent<CutsceneMgr>().steps ) {
											if ( dragSceneStep.action == CutsceneStep.Action.SpeechTo || dragSceneStep.action == CutsceneStep.Action.TalkTo || dragSceneStep.action == CutsceneStep.Action.MoveTo ) {
												dragSceneStep.action = CutsceneStep.Action.NoOp ;
											}
										}
									
										foreach ( CutsceneStep songDragSceneStep in songDragTutorialScene.GetComponent<CutsceneMgr>().steps ) {
											if ( songDragSceneStep.action == CutsceneStep.Action.SpeechTo || songDragSceneStep.action == CutsceneStep.Action.TalkTo || songDragSceneStep.action == CutsceneStep.Action.MoveTo ) {
												songDragSceneStep.action = CutsceneStep.Action.NoOp ;
											}
										}
									}
								}
							}
						}
					}
					// Runs for every release: the dragged item returns to where it was picked up,
					// success or not.
					hitItem.transform.position = hitItemOriginPos;
					hitItem = null;
				
					isDrag = false;
				}
				break;
		}
		
		PlayBGM ();
		PlayWaitScene ();
	}
	
	/// <summary>
	/// Sets up the step just entered: it chooses ui_items for steps 1 to 5, then either slides the
	/// item panel in or, for steps 1 and 5, starts a tutorial cutscene instead.
	/// </summary>
	void Explain () {
		switch ( step ) {
			
			//select player's card
			case 0:
				break;
				
			//first frame drag step
			case 1:
				ui_items = ui_items01;
								
				// Frame items hidden during an earlier loop come back here.
				foreach ( GameObject ui_item in ui_items ) {
					ui_item.SetActive ( true );
				}
				break;
				
			//second frame drag step
			case 2:
				ui_items = ui_items02;
				break;
				
			//dragging sticker step
			case 3:
				ui_items = ui_items03;
				break;
				
			//stamp step
			case 4:
				ui_items = ui_items04;
				break;
				
			//song step
			case 5:
				ui_items = ui_items05;
				break;
		}
		
		//display ui items in cam
		switch ( step ) {
			case 0:
			case 2:
			case 3:
			case 4:
				MoveItemBackInCam ();
				break;
			case 1:
				dragTutorialScene.SetActive ( true );
				break;
			case 5:
				songDragTutorialScene.SetActive ( true );
				break;
		}
	}
	
	/// <summary>
	/// Slides ui_itemback 1 unit along -x and enables touch when the slide completes;
	/// ui_itemsParent needs an entry for every step that reaches here.
	/// </summary>
	void MoveItemBackInCam () {
		//display ui
		for ( int i = 0 ; i < ui_itemsParent.Length ; i ++ ) {
			ui_itemsParent[i].SetActive ( false );
		}
		ui_itemsParent[step].SetActive ( true );
		
		iTween.MoveBy ( ui_itemback , iTween.Hash ( "x" , -1f , "time" , cardMoveTime / 2 , "space" , Space.World , "oncomplete" , "SetIsTouchEnable" , "oncompletetarget" , gameObject ) );
	}
	
	void MoveItemBackOutCam () {
		//unabled ui
		if ( step <= 5 ) {
			iTween.MoveBy ( ui_itemback , iTween.Hash ( "x" , 1f , "time" , cardMoveTime / 2 , "space" , Space.World , "oncomplete" , "Explain" , "oncompletetarget" , gameObject ) );
		} else {
			iTween.MoveBy ( ui_itemback , iTween.Hash ( "x" , 1f , "time" , cardMoveTime / 2 , "space" , Space.World ) );
		}
	}
	
	void PlayStartScene () {
		startScene.SetActive ( true );
	}
	
	/// <summary>
	/// Moves each chosen card along its path, and slides every card not in chosenCards 3 units
	/// along x, toward +x if it sits at x &lt;= 0 and toward -x otherwise.
	/// </summary>
	void GatherChosenCards () {
		for ( int i = 0 ; i < chosenCards.Length ; i ++ ) {
			iTween.MoveTo ( chosenCards[i] , iTween.Hash ( "path" , cardEndMoveLcPaths[i].forms , "time" , cardMoveTime * 2 ) );
		}
		
		for ( int i = 0 ; i < cards.Length ; i ++ ) {
			for ( int j = 0 ; j < chosenCards.Length ; j ++ ) {
				// The inner loop reaches its last index without breaking only when cards[i]
				// matches no chosen card; e.g. with two chosen cards, j == 1 without a match marks
				// it unchosen.
				if ( cards[i] == chosenCards[j] ) {
					break;
				} else {
					if ( j == chosenCards.Length-1 ) {
						if ( cards[i].transform.position.x <= 0 ) {
							iTween.MoveBy ( cards[i] , iTween.Hash ( "x" , 3f , "time" , cardMoveTime , "oncomplete" , "PlayEndScene" , "oncompletetarget" , gameObject ) );
						} else {
							iTween.MoveBy ( cards[i] , iTween.Hash ( "x" , -3f , "time" , cardMoveTime , "oncomplete" , "PlayEndScene" , "oncompletetarget" , gameObject ) );
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Every unchosen card's slide calls this; the activeSelf check activates the end scene only on
	/// the first call.
	/// </summary>
	void PlayEndScene () {
		if ( !endScene.activeSelf ) {
			endScene.SetActive ( true );
		}
	}
	
	void PlayWaitScene () {
		// e.g. checkTime = 20 fires once Time.time passes 30; the reset to MaxValue stops it
		// firing again until the timer is re-armed.
		if ( checkTime + 10 < Time.time ) {
			waitScenes[Random.Range ( 0 , waitScenes.Length )].SetActive ( true );
			SetCheckTimeFloatMax ();
		}
	}
	
	/// <summary>
	/// Ends the first active wait scene found: it sends EndCutscene, stops the audio of its first
	/// step's actor, then returns.
	/// </summary>
	void StopWaitScene () {
		foreach ( GameObject waitScene in waitScenes ) {
			if ( waitScene.activeSelf ) {
				
				waitScene.SendMessage ( "EndCutscene" , SendMessageOptions.DontRequireReceiver );
				
				foreach ( CutsceneStep step in waitScene.GetComponent<CutsceneMgr>().steps ) {
					step.actor.audio.Stop ();
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Background music restarts only when neither bgm nor any song is playing, so a previewed or
	/// chosen song is not played over.
	/// </summary>
	void PlayBGM () {
		if ( bgm.isPlaying ) {
			return;
		} else {
			for ( int i = 0 ; i < songs.Length ; i ++ ) {
				if ( songs[i].isPlaying ) {
					return;
				}
			}
			bgm.Play ();
		}
	}
	
	/// <summary>
	/// Step 0 lights the touch hint of each card whose collider is still enabled; other steps keep
	/// one drag hint clone, created only if none exists.
	/// </summary>
	void SetInduceEffs () {
		switch ( step ){
			case 0:
				for (int i = 0 ; i < cards.Length ; i ++ ){
					if ( cards[i].collider.enabled ) {
						cardTouchInduceEffs[i].SetActive ( true );
					}
				}
				break;
			
			default:
				if ( dragInduceEffClone == null ) {
					dragInduceEffClone = Instantiate ( dragInduceEff , dragInduceEff.transform.position , dragInduceEff.transform.rotation ) as GameObject;
					dragInduceEffClone.SetActive ( true );
				}
				break;
		}
	}
	
	void OffInduceEffs () {
		switch ( step ){
			case 0:
				for (int i = 0 ; i < cards.Length ; i ++ ){
					cardTouchInduceEffs[i].SetActive ( false );
				}
				break;
			
			default:
				if ( dragInduceEffClone != null ) {
					Destroy ( dragInduceEffClone );
				}
				break;
		}
	}
	
	void SetSuccessEffs ( Vector3 pos ) {
		foreach ( GameObject successEff in successEffs ) {
			GameObject cloneSuccessEff = Instantiate ( successEff , pos , successEff.transform.rotation ) as GameObject;
			cloneSuccessEff.SetActive ( true );
		}
	}
	
	void RotateCardLoop () {
		// iTween counts in turns: one full y turn every 10 seconds, looping without end.
		iTween.RotateBy ( cards[hitCardIndex] , iTween.Hash ( "y" , 1f , "time" , 10f , "looptype" , "loop" , "easetype" , "linear" ) );
	}
	
	/// <summary>
	/// Also re-arms the idle timer, so a wait scene starts 10 seconds after input opens if nothing
	/// is dropped.
	/// </summary>
	void SetIsTouchEnable () {
		isTouchEnable = true;
		SetInduceEffs ();
		SetCheckTimeNow ();
	}
	
	void SetIsTouchDisable () {
		isTouchEnable = false;
		OffInduceEffs ();
		SetCheckTimeFloatMax ();
	}
	
	void SetCheckTimeNow () {
		checkTime = Time.time;
	}
	
	void SetCheckTimeFloatMax () {
		checkTime = System.Single.MaxValue;
	}
}
