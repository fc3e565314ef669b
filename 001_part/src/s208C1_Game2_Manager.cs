/*
 * Runs a drag-and-drop matching round in which shells are dragged onto a sequence of outlines, one
 * outline at a time, and six correct placements end the round. Update polls a small state machine:
 * Set_eSetup clears progress and blocks touch, and the next two frames start a repeating idle
 * prompt and begin listening. Drag_Listener raycasts on press to pick a shell and moves it with
 * the pointer while held. On release it checks distance and colour against the current outline,
 * then either snaps the shell and advances or sends the shell home. After a match, touch stays off
 * until Next_Outline_Shell's scale tween calls Enable_Touch.
 */
using UnityEngine;

public class s208C1_Game2_Manager : MonoBehaviour {
	/// <summary>
	/// Starts in eStandBy, so nothing runs until Set_eSetup or Set_eTouchListner is called.
	/// </summary>
	epS208C1_Game2_GameSTATE gameSTATE = epS208C1_Game2_GameSTATE.eStandBy;

	RaycastHit hit;
	GameObject hitGameObject;
	/// <summary>
	/// Holds the Ray built on press; it is cast back to Ray for the physics query.
	/// </summary>
	System.Object ray;
	/// <summary>
	/// The grabbed shell, set on a press over a shell and cleared on the next release; while set, a
	/// new press does not pick.
	/// </summary>
	GameObject nowSelectObject;
	/// <summary>
	/// Set by any press that reaches the pick branch and cleared by a release with a selection;
	/// per-frame following needs both this flag and a selection.
	/// </summary>
	bool onMouseDrag;
	// 드래그할때 부드럽게 오브젝트 이동시키려면,
	Vector3 targetScreenPos;
	/// <summary>
	/// World-space gap between the shell and the pointer at grab time, added back every frame so
	/// the shell does not jump its centre under the pointer.
	/// </summary>
	Vector3 targetOffset;

	/// <summary>
	/// Read in eTouchListner; while false Drag_Listener is not called at all, so releases are not
	/// handled either.
	/// </summary>
	bool onTouch;
	/// <summary>
	/// Matches needed to finish; complateCount indexes shell_Outline and shell_Outline_Position, so
	/// both arrays need at least this many entries.
	/// </summary>
	int _TOTALCOMPLATECOUNT = 6;


	public GameObject[] shell_Positions;
	public GameObject[] shell_Red;
	public GameObject[] shell_Blue;

	/// <summary>
	/// Ordered targets: only shell_Outline[complateCount] is tested, so outlines are filled
	/// strictly in array order.
	/// </summary>
	public GameObject[] shell_Outline;
	public GameObject[] shell_Outline_Position;


	/// <summary>
	/// Index of the current outline and the number of matches so far; reset to 0 in eSetup.
	/// </summary>
	int complateCount;


	public Camera targetCamera;

	public GameObject[] success_Dialog;

	public GameObject[] Wait_Dialog;

	public GameObject ending_Dialog;
	public GameObject success_Effect;
	public AudioClip good_SE;
	public GameObject ending_Effect;
	public AudioClip ending_Sound;
	public GameObject ui_Object;
	public GameObject shell_Necklace;

	public GameObject guide_Hand;

	public AudioClip bad_SE;

	//================================================

	// Use this for initialization
	public void Start () {
	}

	// Update is called once per frame
	public void Update () {
		GameState();
	}


	//=============================================

	public void GameState () {
		switch(gameSTATE){
		case epS208C1_Game2_GameSTATE.eStandBy:
			break;
		case epS208C1_Game2_GameSTATE.eSetup:
			// Touch stays off after setup until Enable_Touch is called.
			Disable_Touch();

			nowSelectObject = null;
			complateCount = 0;


			gameSTATE=epS208C1_Game2_GameSTATE.eStart;
			break;
		case epS208C1_Game2_GameSTATE.eStart:
			// First idle prompt in 10 seconds; Play_Wait_Dialog reschedules itself, so it repeats
			// until cancelled.
			Invoke("Play_Wait_Dialog", 10);
			targetCamera.gameObject.SetActive( true );

			gameSTATE=epS208C1_Game2_GameSTATE.eTouchListner;
			break;
		case epS208C1_Game2_GameSTATE.eTouchListner:
			if( Get_Touch() )
				Drag_Listener();
			break;
		case epS208C1_Game2_GameSTATE.eEnd:

			break;
		}
	}


	public void Set_eSetup () {
		gameSTATE = epS208C1_Game2_GameSTATE.eSetup;
	}
	public void Set_eTouchListner () {
		gameSTATE = epS208C1_Game2_GameSTATE.eTouchListner;
	}


