/*
 * Runs a drag-and-drop puzzle whose content set is picked by playCnt (0, 1 or 2: teddy, ball or
 * car). GameSetting copies that set's arrays, scenes and materials into shared working fields,
 * shuffles the UI piece positions and shows the start scene. Update handles mouse down on a UI
 * piece, dragging with destination highlighting, and release, where a destination sharing the
 * piece's name is a match; hits and misses play random success or fail cutscenes. A checkTime
 * stamp triggers a wait cutscene after ten idle seconds, and CompletePuzzleMove clears the set
 * once every piece has flown into place.
 */
using UnityEngine;

public class PuzzleDragGame_e_lv1_Review_2nd_C1 : MonoBehaviour
{
	public GameObject npcMagicLamp;
	public GameObject mainCam;
	public GameObject ship;
	
	public GameObject[] objsParents;
	public GameObject[] ui_ObjsParents;
	
	public GameObject[] teddyPuzzles;
	public GameObject[] ballPuzzles;
	public GameObject[] carPuzzles;
	
	public GameObject[] teddyPuzzleDests;
	public GameObject[] ballPuzzleDests;
	public GameObject[] carPuzzleDests;

	public GameObject[] ui_TeddyPuzzles;
	public GameObject[] ui_BallPuzzles;
	public GameObject[] ui_CarPuzzles;
	
	public GameObject teddyPuzzleClear;
	public GameObject ballPuzzleClear;
	public GameObject carPuzzleClear;
	
	public GameObject effSignTeddy;
	public GameObject effSignBall;
	public GameObject effSignCar;
	
	public GameObject dragInduceEff;
	
	public GameObject teddyStartScene;
	public GameObject ballStartScene;
	public GameObject carStartScene;
	
	public GameObject[] teddySuccessScenes;
	public GameObject[] ballSuccessScenes;
	public GameObject[] carSuccessScenes;
	
	public GameObject teddyFinalSuccessScene;
	public GameObject ballFinalSuccessScene;
	public GameObject carFinalSuccessScene;
	
	public GameObject[] teddyFailScenes;
	public GameObject[] ballFailScenes;
	public GameObject[] carFailScenes;
	
	public GameObject[] teddyWaitScenes;
	public GameObject[] ballWaitScenes;
	public GameObject[] carWaitScenes;
	
	public GameObject teddyEndScene;
	public GameObject ballEndScene;
	public GameObject carEndScene;
	
	public GameObject effFleecyClouds;

	public Transform npcLampUpPos;
	public Transform npcLampDownPos;
	public Transform mainCamOriginTransform;
	public Transform shipOriginTransform;

	public AudioSource clickSound;
	public AudioSource dragSound;
	public AudioSource successSound;
	public AudioSource failSound;

	public Material teddyOriginMat;
	public Material ballOriginMat;
	public Material carOriginMat;

	public Material teddyFocusMat;
	public Material ballFocusMat;
	public Material carFocusMat;

	public Camera cam2d;
	
	private Ray ray;
	private RaycastHit hit;

	/// <summary>
	/// float.MaxValue switches idle timing off, because checkTime+10 then never falls below
	/// Time.time and no wait scene plays.
	/// </summary>
	private float checkTime = float.MaxValue;

	/// <summary>
	/// Starts false, and only SetTouchEnable sets it true, so no piece can be picked up before that
	/// method is called.
	/// </summary>
	private bool isTouchEnable;

	private bool isDrag;
	
	private int playCnt;
	
	private int correctCnt;
	private int puzzleMoveCnt;

	/// <summary>
	/// A field rather than a loop local: after a click it keeps the clicked piece's position in
	/// ui_PuzzleArray, which the release branch uses to pick the matching puzzleArray entry.
	/// </summary>
	private int index;
	
	private int playSuccessSceneIndex;
	private int playFailSceneIndex;
	private int playWaitSceneIndex;
	
	private GameObject[] ui_PuzzleArray;
	private GameObject[] puzzleArray;
	private GameObject[] puzzleDestArray;
	private GameObject puzzleClear;
	
	private GameObject hitObj;
	private GameObject focusObj;
	
	private GameObject effSign;
	private GameObject dragInduceEffClone;
	
	private GameObject startScene;
	private GameObject[] successScenes;
	private GameObject finalSuccessScene;
	private GameObject[] failScenes;
	private GameObject[] waitScenes;
	private GameObject endScene;
	
	private Material originMat;
	private Material focusMat;

	private Vector3 hitObjOriginPos;
	
