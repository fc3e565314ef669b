/*
 * Runs a maze-escape round: actors follow a path built through the maze cells until an obstacle
 * ahead stops them, and the player then drags that obstacle into the empty cell to clear the way.
 * Start builds one path per actor from mazeMakeCon's cell bars, smooths its corners into arcs and
 * places turn markers. ActRunning watches each actor during the tween and opens an explanation
 * cutscene once every actor has paused. StartGame, the drag handling in Update, ReactFirstStep and
 * ReactSecondStep then solve one bar. playGameCnt indexes the current bar and advances until
 * RunResume sees it reach playGameNum and shows the ending.
 */
using UnityEngine;

public class MazeEscapeGameCon_E206_W2 : MonoBehaviour 
{
	public MazeMakeCon_E206_W3 mazeMakeCon;

	public GameObject[] actors;
	public GameObject camFollowActor;
	public float cameraMoveTime = 3.0f;
	public float obstacleMass = 1.0f;

	public LcPath[] camLCPaths;

	public Transform camTransInfo;

	public Transform[] camTargetRotationsInPath;

	public Transform pathsParent;

	public GameObject startCutScene;
	public GameObject[] explainCutScenes;
	public GameObject[] correctReactionCutScenes;
	public GameObject[] waitCutScenes;
	public GameObject dragCutScene;
	public GameObject endCutScene;

	public GameObject induceEff;
	public GameObject turnChecker;

	public float actorMoveSpeed;

	public AudioSource runningSound;
	public AudioSource turnSound;
	public AudioSource dragSound;
	public AudioSource boxSound;
	

	public Camera mainCam;

	/// <summary>
	/// One helper object per actor, walked cell by cell through the maze to lay down that actor's
	/// path points.
	/// </summary>
	GameObject[] actorPathMakePivots;
	GameObject spaceCell;
	GameObject induceEffClone;

	bool isTouchEnable;
	bool isDrag;
	
	/// <summary>
	/// playGameNum is the index of the last bar to solve (mazeMakeNum - 1); playGameCnt is the bar
	/// being played and selects its Obstacle and SpaceCell.
	/// </summary>
	int playGameNum;
	int playGameCnt;
	/// <summary>
	/// Counts actors paused at the current obstacle; reset to 0 once it equals actors.Length.
	/// </summary>
	int movePauseActorCnt;
	/// <summary>
	/// Loop indices shared by every method; MakeActorsPath also uses k as a running path-point
	/// counter across all bars, so it depends on k starting at 0.
	/// </summary>
	int i, j, k, l;
	/// <summary>
	/// Number of points each original path segment is split into.
	/// </summary>
	int blockDivisionNum = 4;

	/// <summary>
	/// Set in StartGame to the obstacle's starting distance from spaceCell; a drag step that would
	/// exceed it is rejected.
	/// </summary>
	float maxDistanceObstacle;
	/// <summary>
	/// Start time of the idle timer; float.MaxValue switches it off, because MaxValue + 10 is never
	/// below Time.time.
	/// </summary>
	float checkTime = float.MaxValue;

	LcPath[] actorMovePaths;
	LcPath[] subDividedActorMovePaths;
	Vector3 lastMousePos;
	Vector3 currentMousePos;
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;

	/// <summary>
	/// Indexes both camLCPaths and camTargetRotationsInPath, so the elements of those two arrays
	/// must be in the same order.
	/// </summary>
	enum CamTransformPath 
	{
		ZoomOutViewMovePath,
		FromZoomOutViewToBackViewMovePath
	};

	void Start ()
	{
		Input.multiTouchEnabled = false;
		playGameNum = mazeMakeCon.mazeMakeNum - 1;

		for (i = 0; i < camLCPaths.Length; ++i) 
		{
			// Parenting to camFollowActor makes the camera paths and target rotations move with
			// it.
			camLCPaths[i].gameObject.transform.parent = camFollowActor.transform;
			camTargetRotationsInPath[i].gameObject.transform.parent = camFollowActor.transform;
		}

		// Paths are built before any run starts, and SetTurnCheckers reads the same cell lists.
		MakeActorsPath();
		SetTurnCheckers();

		startCutScene.SetActive(true);
	}