	public void Drag_Listener () {
		// A press only picks when nothing is already held.
		if( Input.GetMouseButtonDown(0) == true && nowSelectObject == null ) {
				// 카메라에서 마우스포인트 방향으로 씬에 레이저를 쏜다.
				ray = targetCamera.ScreenPointToRay(Input.mousePosition);
				
				onMouseDrag = true;
				
				// Any press cancels the pending idle prompt, and a release with a selection
				// re-arms it, so the prompt appears only after 10 idle seconds.
				CancelInvoke( "Play_Wait_Dialog" );
				
				// 씬에 오브젝트가 있는지 확인하고, 오브젝트 정보를 hitinfo에 전달해준다.
				if (Physics.Raycast ((Ray)ray, out hit, 50)) {
					
					if (hit.transform.gameObject.name == "shell_blue_UI" || hit.transform.gameObject.name == "shell_red_UI") {
						
						// When paused this returns before selecting, but onMouseDrag has already
						// been set.
						if( Time.timeScale == 0 )
							return;
						
						// 그동안 클릭해서 선택된 hit된 오브젝트 저장하기.
						nowSelectObject = hit.transform.gameObject;

						// 이미 클리어 된놈은 끌고다닐수 없게...
						if( nowSelectObject.gameObject.GetComponent<s208C1_Shell>().Get_Color() != "complate" ) {
							
							// 클릭했을때 뎁스값...
							float tmpdepth = 4.9f;
							
							// 뎁스를 맞춰줌...
							Vector3 tmp1 = nowSelectObject.gameObject.transform.position;
							// z 4.9 lifts the held shell slightly in front of placed shells, which
							// sit at 5.0.
							tmp1.z = tmpdepth;
							nowSelectObject.gameObject.transform.position = tmp1;
							
							// 마우스 드래그시에 대상 위치...
							targetScreenPos = targetCamera.WorldToScreenPoint(nowSelectObject.gameObject.transform.position);
							// Example: if the pointer maps to (1, 0, 4.9) on the saved depth and
							// the shell is at (1.2, 0.1, 4.9), the offset is (0.2, 0.1, 0).
							targetOffset = nowSelectObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
						}
					}
				}
				
		} else if( Input.GetMouseButtonUp(0) == true ) {
			if (nowSelectObject != null) {
				
				onMouseDrag = false;
				
				Invoke("Play_Wait_Dialog", 10);
				
				// 무사히 대상의 위치에 배달했으면...
				if( onTrigger_Distant(nowSelectObject.gameObject.transform.position, shell_Outline[complateCount].gameObject.transform.position) == true &&
				   shell_Outline[complateCount].GetComponent<s208C1_shell_Outline>().Get_Color() == nowSelectObject.gameObject.GetComponent<s208C1_Shell>().Get_Color() ) {
					// 이, 다음 시점까지 터치 금지...
					Disable_Touch();
					
					// 오브젝트에 들어갈 자리로 이동시키자..
					iTween.MoveTo(nowSelectObject.gameObject, shell_Outline_Position[complateCount].gameObject.transform.position, 0.2f);
					
					// 잘된 이팩트를 보여주자...
					GameObject v_g_temp = (GameObject)Instantiate(success_Effect, shell_Outline_Position[complateCount].gameObject.transform.position, success_Effect.gameObject.transform.rotation);										
					v_g_temp.SetActive(true);
					
					GetComponent<AudioSource>().PlayOneShot(good_SE);
					
					
					
					// 다 되었으니 원래 아웃라인을 없애고, 필요한놈만 보여줌...
					shell_Outline[complateCount].SetActive(false);
					
					
					// 실제 기능...
					switch (nowSelectObject.gameObject.GetComponent<s208C1_Shell>().Get_Color()) {
					case "red":
						// Marks this shell placed first, so the loop below skips it and activates
						// the first red shell not yet placed.
						nowSelectObject.gameObject.GetComponent<s208C1_Shell>().Set_Color("complate");
						foreach (GameObject owner in shell_Red) {
							if (owner.gameObject.GetComponent<s208C1_Shell>().Get_Color() != "complate") {
								owner.gameObject.SetActive(true);
								break;
							}
						}
						break;
					case "blue":
						nowSelectObject.gameObject.GetComponent<s208C1_Shell>().Set_Color("complate");
						foreach (GameObject owner in shell_Blue) {
							if (owner.gameObject.GetComponent<s208C1_Shell>().Get_Color() != "complate") {
								owner.gameObject.SetActive(true);
								break;
							}
						}
						break;
					}
					
					
					// 캠에다가 붙여진놈들을 캠보다 가까이 둠...
					float tmpdepth = 5.0f;
					Vector3 tmp1 = nowSelectObject.gameObject.transform.position;
					tmp1.z = tmpdepth;
					nowSelectObject.gameObject.transform.position = tmp1;
					
					// Turning off both colliders keeps later raycasts from hitting the placed
					// shell or the used outline.
					shell_Outline[complateCount].renderer.collider.enabled = false;
					nowSelectObject.gameObject.renderer.collider.enabled = false;
					
					// Example: the sixth match makes the count 6, so Ending_Game runs after 1
					// second instead of Next_Outline_Shell.
					complateCount ++;
					
					if( complateCount >= _TOTALCOMPLATECOUNT ) {
						Invoke("Ending_Game", 1);
					} else {
						Invoke("Next_Outline_Shell", 1);
					}
				} else {
					// A wrong drop tweens the shell back to its saved home and plays the error
					// sound.
					nowSelectObject.SendMessage( "gotoBackPosition" );
					GetComponent<AudioSource>().PlayOneShot(bad_SE);
				}
				
				// 그동안 보유했던 오브젝트 정보 clear해줌...
				nowSelectObject = null;
				
			}
		}
		
		// Runs every frame while held, including the frame of the press.
		if (nowSelectObject != null && onMouseDrag == true) {
			
			if( nowSelectObject.gameObject.GetComponent<s208C1_Shell>().Get_Color() != "complate" )
			{
				// 마우스 드래그시의 새로운 위치 > 뎁스값 변경됨...
				Vector3 currentScreenPos = new Vector3 (	Input.mousePosition.x,
				                                        Input.mousePosition.y,
				                                        targetScreenPos.z);
				// Projects the pointer onto the depth saved at grab time and re-applies the grab
				// offset.
				Vector3 newPos = targetCamera.ScreenToWorldPoint(currentScreenPos) + targetOffset;
				
				// 부드럽게 이동...
				nowSelectObject.gameObject.transform.position = newPos;
				
				
				// 이동시킨 오브젝트 position의 닙스값만 원위치... ( 계속 마우스 포지션 따라 닙스값 변경됨... )
				float tmp1 = newPos.z;
				Vector3 tmp2 = nowSelectObject.gameObject.transform.position;
				tmp2.z = tmp1;
				// 얘는 이동시킨 오브젝트 닙스값만 원위치...
				nowSelectObject.gameObject.transform.position = tmp2;
			}
		}			
	}