	// Use this for initialization
	void Start ()
	{
		Input.multiTouchEnabled = false;
		GameSetting ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The else-if chain handles exactly one of press, hold and release per frame, and the hold
		// and release branches run only while a piece is being dragged.
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			ray = cam2d.ScreenPointToRay (Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit))
			{
				hitObj = hit.transform.gameObject;

				for(index = 0; index < ui_PuzzleArray.Length; index++)
				{
					if(hitObj == ui_PuzzleArray[index])
					{
						clickSound.Play ();

						StopWaitScene();

						SetCheckTimeFloatMax();

						OffInduceEff();

						// The dragged piece's collider is turned off so the drag raycasts pass
						// through it and reach the destinations behind it.
						hitObj.collider.enabled = false;
						
						// Saved so that a missed drop can snap the piece back.
						hitObjOriginPos = hitObj.transform.position;
						
						isDrag = true;
						
						break;
					}
				}
			}
		}
		else if(Input.GetMouseButton(0) && isDrag)
		{
			if(hitObj != null)
			{
				ray = cam2d.ScreenPointToRay(Input.mousePosition);
				
				if(Physics.Raycast(ray, out hit))
				{
					// puzzleDestArray and puzzleArray are read at the same index, so destination
					// cnt pairs with scene piece cnt.
					for(int cnt = 0; cnt < puzzleDestArray.Length; cnt++)
					{
						if(puzzleDestArray[cnt] == hit.transform.gameObject)
						{
							puzzleDestArray[cnt].renderer.enabled = true;
							puzzleDestArray[cnt].renderer.material = focusMat;
							
							// The drag sound plays only when the hovered destination changes, not
							// on every frame spent over it.
							if(focusObj != puzzleArray[cnt])
							{
								dragSound.Play ();
							}

							focusObj = puzzleArray[cnt];
							effSign.SetActive(true);
						}
						else
						{
							puzzleDestArray[cnt].renderer.enabled = false;
							puzzleArray[cnt].renderer.material = originMat;
						}
					}
				}
				else
				{	
					for(int cnt = 0; cnt < puzzleDestArray.Length; cnt++)
					{
						puzzleDestArray[cnt].renderer.enabled = false;
						effSign.SetActive(false);
					}

					focusObj = null;
				}
				
				// Reuses the piece's current screen depth, so it follows the pointer without
				// moving toward or away from cam2d.
				hitObj.transform.position = cam2d.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam2d.WorldToScreenPoint(hitObj.transform.position).z));
			}
		}
		else if(Input.GetMouseButtonUp(0) && isDrag)
		{
			ray = cam2d.ScreenPointToRay(Input.mousePosition);
			
			if(focusObj)
			{
				focusObj.renderer.material = originMat;
			}
			
			for(int cnt = 0; cnt < puzzleDestArray.Length; cnt++)
			{
				puzzleDestArray[cnt].renderer.enabled = false;
			}
			
			if(Physics.Raycast(ray, out hit))
			{
				Debug.Log(hit.transform.gameObject.name);

				// A match is decided purely by name: the destination hit must have the same
				// GameObject name as the dragged piece.
				if(hit.transform.gameObject.name == hitObj.name)
				{
					successSound.Play ();

					// Hiding the matched destination disables its collider, so later drops can no
					// longer land on it.
					hit.transform.gameObject.SetActive(false);
					
					correctCnt++;

					// Ends a success scene that is still running before a new one is chosen, so
					// only one plays at a time.
					if(successScenes[playSuccessSceneIndex].activeSelf)
					{
						successScenes[playSuccessSceneIndex].SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
					}
					
					// Example with four pieces: drops one to three restart idle timing, show the
					// prompt and play a random success scene. The fourth disables touch, stops
					// idle timing, increments playCnt and shows the final success scene.
					if(correctCnt < ui_PuzzleArray.Length)
					{
						SetCheckTimeNow();
						OnInduceEff();

						playSuccessSceneIndex = Random.Range(0, successScenes.Length);
						successScenes[playSuccessSceneIndex].SetActive(true);
					}
					else
					{
						SetTouchDisable();
						SetCheckTimeFloatMax();

						playCnt++;

						finalSuccessScene.SetActive(true);
					}
					
					// The piece flies to the destination over 0.5 s. CompletePuzzleMove then
					// receives the dragged piece and puzzleArray[index], the scene piece at the
					// clicked piece's array position.
					iTween.MoveTo(hitObj, iTween.Hash("position", hit.transform.position, "time", 0.5f, "oncomplete", "CompletePuzzleMove", "oncompleteparams", new GameObject[] { hitObj, puzzleArray[index] }, "oncompletetarget", gameObject));
				}
				else
				{
					failSound.Play ();

					SetCheckTimeNow();
					OnInduceEff();

					if(failScenes[playFailSceneIndex].activeSelf)
					{
						failScenes[playFailSceneIndex].SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
					}
					
					playFailSceneIndex = Random.Range(0, failScenes.Length);
					failScenes[playFailSceneIndex].SetActive(true);
					
					// The piece returns to its start position and its collider is re-enabled so it
					// can be dragged again.
					hitObj.transform.position = hitObjOriginPos;
					hitObj.collider.enabled = true;
				}
			}
			else
			{
				// Dropping onto nothing is handled exactly like dropping onto a wrong destination.
				failSound.Play ();

				SetCheckTimeNow();
				OnInduceEff();

				if(failScenes[playFailSceneIndex].activeSelf)
				{
					failScenes[playFailSceneIndex].SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
				}
				
				playFailSceneIndex = Random.Range(0, failScenes.Length);
				failScenes[playFailSceneIndex].SetActive(true);
				
				hitObj.transform.position = hitObjOriginPos;
				hitObj.collider.enabled = true;
			}

			effSign.SetActive(false);

			// Clearing the drag state keeps the hold branch idle until a new piece is clicked.
			focusObj = null;
			isDrag = false;
			hitObj = null;
		}

		// Runs every frame whatever the input, so idle timing is checked continuously.
		PlayWaitScene();
	}

	void GameSetting()
	{
		correctCnt = 0;
		puzzleMoveCnt = 0;
		
		mainCam.transform.position = mainCamOriginTransform.position;
		mainCam.transform.rotation = mainCamOriginTransform.rotation;

		ship.transform.position = shipOriginTransform.position;
		ship.transform.rotation = shipOriginTransform.rotation;

		// Any playCnt other than 0, 1 or 2 leaves the working fields as they were.
		switch(playCnt)
		{
		case 0:
			ui_PuzzleArray = ui_TeddyPuzzles;
			puzzleArray = teddyPuzzles;
			puzzleDestArray = teddyPuzzleDests;
			puzzleClear = teddyPuzzleClear;
			effSign = effSignTeddy;

			startScene = teddyStartScene;
			
			successScenes = teddySuccessScenes;
			finalSuccessScene = teddyFinalSuccessScene;

			failScenes = teddyFailScenes;
			waitScenes = teddyWaitScenes;

			endScene = teddyEndScene;

			originMat = teddyOriginMat;
			focusMat = teddyFocusMat;
			break;
		case 1:
			ui_PuzzleArray = ui_BallPuzzles;
			puzzleArray = ballPuzzles;
			puzzleDestArray = ballPuzzleDests;
			puzzleClear = ballPuzzleClear;
			effSign = effSignBall;

			startScene = ballStartScene;
			
			successScenes = ballSuccessScenes;
			finalSuccessScene = ballFinalSuccessScene;

			failScenes = ballFailScenes;
			waitScenes = ballWaitScenes;

			endScene = ballEndScene;

			originMat = ballOriginMat;
			focusMat = ballFocusMat;
			break;
		case 2:
			ui_PuzzleArray = ui_CarPuzzles;
			puzzleArray = carPuzzles;
			puzzleDestArray = carPuzzleDests;
			puzzleClear = carPuzzleClear;
			effSign = effSignCar;

			startScene = carStartScene;
			
			successScenes = carSuccessScenes;
			finalSuccessScene = carFinalSuccessScene;

			failScenes = carFailScenes;
			waitScenes = carWaitScenes;

			endScene = carEndScene;

			originMat = carOriginMat;
			focusMat = carFocusMat;
			break;
		default:
			break;
		}

		// Makes ui_PuzzleArray.Length random position swaps. The two indices may coincide, which
		// makes that swap a no-op, so some pieces can keep their place.
		for(int cnt = 0; cnt < ui_PuzzleArray.Length; cnt++)
		{
			int changeIndex1 = Random.Range(0, ui_PuzzleArray.Length);
			int changeIndex2 = Random.Range(0, ui_PuzzleArray.Length);
			Vector3 tempVector = ui_PuzzleArray[changeIndex1].transform.position;
			ui_PuzzleArray[changeIndex1].transform.position = ui_PuzzleArray[changeIndex2].transform.position;
			ui_PuzzleArray[changeIndex2].transform.position = tempVector;
		}

		for(int cnt = 0; cnt < objsParents.Length; cnt++)
		{
			// Only the parent at index playCnt stays active in both arrays. Both are read at the
			// same index, so ui_ObjsParents must be at least as long as objsParents.
			if(cnt == playCnt)
			{
				objsParents[cnt].SetActive(true);
				ui_ObjsParents[cnt].SetActive(true);
			}
			else
			{
				objsParents[cnt].SetActive(false);
				ui_ObjsParents[cnt].SetActive(false);
			}
		}

		effFleecyClouds.SetActive(true);
		
		for(int cnt = 0; cnt < ui_PuzzleArray.Length; cnt++)
		{
			// Darkens each piece by 0.2 per RGB channel and makes it fully transparent, then
			// ColorTo fades alpha to 1 over 2 s after a 1 s delay.
			ui_PuzzleArray[cnt].renderer.material.color = new Color(ui_PuzzleArray[cnt].renderer.material.color.r-0.2f, ui_PuzzleArray[cnt].renderer.material.color.g-0.2f, ui_PuzzleArray[cnt].renderer.material.color.b-0.2f, 0);
			ui_PuzzleArray[cnt].renderer.material.shader = Shader.Find("Sprite/Vertex Colored");

			iTween.ColorTo(ui_PuzzleArray[cnt], iTween.Hash("a", 1f, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutCubic));
		}

		iTween.MoveTo(npcMagicLamp, iTween.Hash("position", npcLampUpPos.position, "time", 1f, "easetype", iTween.EaseType.linear));

		startScene.SetActive(true);
	}

	void CompletePuzzleMove(GameObject[] objs)
	{
		// objs[0] is the dragged UI piece and objs[1] the scene piece, as packed by the release
		// branch in Update.
		objs[0].SetActive(false);
		objs[1].SetActive(true);

		puzzleMoveCnt++;

		// Counts finished flights rather than drops, so the set is cleared only after the last
		// piece has landed.
		if(puzzleMoveCnt == puzzleArray.Length)
		{
			for(int cnt = 0; cnt < ui_PuzzleArray.Length; cnt++)
			{
				puzzleArray[cnt].SetActive(false);
			}

			puzzleClear.SetActive(true);

			effFleecyClouds.SetActive(false);

			// playCnt was already incremented when the final match was dropped, so playCnt-1 is
			// the set just finished, e.g. 0 after the teddy set.
			ui_ObjsParents[playCnt-1].SetActive(false);

			iTween.MoveTo(npcMagicLamp, iTween.Hash("position", npcLampDownPos.position, "time", 1f, "easetype", iTween.EaseType.linear));
		}
	}
	
	void LiftDoor(string index)
	{
		// The index arrives as text and is parsed, e.g. "2" lifts objsParents[2] by 8 units over 1
		// s. Text that int.Parse cannot read throws.
		iTween.MoveBy(objsParents[int.Parse(index)], iTween.Hash("y", 8f, "time", 1f, "easetype", iTween.EaseType.linear));
	}

	void PlayWaitScene()
	{
		// Example: with checkTime stamped at 30 s, the first frame after 40 s shows a random wait
		// scene and restamps checkTime, so another follows 10 s later if the player is still idle.
		if(checkTime+10 < Time.time)
		{
			playWaitSceneIndex = Random.Range(0, waitScenes.Length);
			waitScenes[playWaitSceneIndex].SetActive(true);
			SetCheckTimeNow();
		}
	}

	void StopWaitScene()
	{
		if(waitScenes[playWaitSceneIndex].activeSelf)
		{
			// Stops the audio on every step's actor of the running wait scene before ending it.
			CutsceneStep[] stepArray = waitScenes[playWaitSceneIndex].GetComponent<CutsceneMgr>().steps;
			foreach(CutsceneStep step in stepArray)
			{
				step.actor.audio.Stop();
			}
			
			waitScenes[playWaitSceneIndex].SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
		}
	}

	void SetTouchEnable()
	{
		isTouchEnable = true;
	}

	void SetTouchDisable()
	{
		isTouchEnable = false;
	}

	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	void SetCheckTimeFloatMax()
	{
		checkTime = float.MaxValue;
	}

	void OnInduceEff()
	{
		// Keeps at most one prompt clone. After OffInduceEff destroys it, the reference compares
		// equal to null once Unity finishes the destroy, so a fresh clone can be made.
		if(dragInduceEffClone == null)
		{
			dragInduceEffClone = Instantiate(dragInduceEff, dragInduceEff.transform.position, dragInduceEff.transform.rotation) as GameObject;
			dragInduceEffClone.SetActive(true);
		}
	}

	void OffInduceEff()
	{
		if(dragInduceEffClone)
		{
			Destroy(dragInduceEffClone);
		}
	}
}