	void Update()
	{
		// A drag starts only while touch is enabled and the ray hits the current bar's own
		// obstacle.
		if (Input.GetMouseButtonDown (0) && isTouchEnable)
		{
			ray = mainCam.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit))
			{
				hitObj = hit.transform.gameObject;
				
				if (hitObj == mazeMakeCon.cellBarInfoList[playGameCnt].Obstacle)
				{
					isDrag = true;
					dragSound.Play();
					// Both positions start equal, so the first drag frame moves nothing.
					lastMousePos = Input.mousePosition;
					currentMousePos = Input.mousePosition;

					StopWaitScene();
					OffInduceEff();
					SetCheckTimeFloatMax();
				}
			}
		}
		else if (Input.GetMouseButton (0) && isDrag)
		{
			if(!dragSound.isPlaying)
			{
				dragSound.Play();
			}

			if(!dragCutScene.activeSelf)
			{
				dragCutScene.SetActive(true);
			}

			// Moves the obstacle along camFollowActor's forward axis by the world-space vertical
			// gap between the current and previous pointer positions, both unprojected at the
			// obstacle's screen depth. Example: a pointer rise that maps to 0.5 world units moves
			// it 0.5 along forward with obstacleMass 1, and 0.25 with mass 2.
			Vector3 tmpVec3Obstacle = ((mainCam.ScreenToWorldPoint (new Vector3(currentMousePos.x, currentMousePos.y, mainCam.WorldToScreenPoint(hitObj.transform.position).z))) - (mainCam.ScreenToWorldPoint (new Vector3 (currentMousePos.x, lastMousePos.y, mainCam.WorldToScreenPoint(hitObj.transform.position).z)))).y * camFollowActor.transform.forward / obstacleMass  + hitObj.transform.position;

			// Keeps the obstacle within its starting distance of spaceCell.
			if(Vector3.Distance(tmpVec3Obstacle, spaceCell.transform.position) <= maxDistanceObstacle)
			{
				hitObj.transform.position = tmpVec3Obstacle;
			}
			
			// Positions shift after the move, so each frame applies the previous frame's pointer
			// motion.
			lastMousePos = currentMousePos;
			currentMousePos = Input.mousePosition;
			
			// Counts as placed within two thirds of a cell length of spaceCell on the ground
			// plane; e.g. with BottomWallSize.z 3 the threshold is 1.98.
			if(Vector2.Distance(new Vector2(spaceCell.transform.position.x, spaceCell.transform.position.z), new Vector2(hitObj.transform.position.x, hitObj.transform.position.z)) < mazeMakeCon.BottomWallSize.z * 0.66f)
			{
				dragSound.Stop();
				boxSound.Play();
				// With its collider off, neither later clicks nor the actors' forward raycasts hit
				// this obstacle.
				hitObj.collider.enabled = false;
				// Slides it onto spaceCell at its own height; ReactFirstStep runs when the 1 s
				// tween ends.
				iTween.MoveTo(hitObj, iTween.Hash("position", new Vector3(spaceCell.transform.position.x, hitObj.transform.position.y, spaceCell.transform.position.z), "time", 1f, "oncomplete", "ReactFirstStep", "oncompletetarget", gameObject));
				isDrag = false;
				hitObj = null;

				SetIsTouchDisable();
			}
		}
		else if(Input.GetMouseButtonUp (0) && isDrag)
		{
			// Releasing mid-drag restarts the idle timer.
			if(hitObj)
			{
				SetCheckTimeNow();
			}

			isDrag = false;
			hitObj = null;
			dragSound.Stop();
		}

		// Runs every frame so the idle timer is checked whatever the input.
		PlayWaitScene();
	}

	void MakeActorsPath()
	{
		actorMovePaths = new LcPath[actors.Length];
		actorPathMakePivots = new GameObject[actors.Length];
		// Pivots start at Bottom's rear z edge; the first recorded point lies one BottomWallSize.z
		// ahead of it.
		GameObject bottom = mazeMakeCon.cell.transform.FindChild("Bottom").gameObject;

		int totalCellNum = 0;
		// Each cell of each bar gets one path point, so the path length is the total cell count.
		for(i = 0; i < mazeMakeCon.cellBarInfoList.Count; ++i)
		{
			totalCellNum += mazeMakeCon.cellBarInfoList[i].CellNum;
		}

		for(i = 0; i < actors.Length; ++i)
		{
			actorMovePaths[i] = new GameObject().AddComponent<LcPath>();
			actorMovePaths[i].name = actors[i].name + "_Path";
			actorMovePaths[i].forms = new Transform[totalCellNum];

			for(j = 0; j < actorMovePaths[i].forms.Length; ++j)
			{
				actorMovePaths[i].forms[j] = new GameObject().transform;
				actorMovePaths[i].forms[j].name = j.ToString();
				actorMovePaths[i].forms[j].parent = actorMovePaths[i].transform;
				actorMovePaths[i].transform.parent = pathsParent;
			}

			actorPathMakePivots[i] = new GameObject();
			// Each pivot keeps its actor's x and y, so actors side by side get parallel paths.
			actorPathMakePivots[i].transform.position = new Vector3(actors[i].transform.position.x, actors[i].transform.position.y, bottom.renderer.bounds.center.z - bottom.renderer.bounds.size.z * 0.5f);
			actorPathMakePivots[i].transform.parent = this.transform;
			actorPathMakePivots[i].name = actors[i].name + "_PathMakePivot";
		}

		for(i = 0; i < mazeMakeCon.cellBarInfoList.Count; ++i)
		{
			// The bar's direction is the last used entry of its DirectionsArray; a turn pivots
			// around the previous bar's last cell, so it needs i of at least 1.
			switch(mazeMakeCon.cellBarInfoList[i].DirectionsArray[mazeMakeCon.cellBarInfoList[i].DirectionsArrayIndex - 1])
			{
				case "left": 
				{
					for(j = 0; j < actorPathMakePivots.Length; ++j)
					{
						// Yaws the pivot -90 and rotates its position a quarter turn around that
						// cell in the x-z plane, (dx, dz) becoming (-dz, dx). Example: cell (0, 0,
						// 10), pivot (0, y, 12) gives (-2, y, 10).
						actorPathMakePivots[j].transform.Rotate(new Vector3(0, -90, 0));
						actorPathMakePivots[j].transform.position = new Vector3((actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.x) * Mathf.Cos(Mathf.PI * 0.5f) - (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.z) * Mathf.Sin(Mathf.PI * 0.5f) + mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.x,
						                                                actorPathMakePivots[j].transform.position.y,
						                                                (actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.x) * Mathf.Sin(Mathf.PI * 0.5f) + (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.z) * Mathf.Cos(Mathf.PI * 0.5f) + mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.z);
					}
					
					break;
				}
				
				case "right": 
				{
					for(j = 0; j < actorPathMakePivots.Length; ++j)
					{
						// Mirror of the left case: yaw +90, and (dx, dz) becomes (dz, -dx), so (0,
						// y, 12) around (0, 0, 10) gives (2, y, 10).
						actorPathMakePivots[j].transform.Rotate(new Vector3(0, 90, 0));
						actorPathMakePivots[j].transform.position = new Vector3((actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.x) * Mathf.Cos(-Mathf.PI * 0.5f) - (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.z) * Mathf.Sin(-Mathf.PI * 0.5f) + mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.x,
						                                                actorPathMakePivots[j].transform.position.y,
						                                                (actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.x) * Mathf.Sin(-Mathf.PI * 0.5f) + (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.z) * Mathf.Cos(-Mathf.PI * 0.5f) + mazeMakeCon.cellBarInfoList[i - 1].Cells[(mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1)].transform.position.z);
					}
					
					break;
				}
			}

			// Steps each pivot one cell length forward per cell and records its pose; k indexes
			// the point across all bars.
			for(j = 0; j < mazeMakeCon.cellBarInfoList[i].CellNum; ++j)
			{
				for(l = 0; l < actorPathMakePivots.Length; ++l)
				{
					actorPathMakePivots[l].transform.position += mazeMakeCon.BottomWallSize.z * actorPathMakePivots[l].transform.forward;
					actorMovePaths[l].forms[k].transform.position = actorPathMakePivots[l].transform.position;
					actorMovePaths[l].forms[k].transform.rotation = actorPathMakePivots[l].transform.rotation;
				}

				k++;
			}
		}

		// Each segment from point j to j+1 becomes blockDivisionNum points, so n points give (n -
		// 1) * 4; point 0 is not copied and the last sub-point equals point n - 1.
		subDividedActorMovePaths = new LcPath[actorMovePaths.Length];

		for(i = 0; i < subDividedActorMovePaths.Length; ++i)
		{
			subDividedActorMovePaths[i] = new GameObject().AddComponent<LcPath>();
			subDividedActorMovePaths[i].name = actors[i].name + "_SubDividedPath";
			subDividedActorMovePaths[i].forms = new Transform[(actorMovePaths[i].forms.Length - 1) * blockDivisionNum];
			
			for(j = 0; j < subDividedActorMovePaths[i].forms.Length; ++j)
			{
				subDividedActorMovePaths[i].forms[j] = new GameObject().transform;
				subDividedActorMovePaths[i].forms[j].name = j.ToString();
				subDividedActorMovePaths[i].forms[j].parent = subDividedActorMovePaths[i].transform;
				subDividedActorMovePaths[i].transform.parent = pathsParent;
			}
		}

		for(i = 0; i < actorMovePaths.Length; ++i)
		{
			// Tolerance in degrees for detecting a quarter turn between neighbouring points.
			float minAngle = 1;

			for(j = 0; j < actorMovePaths[i].forms.Length - 1; ++j)
			{
				// Next yaw 90 degrees less (left turn): yaw 90 then 0 gives |(0 - 90 + 90) % 360|
				// = 0; 0 then 270 gives 360 % 360 = 0.
				if(minAngle > Mathf.Abs((actorMovePaths[i].forms[j + 1].rotation.eulerAngles.y - actorMovePaths[i].forms[j].rotation.eulerAngles.y + 90) % 360))
				{
					// Arc centre half a cell width to the left of point j, on the inside of the
					// turn.
					Vector3 tmpVec3BezierPivot = actorMovePaths[i].forms[j].position + actorMovePaths[i].forms[j].right * -1 * mazeMakeCon.BottomWallSize.x * 0.5f;
					
					for(k = 0; k < blockDivisionNum; ++k)
					{
						// Slerping the offsets from the centre sweeps the points along an arc at t
						// = 1/4, 2/4, 3/4 and 1 instead of cutting the corner.
						subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].position = Vector3.Slerp(actorMovePaths[i].forms[j].position - tmpVec3BezierPivot, actorMovePaths[i].forms[j + 1].position - tmpVec3BezierPivot, (float)(k + 1) / blockDivisionNum) + tmpVec3BezierPivot;
						subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].rotation = actorMovePaths[i].forms[j].rotation;
					}
					
					continue;
				}
				
				// Next yaw 90 degrees more (right turn): 270 then 0 gives |-360 % 360| = 0, since
				// C# keeps the sign of the dividend.
				if(minAngle > Mathf.Abs((actorMovePaths[i].forms[j + 1].rotation.eulerAngles.y - actorMovePaths[i].forms[j].rotation.eulerAngles.y - 90) % 360))
				{
					// Arc centre half a cell width to the right.
					Vector3 tmpVec3BezierPivot = actorMovePaths[i].forms[j].position + actorMovePaths[i].forms[j].right * 1 * mazeMakeCon.BottomWallSize.x * 0.5f;
					
					for(k = 0; k < blockDivisionNum; ++k)
					{
						subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].position = Vector3.Slerp(actorMovePaths[i].forms[j].position - tmpVec3BezierPivot, actorMovePaths[i].forms[j + 1].position - tmpVec3BezierPivot, (float)(k + 1) / blockDivisionNum) + tmpVec3BezierPivot;
						subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].rotation = actorMovePaths[i].forms[j].rotation;
					}
					
					continue;
				}
				
				// No turn: evenly spaced points on the straight segment.
				for(k = 0; k < blockDivisionNum; ++k)
				{
					subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].position = Vector3.Lerp(actorMovePaths[i].forms[j].position, actorMovePaths[i].forms[j + 1].position, (float)(k + 1) / blockDivisionNum);
					subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].rotation = actorMovePaths[i].forms[j].rotation;
				}
			}
		}
	}
	
	void SetTurnCheckers()
	{
		// The last bar gets no checker; each checker sits on a bar's final cell, the pivot point
		// of the next bar's turn.
		for(i = 0; i < mazeMakeCon.cellBarInfoList.Count - 1; ++i)
		{
			GameObject tmpObj = Instantiate(turnChecker, mazeMakeCon.cellBarInfoList[i].Cells[(mazeMakeCon.cellBarInfoList[i].CellNum - 1)].transform.position, mazeMakeCon.cellBarInfoList[i].Cells[(mazeMakeCon.cellBarInfoList[i].CellNum - 1)].transform.rotation) as GameObject;
			tmpObj.SetActive(true);
			// The clone keeps the template's name because ActRunning identifies checkers by name.
			tmpObj.name = turnChecker.name;
			tmpObj.transform.parent = mazeMakeCon.cellBarInfoList[i].Cells[(mazeMakeCon.cellBarInfoList[i].CellNum - 1)].transform;
		}
	}

	void RunBegin()
	{
		runningSound.Play();
	
		for(i = 0; i < actors.Length; ++i)
		{
			// Each actor tweens along its subdivided path at actorMoveSpeed facing along the path,
			// calling ActRunning with itself on every update.
			iTween.MoveTo (actors[i], iTween.Hash ("path", subDividedActorMovePaths[i].forms, "speed", actorMoveSpeed, "orienttopath", true, "lookahead", 0.01f, "easetype", "linear", "onupdate", "ActRunning", "onupdateparams", actors[i], "onupdatetarget", gameObject));
		}
	}

	void RunResume()
	{
		runningSound.Play();
		
		for (i = 0; i < actors.Length; ++i)
		{
			iTween.Resume(actors[i]);
		}

		// ReactSecondStep has already advanced playGameCnt, so this holds once the last bar is
		// solved.
		if(playGameCnt == playGameNum)
		{
			endCutScene.SetActive(true);
		}
	}

	void ActRunning(GameObject actor)
	{
		actor.GetComponent<Animator>().SetFloat("Speed", actorMoveSpeed);

		// Runs per actor per tween update; the camera rig, mainCam's grandparent, is snapped to
		// camTransInfo each time.
		mainCam.transform.parent.parent.position = camTransInfo.position;
		mainCam.transform.parent.parent.rotation = camTransInfo.rotation;

		RaycastHit actorHit;

		// Obstacle within half a cell ahead, matched by name, so any object named like
		// mazeMakeCon.obstacle stops the actor.
		if (Physics.Raycast (actor.collider.bounds.center, actor.transform.forward, out actorHit, mazeMakeCon.BottomWallSize.z * 0.5f))
		{
			if(actorHit.transform.gameObject.name == mazeMakeCon.obstacle.name)
			{
				iTween.Pause(actor);

				movePauseActorCnt++;

				// The explanation cutscene starts only when every actor has stopped: index 0 for
				// the first bar, 1 for all later ones.
				if(movePauseActorCnt == actors.Length)
				{
					movePauseActorCnt = 0;
					runningSound.Stop();
					

					if(playGameCnt == 0)
					{
						explainCutScenes[0].SetActive(true);
					}
					else
					{
						explainCutScenes[1].SetActive(true);
					}
				}
			}
		}
		
		// A shorter ray, a fifth of a cell, for turn markers; hiding the hit marker keeps it from
		// sounding again, and the isPlaying check avoids overlapping turn sounds.
		if (Physics.Raycast (actor.collider.bounds.center, actor.transform.forward, out actorHit, mazeMakeCon.BottomWallSize.z * 0.2f))
		{
			if(actorHit.transform.gameObject.name == turnChecker.name && !turnSound.isPlaying)
			{
				actorHit.transform.gameObject.SetActive(false);
				turnSound.Play();
			}
		}
	}

	void ReactFirstStep()
	{
		// Rotation lasts cameraMoveTime while the path move lasts a fixed 3 s; ReactSecondStep
		// follows the move.
		iTween.RotateTo (mainCam.transform.parent.parent.gameObject, iTween.Hash ("rotation", camTargetRotationsInPath[(int)CamTransformPath.FromZoomOutViewToBackViewMovePath].transform.rotation.eulerAngles, "time", cameraMoveTime));
		iTween.MoveTo (mainCam.transform.parent.parent.gameObject, iTween.Hash ("path", camLCPaths[(int)CamTransformPath.FromZoomOutViewToBackViewMovePath].forms, "time", 3f, "oncomplete", "ReactSecondStep", "oncompletetarget", gameObject));
	}

	void ReactSecondStep()
	{
		if(playGameCnt == 0)
		{
			correctReactionCutScenes[0].SetActive(true);
		}
		else
		{
			correctReactionCutScenes[1].SetActive(true);
		}

		// Advancing here selects the next bar for StartGame and for the obstacle check in Update.
		playGameCnt++;
	}

	void StartGame()
	{
		spaceCell = mazeMakeCon.cellBarInfoList[playGameCnt].SpaceCell;
		maxDistanceObstacle = Vector3.Distance(spaceCell.transform.position, mazeMakeCon.cellBarInfoList[playGameCnt].Obstacle.transform.position);

		iTween.RotateTo (mainCam.transform.parent.parent.gameObject, iTween.Hash ("rotation", camTargetRotationsInPath[(int)CamTransformPath.ZoomOutViewMovePath].transform.rotation.eulerAngles, "time", cameraMoveTime));
		// Touch is enabled only after the camera finishes its path, so no drag begins during the
		// move.
		iTween.MoveTo (mainCam.transform.parent.parent.gameObject, iTween.Hash ("path", camLCPaths[(int)CamTransformPath.ZoomOutViewMovePath].forms, "time", 3f, "oncomplete", "SetIsTouchEnable", "oncompletetarget", gameObject));
	}

	void SetInduceEff()
	{
		// One clone at most; once destroyed, Unity's null comparison lets a new one be made.
		if(induceEffClone == null)
		{
			induceEffClone = Instantiate(induceEff, induceEff.transform.position, induceEff.transform.rotation) as GameObject;
			
			if(induceEffClone)
			{
				induceEffClone.SetActive(true);
			}
		}
	}

	void OffInduceEff()
	{
		if(induceEffClone != null)
		{
			Destroy(induceEffClone);
		}
	}

	void PlayWaitScene()
	{
		// Fires 10 s after the timer was set, then switches it off, so each idle stretch plays one
		// randomly chosen wait cutscene.
		if(checkTime + 10.0f < Time.time)
		{ 
			SetCheckTimeFloatMax();

			waitCutScenes[Random.Range(0, waitCutScenes.Length)].SetActive(true);
		}
	}
	
	void StopWaitScene()
	{
		// Ends only the first active wait cutscene, silencing its step actors' audio first.
		foreach(GameObject cutScene in waitCutScenes)
		{
			if(cutScene.activeSelf)
			{
				foreach(CutsceneStep step in cutScene.GetComponent<CutsceneMgr>().steps)
				{
					if(step.actor)
					{
						step.actor.audio.Stop();
					}
				}

				// DontRequireReceiver makes this a no-op if nothing on the cutscene handles
				// EndCutscene.
				cutScene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);

				break;
			}
		}
	}

	/// <summary>
	/// Shows the hint effect, enables dragging and starts the idle timer; a drag start undoes the
	/// effect and the timer.
	/// </summary>
	void SetIsTouchEnable()
	{
		SetInduceEff();

		isTouchEnable = true;

		SetCheckTimeNow();
	}

	/// <summary>
	/// Called once the obstacle is placed; stopping the timer keeps wait cutscenes out of the
	/// reaction.
	/// </summary>
	void SetIsTouchDisable()
	{
		isTouchEnable = false;
	
		SetCheckTimeFloatMax();
	}

	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	void SetCheckTimeFloatMax()
	{
		checkTime = float.MaxValue;
	}
}