	public void Enable_Touch(){
		onTouch = true;
	}
	public void Disable_Touch(){
		onTouch = false;
	}
	public bool Get_Touch(){
		return onTouch;
	}
	//======================================================

	public void Play_Wait_Dialog () {
		// Rescheduling first keeps the prompt repeating every 10 seconds until CancelInvoke.
		Invoke("Play_Wait_Dialog", 10);
		
		// Random.Range with ints excludes the upper bound, so the index is always within
		// Wait_Dialog when it has entries.
		Wait_Dialog[ Random.Range(0, Wait_Dialog.Length) ].SetActive( true );

		// Only active shells get the pulse, and SizeUpAndDown itself skips placed ones.
		foreach (GameObject owner in shell_Red)
			if (owner.active == true)
				owner.gameObject.SendMessage( "SizeUpAndDown" );
		foreach (GameObject owner in shell_Blue)
			if (owner.active == true)
				owner.gameObject.SendMessage( "SizeUpAndDown" );
	}


	public bool onTrigger_Distant(Vector3 me, Vector3 target) {
		float result = 0.0f;
		// 포지션과의 거리를 측정
		result = Vector3.Distance(me, target);
		// Inclusive limit: a distance of 0.3 counts as a hit, 0.31 does not.
		return ( result <= 0.3f ) ? true : false;
	}


	public void Next_Outline_Shell () {
		// complateCount has already advanced, so this grows the next outline to 0.035 over 0.2
		// seconds and only then re-enables touch.
		iTween.ScaleTo(shell_Outline[complateCount].gameObject,
		               iTween.Hash(	"x", 0.035f,
		            			"y", 0.035f,
		            			"z", 0.035f,
		            			"time", 0.2f,
		            			"delay", 0,
		            			"oncomplete", "Enable_Touch",
		            			"oncompletetarget", gameObject)
		               );
	}
	public void Ending_Game () {
		// 맨 끝... 목줄을 다 만들었나...
		CancelInvoke( "Play_Wait_Dialog" );
		
		// Stops the idle prompt, then slides the UI down 3 units over 1.2 seconds after a 0.5
		// second delay before the reveal.
		iTween.MoveBy(ui_Object.gameObject,
		              iTween.Hash(	"y", -3,
		            			"time", 1.2f,
		            			"delay", 0.5f,
		            			"oncomplete", "Enable_Shell_Necklace",
		            			"oncompletetarget", gameObject)
		              );
	}

	public void Enable_Shell_Necklace () {
		GetComponent<AudioSource>().PlayOneShot(ending_Sound);
		shell_Necklace.SetActive(true);
		ending_Effect.SetActive(true);
		ending_Dialog.SetActive(true);
	}
}
