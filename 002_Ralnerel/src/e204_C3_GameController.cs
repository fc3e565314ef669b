/*
 * Runs a two-round drag-and-drop puzzle. Two different puzzle indices from 0 to 3 are drawn, and
 * the first puzzle's four UI pieces are shuffled onto example slots. Update then turns a press
 * into picking up a piece, a hold into dragging it and highlighting the 3D mesh under the pointer,
 * and a release into SuccessAction or FailAction, which compares names. Those two methods set
 * one-shot flags and restart the TimeCheck coroutine, which waits, clears the flag, and then
 * either re-enables touch, brings in the second puzzle or finishes. gameCount selects ranPuzzle01
 * or ranPuzzle02 throughout, and an idle timer in Update starts WaitCheck to show a waiting
 * prompt.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class e204_C3_GameController : MonoBehaviour {

    /// <summary>
    /// Index 0 is activated when round one ends and index 2 when round two ends.
    /// </summary>
    public GameObject[] cameraMoveAction;
    public GameObject guideDialog; //설명대화창
    /// <summary>
    /// Indexed by puzzle number; the entry for the finished puzzle is shown after its fourth piece
    /// is placed.
    /// </summary>
    public GameObject[] successDialog;
    /// <summary>
    /// WaitCheck picks entry 0 or 1 at random.
    /// </summary>
    public GameObject[] waitDialog; //기다림 대사
    public GameObject completeDialog; //끝 대화
	public GameObject dontObjCorrect; //퍼즐 완성 후 끌려다니는 오브젝트

	/// <summary>
	/// The completed-puzzle arrays are indexed by piece number (selectNum), so each placed piece
	/// turns on its own finished part.
	/// </summary>
	public GameObject[] correctAirplane; //퍼즐1완성된 것
	public GameObject[] correctBoat; //퍼즐2완성된 것
	public GameObject[] correctCar; //퍼즐3완성된 것
	public GameObject[] correctTrain; //퍼즐4완성된 것
	/// <summary>
	/// correctObj and puzzleMeshCollider are indexed by puzzle number; only the two drawn entries
	/// are activated and moved.
	/// </summary>
	public GameObject[] correctObj;
	public GameObject[] puzzleMeshCollider;

	/// <summary>
	/// The mesh arrays share piece indices with the ui arrays; during a drag, the mesh whose index
	/// matches the hovered name gets its alpha raised.
	/// </summary>
	public GameObject[] meshAirPlane; //메쉬가진 오브젝트 1
	public GameObject[] meshBoat; //메쉬가진 오브젝트 2
	public GameObject[] meshCar; //메쉬가진 오브젝트 3
	public GameObject[] meshTrain; //메쉬가진 오브젝트 4

	public GameObject effGuideHand; //가이드 손
	public GameObject[] uiPuzzle;
	/// <summary>
	/// Piece names must equal the names of the 3D targets, because every match in Update compares
	/// the piece's name with the name of the hit object.
	/// </summary>
	public GameObject[] uiAirplane;
	public GameObject[] uiBoat;
	public GameObject[] uiCar;
	public GameObject[] uiTrain;
	/// <summary>
	/// Index 0 belongs to round one and index 1 to round two; TimeCheck swaps each for the matching
	/// effGuideLine02 entry.
	/// </summary>
	public GameObject[] effGuideLine; //라인 가이드
	public GameObject[] effGuideLine02; //라인 가이드
	/// <summary>
	/// Entry 0 is the destination used by CameraMoveActionPos and entry 1 the one used by
	/// CameraOriginalPos.
	/// </summary>
	public Transform[] downCameraPos; //카메라 내려올 때와 돌아갈 때 오브젝트 포지션
	public Transform dontObjPos; //아이템 포지션
	public GameObject dontObj; //도큐먼트 잡아줄 오브젝트

	/// <summary>
	/// The 3D ray is cast through cam3D to find targets, while ray and hit below are cast through
	/// cam to pick UI pieces.
	/// </summary>
	Ray ray3D;
	RaycastHit hit3D;
	GameObject hitObj3D;

	Ray ray;
	RaycastHit hit;
	GameObject hitObj;

	public Camera cam;
	public Camera cam3D;
	
	/// <summary>
	/// Gates both picking up pieces and the idle timer; SuccessAction and FailAction clear it, and
	/// TimeCheck sets it again.
	/// </summary>
	public bool isTouchEnable = false;
	public bool isTouchMove = false;

	/// <summary>
	/// Rebuilt every drag frame through the held piece's current position, so the piece keeps its
	/// depth.
	/// </summary>
	Plane objPlane;
	GameObject target;
	float distance;

	/// <summary>
	/// Four layout slots shared by both rounds; slot i receives piece number[i].
	/// </summary>
	public Transform[] examplePos;
	public Transform puzzlePosUp;
	public Transform puzzlePosDown;

	public GameObject uiMoveObj;
	/// <summary>
	/// Entry 0 is the destination of ItemViewMovePos and entry 1 the destination of
	/// ItemViewBackMove.
	/// </summary>
	public Transform[] itemBackPos;

	/// <summary>
	/// One-shot signals for TimeCheck, which checks them in a fixed order and clears each before it
	/// waits.
	/// </summary>
	private bool successActionDelay;
	bool successDelay;
	private bool failActionDelay;
	bool itemBackDelayBool;
	bool endActionBool;

	/// <summary>
	/// Pieces placed in the current round; reaching 4 ends the round, and it is reset to 0 only
	/// after round one.
	/// </summary>
	int successCount;
	/// <summary>
	/// 0 during round one, 1 during round two, and 2 after the end sequence starts.
	/// </summary>
	int gameCount;

	/// <summary>
	/// Index of the held piece in the current ui array; it also indexes tempExamplePos and the
	/// completed-puzzle arrays.
	/// </summary>
	int selectNum;

	private int ranPuzzle01;
	private int ranPuzzle02;
	/// <summary>
	/// Marks which target index last triggered the drag sound, so the sound is started once per
	/// move onto a new target.
	/// </summary>
	private bool[] soundCheckBool = new bool[4];

	//========================사운드======================
	public GameObject failSound;
	public GameObject lineSound;
	public GameObject successSound;
	public GameObject touchSound;
	public GameObject ui_MoveSound;
	public GameObject waitSound;
	public GameObject dragSound;

    /// <summary>
    /// Holds a permutation of 0 to 3 built by Rearrangement.
    /// </summary>
    int[] number = new int[4];
	public Transform[] itemBackPos_First;
	private Vector3 originalScale;

	bool bWaitAction = false;
	bool bWaiting = false;
	/// <summary>
	/// Seconds of idle time, while touch is enabled, before WaitCheck shows a prompt.
	/// </summary>
	public float waitActionDelay;
	/// <summary>
	/// Starts at MaxValue so the idle comparison in Update cannot pass until Update first resets
	/// it.
	/// </summary>
	private float checkTime = float.MaxValue;
	private float r,g,b,a;
	/// <summary>
	/// Resting position of each piece, indexed by piece number rather than slot, which FailAction
	/// uses to send a dropped piece back.
	/// </summary>
	Vector3[] tempExamplePos = new Vector3[4];

    public e204_C3_GameController()
    {
        
    }
	
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}

	/// <summary>
	/// Draws two puzzle indices that never match. A tie is redrawn from a range that leaves out the
	/// tied value; for example, a tie at 1 is redrawn from [2,4) and gives 2 or 3, and a tie at 2
	/// gives 0 or 1. Random.Range with int bounds excludes the upper bound.
	/// </summary>
	void RandomPuzzleNumber()
	{
		ranPuzzle01 = UnityEngine.Random.Range(0, 4);
		ranPuzzle02 = UnityEngine.Random.Range(0, 4);

		if(ranPuzzle01 == ranPuzzle02){
			switch(ranPuzzle02){
			case 0:
				ranPuzzle02 = UnityEngine.Random.Range(1, 4);
				break;
			case 1:
				ranPuzzle02 = UnityEngine.Random.Range(2, 4);
				break;
			case 2:
				ranPuzzle02 = UnityEngine.Random.Range(0, 2);
				break;
			case 3:
				ranPuzzle02 = UnityEngine.Random.Range(0, 3);
				break;
			}
		}
	
		Debug.Log("ranPuzzle01 :: " + ranPuzzle01);
		Debug.Log("ranPuzzle02 :: " + ranPuzzle02);

		//퍼즐 상하단에 배치 
		puzzleMeshCollider[ranPuzzle01].SetActive(true);
		puzzleMeshCollider[ranPuzzle02].SetActive(true);
		correctObj[ranPuzzle01].SetActive(true);
		correctObj[ranPuzzle02].SetActive(true);

		// The round-one puzzle goes to the upper position and the round-two puzzle to the lower
		// one.
		puzzleMeshCollider[ranPuzzle01].transform.position = puzzlePosUp.position;
		puzzleMeshCollider[ranPuzzle02].transform.position = puzzlePosDown.position;
		correctObj[ranPuzzle01].transform.position = puzzlePosUp.position;
		correctObj[ranPuzzle02].transform.position = puzzlePosDown.position;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Must run before ExampleSetting, which reads ranPuzzle01.
		RandomPuzzleNumber();
		ExampleSetting(this.ranPuzzle01);

		originalScale = uiAirplane[0].transform.localScale;
		guideDialog.SetActive(true);
	}

	/// <summary>
	/// 플레이어에게 일정시간 동안 아무 움직임이 없을 경우 기다린다는 멘트 출력. 다른 액션시 일정시간 뒤 다시 재생.
	/// </summary>
	void Update()
	{
		// While touch is disabled, checkTime is reset every frame, so the idle clock counts only
		// from the moment touch becomes enabled. For example, with waitActionDelay 5 and touch
		// enabled at t=10, the prompt fires at about t=15 unless a drop disables touch first.
		if (isTouchEnable == true)
		{
			if (Time.time > checkTime + waitActionDelay)
			{
				bWaitAction = true;		// 대기 액션
				SetCheckTimeNow();		// 대기 체크 시간 리셋

				// Stopping by name before starting keeps only one WaitCheck loop running.
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else
		{
			SetCheckTimeNow();			// 대기 체크 시간 리셋
		}

		// A press picks a piece only if the ray from the UI camera hits, within 100 units, an
		// object whose name matches one of the current puzzle's four pieces.
		if(Input.GetMouseButtonDown(0) == true && isTouchEnable == true)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				hitObj = hit.transform.gameObject;
				
				Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
				
				// Turning the object off first means the next SetActive(true) enables it again
				// even if it was still active.
				touchSound.SetActive(false);
				touchSound.SetActive(true);
				
				int tempNum = 0;
				
				if(gameCount == 0)
				{
					tempNum = ranPuzzle01;
				}
				else
				{
					tempNum = ranPuzzle02;
				}
				
				switch(tempNum)
				{
				case 0:
					// The loop scans all four pieces, so if two pieces shared a name the last one
					// would be selected. The held piece is scaled up to 2 and its collider
					// disabled until FailAction restores it.
					for(int i=0; i<4; i++)
					{
						if(uiAirplane[i].name == hitObj.name)
						{
							target = uiAirplane[i];
							selectNum = i;
							
							target.transform.collider.enabled = false;
							
							iTween.ScaleTo(uiAirplane[i],iTween.Hash("time",0.5f,
							                                         "x",2,
							                                         "y",2,
							                                         "z",2,
							                                         "easetype",iTween.EaseType.easeOutExpo));
							
							isTouchMove = true;
						}
					}
					break;
				case 1:
					for(int i=0; i<4; i++)
					{
						if(uiBoat[i].name == hitObj.name)
						{
							target = uiBoat[i];
							selectNum = i;
							
							target.transform.collider.enabled = false;
							
							iTween.ScaleTo(uiBoat[i],iTween.Hash("time",0.5f,
							                                     "x",2,
							                                     "y",2,
							                                     "z",2,
							                                     "easetype",iTween.EaseType.easeOutExpo));
							
							isTouchMove = true;
						}
					}
					break;
				case 2:
					for(int i=0; i<4; i++)
					{
						if(uiCar[i].name == hitObj.name)
						{
							target = uiCar[i];
							selectNum = i;
							
							target.transform.collider.enabled = false;
							
							iTween.ScaleTo(uiCar[i],iTween.Hash("time",0.5f,
							                                    "x",2,
							                                    "y",2,
							                                    "z",2,
							                                    "easetype",iTween.EaseType.easeOutExpo));
							
							isTouchMove = true;
						}
					}
					break;
				case 3:
					for(int i=0; i<4; i++)
					{
						if(uiTrain[i].name == hitObj.name)
						{
							target = uiTrain[i];
							selectNum = i;
							
							target.transform.collider.enabled = false;
							
							iTween.ScaleTo(uiTrain[i],iTween.Hash("time",0.5f,
							                                      "x",2,
							                                      "y",2,
							                                      "z",2,
							                                      "easetype",iTween.EaseType.easeOutExpo));
							
							isTouchMove = true;
						}
					}
					break;
				}
			}
		}
		
		// The hold only runs after a successful press has set target and isTouchMove.
		if(Input.GetMouseButton(0) == true && isTouchMove == true && target != null)
		{
			target.collider.enabled = false;
			
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(target != null)
			{
				Debug.Log("MoveTouch MoveTouch ::"+ target.name);
				// The plane's normal points along the z axis, so the pointer ray meets it at the
				// piece's current z. The piece therefore slides in x and y only.
				objPlane = new Plane(Vector3.back, target.transform.position);
				ray = cam.ScreenPointToRay(Input.mousePosition);
				
				objPlane.Raycast(ray, out distance);
				
				Vector3 rayPoint = ray.GetPoint(distance);
				Vector3 objPos = new Vector3(rayPoint.x, rayPoint.y ,rayPoint.z);;
				
				target.transform.position = objPos;
			}
			
			// A second ray through cam3D finds the target under the pointer, separately from the
			// UI camera used for the piece.
			ray3D = cam3D.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray3D, out hit3D, 100))
			{
				hitObj3D = hit3D.transform.gameObject;
				
				Debug.Log("MoveTouch hitObj3D ::" + hitObj3D.name);
				
				int tempNum = 0;
				
				if(gameCount == 0)
				{
					tempNum = ranPuzzle01;
				}
				else
				{
					tempNum = ranPuzzle02;
				}
				
				switch(tempNum)
				{
				case 0:
					for(int i=0; i<4; i++)
					{
						// The matching mesh is set to alpha 0.8 and every other mesh to 0.5, using
						// a transparent shader so the alpha shows. The drag sound starts only when
						// this index was not already flagged; for example, hovering target 2 plays
						// it once, staying on 2 does not replay it, and moving to 1 plays it
						// again.
						if(uiAirplane[i].name == hitObj3D.name)
						{
							meshAirPlane[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
							
							if(soundCheckBool[i] == false)
							{
								dragSound.SetActive(true);
								
								for(int a=0; a<4; a++)
								{
									if(i == a)
									{
										soundCheckBool[a] = true;
									}
									else
									{
										soundCheckBool[a] = false;
									}
								}
							}
							
							r = meshAirPlane[i].renderer.material.color.r;
							g = meshAirPlane[i].renderer.material.color.g;
							b = meshAirPlane[i].renderer.material.color.b;
							meshAirPlane[i].renderer.material.color = new Color(r,g,b,0.8f);
						}
						else
						{
							meshAirPlane[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
							
							r = meshAirPlane[i].renderer.material.color.r;
							g = meshAirPlane[i].renderer.material.color.g;
							b = meshAirPlane[i].renderer.material.color.b;
							meshAirPlane[i].renderer.material.color = new Color(r,g,b,0.5f);
						}
					}
					break;
				case 1:
					for(int i=0; i<4; i++)
					{
						if(uiBoat[i].name == hitObj3D.name)
						{
							if(soundCheckBool[i] == false)
							{
								dragSound.SetActive(true);
								
								for(int a=0; a<4; a++)
								{
									if(i == a)
									{
										soundCheckBool[a] = true;
									}
									else
									{
										soundCheckBool[a] = false;
									}
								}
							}
							
							meshBoat[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
							
							r = meshBoat[i].renderer.material.color.r;
							g = meshBoat[i].renderer.material.color.g;
							b = meshBoat[i].renderer.material.color.b;
							meshBoat[i].renderer.material.color = new Color(r,g,b,0.8f);
						}
						else
						{
							meshBoat[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
							
							r = meshBoat[i].renderer.material.color.r;
							g = meshBoat[i].renderer.material.color.g;
							b = meshBoat[i].renderer.material.color.b;
							meshBoat[i].renderer.material.color = new Color(r,g,b,0.5f);
						}
					}
					break;
				case 2:
					for(int i=0; i<4; i++)
					{
						if(uiCar[i].name == hitObj3D.name)
						{
							meshCar[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
							
							if(soundCheckBool[i] == false)
							{
								dragSound.SetActive(true);
								
								for(int a=0; a<4; a++)
								{
									if(i == a)
									{
										soundCheckBool[a] = true;
									}
									else
									{
										soundCheckBool[a] = false;
									}
								}
							}
							
							r = meshCar[i].renderer.material.color.r;
							g = meshCar[i].renderer.material.color.g;
							b = meshCar[i].renderer.material.color.b;
							meshCar[i].renderer.material.color = new Color(r,g,b,0.8f);
						}
						else
						{
							meshCar[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
							
							r = meshCar[i].renderer.material.color.r;
							g = meshCar[i].renderer.material.color.g;
							b = meshCar[i].renderer.material.color.b;
							meshCar[i].renderer.material.color = new Color(r,g,b,0.5f);
						}
					}
					break;
				case 3:
					for(int i=0; i<4; i++)
					{
						if(uiTrain[i].name == hitObj3D.name)
						{
							meshTrain[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
							
							if(soundCheckBool[i] == false)
							{
								dragSound.SetActive(true);
								
								for(int a=0; a<4; a++)
								{
									if(i == a)
									{
										soundCheckBool[a] = true;
									}
									else
									{
										soundCheckBool[a] = false;
									}
								}
							}
							
							r = meshTrain[i].renderer.material.color.r;
							g = meshTrain[i].renderer.material.color.g;
							b = meshTrain[i].renderer.material.color.b;
							meshTrain[i].renderer.material.color = new Color(r,g,b,0.8f);
						}
						else
						{
							meshTrain[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
							
							r = meshTrain[i].renderer.material.color.r;
							g = meshTrain[i].renderer.material.color.g;
							b = meshTrain[i].renderer.material.color.b;
							meshTrain[i].renderer.material.color = new Color(r,g,b,0.5f);
						}
					}
					break;
				}
			}
		}
		
		// A drop over empty space hits nothing, so FailAction returns the piece to its place.
		if(Input.GetMouseButtonUp(0) == true && isTouchMove == true)
		{
			// A drop counts as correct only when the 3D object under the pointer has the same name
			// as the held piece; the correct piece is hidden and its completed counterpart shown
			// by SuccessAction.
			ray3D = cam3D.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray3D, out hit3D, 100))
			{
				hitObj3D = hit3D.transform.gameObject;
				
				Debug.Log("hitObj3D.name hitObj3D.name ::" + hitObj3D.name);
				
				int tempNum = 0;
				
				if(gameCount == 0)
				{
					tempNum = ranPuzzle01;
				}
				else
				{
					tempNum = ranPuzzle02;
				}
				
				switch(tempNum)
				{
				case 0:
					if(uiAirplane[selectNum].name == hitObj3D.name)
					{
						uiAirplane[selectNum].SetActive(false);
						
						SuccessAction();
					}
					else
					{
						FailAction();
					}
					break;
				case 1:
					if(uiBoat[selectNum].name == hitObj3D.name)
					{
						uiBoat[selectNum].SetActive(false);
						
						SuccessAction();
					}
					else
					{
						FailAction();
					}
					break;
				case 2:
					if(uiCar[selectNum].name == hitObj3D.name)
					{
						uiCar[selectNum].SetActive(false);
						
						SuccessAction();
					}
					else
					{
						FailAction();
					}
					break;
				case 3:
					if(uiTrain[selectNum].name == hitObj3D.name)
					{
						uiTrain[selectNum].SetActive(false);
						
						SuccessAction();
					}
					else
					{
						FailAction();
					}
					break;
				}
				
				// After any drop onto an object, every mesh of the current puzzle goes back to
				// alpha 0.5 and all drag-sound flags are cleared.
				switch(tempNum)
				{
				case 0:
					for(int i=0; i<4; i++)
					{
						meshAirPlane[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
						
						for(int a=0; a<4; a++)
						{
							soundCheckBool[a] = false;
						}
						
						r = meshAirPlane[i].renderer.material.color.r;
						g = meshAirPlane[i].renderer.material.color.g;
						b = meshAirPlane[i].renderer.material.color.b;
						meshAirPlane[i].renderer.material.color = new Color(r,g,b,0.5f);
					}
					break;
				case 1:
					for(int i=0; i<4; i++)
					{
						meshBoat[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
						
						for(int a=0; a<4; a++)
						{
							soundCheckBool[a] = false;
						}
						
						r = meshBoat[i].renderer.material.color.r;
						g = meshBoat[i].renderer.material.color.g;
						b = meshBoat[i].renderer.material.color.b;
						meshBoat[i].renderer.material.color = new Color(r,g,b,0.5f);
					}
					break;
				case 2:
					for(int i=0; i<4; i++)
					{
						meshCar[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
						
						for(int a=0; a<4; a++)
						{
							soundCheckBool[a] = false;
						}
						
						r = meshCar[i].renderer.material.color.r;
						g = meshCar[i].renderer.material.color.g;
						b = meshCar[i].renderer.material.color.b;
						meshCar[i].renderer.material.color = new Color(r,g,b,0.5f);
					}
					break;
				case 3:
					for(int i=0; i<4; i++)
					{
						meshTrain[i].renderer.material.shader = Shader.Find("Transparent/Diffuse");
						
						for(int a=0; a<4; a++)
						{
							soundCheckBool[a] = false;
						}
						
						r = meshTrain[i].renderer.material.color.r;
						g = meshTrain[i].renderer.material.color.g;
						b = meshTrain[i].renderer.material.color.b;
						meshTrain[i].renderer.material.color = new Color(r,g,b,0.5f);
					}
					break;
				}
			}
			else
			{
				FailAction();
			}
		}
	}

	/// <summary>
	/// Slides the piece panel in and then, through TimeCheck, records piece positions and enables
	/// touch. In the shown code this is the only way the first round's touch gets turned on.
	/// </summary>
	void ItemViewMovePos()
	{
		ui_MoveSound.SetActive(true);

		iTween.MoveTo(uiMoveObj,iTween.Hash("position", itemBackPos[0].position,
		                                    "time",0.5f,
		                                    "easetype",iTween.EaseType.linear));


		itemBackDelayBool = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/// <summary>
	/// Reverses ItemViewMovePos using the second back position, without touching any flags.
	/// </summary>
	void ItemViewBackMove()
	{
		ui_MoveSound.SetActive(true);

		iTween.MoveTo(uiMoveObj,iTween.Hash("position", itemBackPos[1].position,
		                                    "time",0.5f,
		                                    "easetype",iTween.EaseType.linear));
	}

	/// <summary>
	/// Disables touch at once so no second drop is processed until TimeCheck re-enables it.
	/// </summary>
	void SuccessAction()
	{	
		successCount++;

		isTouchEnable = false;
		isTouchMove = false;

		successSound.SetActive(true);

		if(gameCount == 0)
		{
			switch(ranPuzzle01)
			{
			case 0:
				correctAirplane[selectNum].SetActive(true);
				break;
			case 1:
				correctBoat[selectNum].SetActive(true);
				break;
			case 2:
				correctCar[selectNum].SetActive(true);
				break;
			case 3:
				correctTrain[selectNum].SetActive(true);
				break;
			}
		}
		else
		{
			switch(ranPuzzle02)
			{
			case 0:
				correctAirplane[selectNum].SetActive(true);
				break;
			case 1:
				correctBoat[selectNum].SetActive(true);
				break;
			case 2:
				correctCar[selectNum].SetActive(true);
				break;
			case 3:
				correctTrain[selectNum].SetActive(true);
				break;
			}
		}
		
		// On the fourth piece, round one hands off to the round-two sequence and round two to the
		// end sequence. gameCount is incremented in both cases, so after round one the touch code
		// reads ranPuzzle02.
		if(successCount == 4)
		{					
			if(gameCount == 0)
			{
				effGuideLine[0].SetActive(true);
				
				lineSound.SetActive(true);
				successCount = 0;
				
				successDialog[ranPuzzle01].SetActive(true);

				puzzleMeshCollider[ranPuzzle01].SetActive(false);
				successActionDelay = true;

				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");
			}
			else
			{
          		effGuideLine[1].SetActive(true);
				
				lineSound.SetActive(true);
				
				Debug.Log("EndAction");

				successDialog[ranPuzzle02].SetActive(true);
				
				puzzleMeshCollider[ranPuzzle02].SetActive(false);
				
				endActionBool = true;
				
				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");
			}
			
			gameCount++;
		}
		else
		{
			// Fewer than four pieces placed, so touch returns after TimeCheck's short wait.
			successDelay = true;
			
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
		}
	}
	
	/// <summary>
	/// Sends the held piece back to its recorded resting position at scale 1 over 0.5 s, restores
	/// its collider, and re-enables touch 0.6 s later through TimeCheck.
	/// </summary>
	void FailAction()
	{
		isTouchEnable = false;

		failSound.SetActive(true);

		iTween.MoveTo(target,iTween.Hash("position", tempExamplePos[selectNum],
		                                 "time",0.5f,
		                                 "easeType",iTween.EaseType.linear));

		iTween.ScaleTo(target, iTween.Hash("time",0.5f,
		                                   "x", 1,
		                                   "y", 1,
		                                   "z", 1,
		                                   "easetype",iTween.EaseType.easeOutExpo));
		
		target.transform.collider.enabled = true;
		
		failActionDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/// <summary>
	/// Shuffles the pieces, then puts piece number[i] at slot i. For example, with number
	/// {2,0,3,1}, piece 2 goes to slot 0 and piece 1 to slot 3.
	/// </summary>
	void ExampleSetting(int RandomPuzzleNum)
	{
		Rearrangement();
		uiPuzzle[RandomPuzzleNum].SetActive(true);

		switch(RandomPuzzleNum)
		{
		case 0:
			for(int i=0; i<4; i++)
			{
				uiAirplane[number[i]].transform.position = examplePos[i].position;
			}
			break;
		case 1:
			for(int i=0; i<4; i++)
			{
				uiBoat[number[i]].transform.position = examplePos[i].position;
			}
			break;
		case 2:
			for(int i=0; i<4; i++)
			{
				uiCar[number[i]].transform.position = examplePos[i].position;
			}
			break;
		case 3:
			for(int i=0; i<4; i++)
			{
				uiTrain[number[i]].transform.position = examplePos[i].position;
			}
			break;
		}
	}

	/// <summary>
	/// Records positions by piece index so that tempExamplePos[selectNum] is the held piece's own
	/// position, whatever slot it was given.
	/// </summary>
	void TempTransPosition(int RandomPuzzleNum)
	{
		switch(RandomPuzzleNum)
		{
		case 0:
			for(int i=0; i<4; i++)
			{
				tempExamplePos[i] = uiAirplane[i].transform.position;
			}
			break;
		case 1:
			for(int i=0; i<4; i++)
			{
				tempExamplePos[i] = uiBoat[i].transform.position;
			}
			break;
		case 2:
			for(int i=0; i<4; i++)
			{
				tempExamplePos[i] = uiCar[i].transform.position;
			}
			break;
		case 3:
			for(int i=0; i<4; i++)
			{
				tempExamplePos[i] = uiTrain[i].transform.position;
			}
			break;
		}
	}
		
	int getRandomNumber()
	{
		return UnityEngine.Random.Range(0 , 4);
	}
	
	/// <summary>
	/// Starts from 0,1,2,3 and swaps each entry with a random index from 0 to 3. Because only swaps
	/// are made, the result is always a permutation; for example, the draws 2,2,0,3 turn {0,1,2,3}
	/// into {1,2,0,3}.
	/// </summary>
	void Rearrangement()
	{		
		for(int i=0; i<4; i++)
		{
			number[i] = i;
		}

		for(int i=0; i< number.Length; i++)
		{
			int j = getRandomNumber();
			int tmp = number[j];
			
			number[j] = number[i];
			number[i] = tmp;
		}
	}

	void DontObjActionPos()
	{
	}

	void Game02Action()
	{
		ExampleSetting(ranPuzzle02);
	}

	/// <summary>
	/// Moves the second puzzle's objects to the first camera position in 0.5 s.
	/// </summary>
	void CameraMoveActionPos(int randomPuzzleNum)
	{
		iTween.MoveTo(correctObj[randomPuzzleNum], iTween.Hash("position", downCameraPos[0],
		                                             "time",0.5f,
		                                             "easeType",iTween.EaseType.linear));

		iTween.MoveTo(puzzleMeshCollider[randomPuzzleNum], iTween.Hash("position", downCameraPos[0],
		                                             "time",0.5f,
		                                             "easeType",iTween.EaseType.linear));
	}

	/// <summary>
	/// Moves the puzzle's objects to the second camera position over 1 s.
	/// </summary>
	void CameraOriginalPos(int randomPuzzleNum)
	{
		iTween.MoveTo(correctObj[randomPuzzleNum], iTween.Hash("position", downCameraPos[1],
		                                             "time",1.0f,
		                                             "easeType",iTween.EaseType.linear));
		
		iTween.MoveTo(puzzleMeshCollider[randomPuzzleNum], iTween.Hash("position", downCameraPos[1],
		                                             "time",1.0f,
		                                             "easeType",iTween.EaseType.linear));
	}

	/// <summary>
	/// 일정시간 후 터치무브 
	/// </summary>
	/// <returns>The check.</returns>
	IEnumerator TimeCheck()
	{
		// Each frame the first set flag in this order is handled. Since every caller stops and
		// restarts this coroutine, a new call during a wait drops the rest of the earlier branch,
		// whose flag is already cleared.
		while(true)
		{
			if(successActionDelay == true)
			{
				successActionDelay = false;
				// Round-one ending: after 0.6 s the guide line is swapped and the panel slid back,
				// and after another 0.6 s the second puzzle is lowered and its pieces laid out.
				// Touch is not re-enabled here.
				yield return new WaitForSeconds(0.6f);
				
				effGuideLine[0].SetActive(false);
                effGuideLine02[0].SetActive(true);
				
				ItemViewBackMove();

				yield return new WaitForSeconds(0.6f);
				
				cameraMoveAction[0].SetActive(true);

				CameraMoveActionPos(ranPuzzle02);

				Game02Action();
			}
		
			else if(successDelay == true)
			{
				successDelay = false;
				yield return new WaitForSeconds(0.6f);
				
				isTouchEnable = true;
			}
		
			else if(failActionDelay == true)
			{	
				failActionDelay = false;
				yield return new WaitForSeconds(0.6f);

				isTouchEnable = true;
			}

			else if(itemBackDelayBool == true)
			{
				itemBackDelayBool = false;
				yield return new WaitForSeconds(0.6f);
				
				// The 0.6 s wait outlasts the 0.5 s slide in ItemViewMovePos, so the positions
				// recorded here are taken after that slide ends.
				if(gameCount == 0)
				{
					TempTransPosition(ranPuzzle01);
				}
				else
				{
					TempTransPosition(ranPuzzle02);
				}
				
				yield return new WaitForSeconds(0.2f);
				
				effGuideHand.SetActive(true);
				
				isTouchEnable = true;
			}

			else if(endActionBool == true)
			{
				endActionBool = false;
				yield return new WaitForSeconds(0.6f);
				
				effGuideLine[1].SetActive(false);
				effGuideLine02[1].SetActive(true);
				
				ItemViewBackMove();
			
				yield return new WaitForSeconds(0.6f);
				
				// End sequence: the final camera object is activated, the second puzzle is moved
				// back, and dontObjCorrect is kept alive across scene loads.
				cameraMoveAction[2].SetActive(true);
				
				CameraOriginalPos(ranPuzzle02);

				GameObject.DontDestroyOnLoad(dontObjCorrect);
			}
			yield return null;
		}

	}

	/// <summary>
	/// 일정시간 후 기다림 오브제
	/// </summary>
	/// <returns>The check.</returns>
	IEnumerator WaitCheck()
	{
		// Idles until Update sets bWaitAction. It then shows one of the two wait dialogs with the
		// sound and guide hand, and 0.8 s later resets checkTime so the next prompt comes a full
		// waitActionDelay after that.
		while (true)
		{
			if (bWaitAction == true)
			{
				bWaitAction = false;
				
				int ran = UnityEngine.Random.Range(0, 2);
				
				waitDialog[ran].SetActive(true);
				
				//Sound
				waitSound.SetActive(true);
				effGuideHand.SetActive(true);

				yield return new WaitForSeconds(0.8f);

				SetCheckTimeNow();
			}
			
			yield return null;
		}
	}
}
