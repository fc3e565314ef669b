/*
 * Runs a two-round quiz: a random answer picks one of two trees, and the player must touch that
 * tree. Init shuffles each tree pair across the two quiz slots and draws both answers. Touch input
 * is gated by bActionStart, which ActionStart, EnableTouch and ShowReGame raise and a touch or
 * round end lowers. A right touch swings the tree's twig, which hands this class its zoom target;
 * the camera then tweens there and calls StartCheckEndGame. That advances gameState, and
 * GameSetting2 swaps in the second pair. Bird helpers fly a bird along numbered child points and
 * open the end scene.
 */
using UnityEngine;
using System.Collections;

public class GameController_133_c1_2 : MonoBehaviour {
	//리트라이 기능을 가진 미니게임
	//퀴즈를 맞추면 다수의 나무가 어느 사이에 나타나서 맞는 나무 찾기

	public Camera cam;
	public GameObject camParent;
	Ray ray;
	RaycastHit hit;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject waitActionItem;
	public float waitDelayTime;
	/// <summary>
	/// Seconds left before the idle hint plays; it restarts from waitDelayTime on every click and
	/// each time the hint fires.
	/// </summary>
	float limitTime;
	
	//gamestate
	bool bDragStart;
	bool bActionStart;
	public GameObject drawSound;//당기는 소리
	
	public GameObject guide;
	
	/// <summary>
	/// Current round, 0 or 1; it indexes quizAnswer, and CheckEndGame wraps it back to 0 after the
	/// last round.
	/// </summary>
	int gameState;
	int MaxGameNum;
	public GameObject[] tree = new GameObject[4];
	public GameObject[] gameTree = new GameObject[2];
	/// <summary>
	/// Per round, 0 or 1, the index into gameTree of the right tree.
	/// </summary>
	int[] quizAnswer = new int[2];
	public GameObject[] quiz = new GameObject[2];

	public GameObject endEff;
	public GameObject endEff2;

	public Transform zoomPosForTree;
	public Transform[] zoomPos = new Transform[3];
	public GameObject target;
	public Transform birdMovePos;
	public GameObject gameGuide2;

	public Transform[] trans_quizTree;

	public GameObject pathParent;
	public float moveTime;
	
	public GameObject endScene;
	public GameObject pathSound;//새가 날아가는 소리
	
	public GameObject endGameEff;
	
	public GameObject birdddddd;
	public GameObject bird_0;
	public GameObject bird_1;
	public GameObject disactivateBirdSound;
	public GameObject activateBirdSound;
	void Start () 
	{
		Init ();
	}
	void Init()
	{
		limitTime = waitDelayTime;
		if (startActionItem != null)
		{
			startActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
		}	
		gameState = 0;
		MaxGameNum = 2;	
      // Only the x of each tree is moved to a quiz slot; y and z stay, so trees can sit at
      // different heights. Each pair is shuffled independently.
      int ranInt = Random.Range (0, 2);
      if (ranInt == 0)
      {
         //순서대로 배치 0, 1
         tree [0].transform.position = new Vector3
            (trans_quizTree [0].position.x,
             tree [0].transform.position.y,
             tree [0].transform.position.z);
         tree [1].transform.position = new Vector3
            (trans_quizTree [1].position.x,
             tree [1].transform.position.y,
             tree [1].transform.position.z);       
      }
      else if (ranInt == 1)
      {
         //거꾸로 배치 1, 0
         tree [0].transform.position = new Vector3
            (trans_quizTree [1].position.x,
             tree [0].transform.position.y,
             tree [0].transform.position.z);
         tree [1].transform.position = new Vector3
            (trans_quizTree [0].position.x,
             tree [1].transform.position.y,
             tree [1].transform.position.z);
      }

      ranInt = Random.Range (0, 2);
      if (ranInt == 0)
      {
         //순서대로 배치 0, 1
         tree [2].transform.position = new Vector3
            (trans_quizTree [0].position.x,
             tree [2].transform.position.y,
             tree [2].transform.position.z);
         tree [3].transform.position = new Vector3
            (trans_quizTree [1].position.x,
             tree [3].transform.position.y,
             tree [3].transform.position.z);
      }
      else if (ranInt == 1)
      {
         //거꾸로 배치 1, 0
         tree [2].transform.position = new Vector3
            (trans_quizTree [1].position.x,
             tree [2].transform.position.y,
             tree [2].transform.position.z);
         tree [3].transform.position = new Vector3
            (trans_quizTree [0].position.x,
             tree [3].transform.position.y,
             tree [3].transform.position.z);
      }
		//1stgame
		gameTree[0] = tree[0];
		gameTree[1] = tree[1];
		//2ndgame : tree[2] & tree[3]
		gameTree[0].SetActive(true);
		gameTree[1].SetActive(true);			
		
		//Random Quiz
		quizAnswer[0] = Random.Range (0,2);
		quizAnswer[1] = Random.Range (0,2);
		Debug.Log("quizAnswer [1] : "  + quizAnswer[1]);      	
		// The hint index is 1-based: an answer of 0 sends 1 and an answer of 1 sends 2.
		waitActionItem.SendMessage("SetIndex", quizAnswer[gameState] +1);	
				
	}
	void ActionStart()
	{
		gameTree[0].SendMessage ("ShowWaitObject");
		gameTree[1].SendMessage ("ShowWaitObject");		
		bActionStart = true;
		guide.SetActive (true);
	}
	void ShowQuiz()
	{
		quiz[quizAnswer[gameState]].SetActive(true);
	}
	void ActionRestart()
	{
		
	}
	// Update is called once per frame
	void Update ()
	{
		if (bActionStart == false) {
			return;
		}

		if (Input.GetMouseButtonDown (0)) 
		{
			// A click restarts the idle countdown even when the ray hits nothing.
			limitTime = waitDelayTime;
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast(ray, out hit))
			{
				if (Time.timeScale == 0)
				{
					return;
				}
				if (hit.transform.gameObject.tag == "MiniGameItem")
				{
					bActionStart = false;

					// Remembered so ShowReGame knows which tree was wrongly picked.
					target = hit.transform.gameObject;
					Debug.Log("target : " + target.name);
					guide.SetActive(false);
					drawSound.SendMessage("ActionStart");
                    ObjectTouch (hit.transform.gameObject);
				}
			}
		}
		// The countdown keeps running while touch is enabled, so the hint repeats every
		// waitDelayTime seconds until a tree is touched.
		limitTime -= Time.deltaTime;
		if (limitTime < 0.0f) 
		{
			limitTime = waitDelayTime;
			
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			guide.SetActive (true);
		}
	}
	void StartCheckEndGame ()
	{
		StartCoroutine ("CheckEndGame");
	}
	IEnumerator CheckEndGame()
	{
		// Trace: round 0 becomes 1, and 1 - 2 < 0 takes the else branch; after round 1 it becomes
		// 2, 2 - 2 = 0 ends the game and resets to 0.
		gameState++;  // 0 1
		bActionStart = false;
		if (gameState - MaxGameNum >= 0)
		{
			gameState = 0;
			bActionStart = false;
			endEff2.SetActive(true);
			endActionItem.SendMessage ("SetIndex",2);
			endActionItem.SendMessage("ActionStart");
			
			yield return new WaitForSeconds(0.0f);
		}
		else
		{
			yield return new WaitForSeconds(0.0f);
			endEff.SetActive(true);
			
			// gameState is already advanced, so this loads the next round's hint.
			waitActionItem.SendMessage("SetIndex", quizAnswer[gameState] +1);
			
			endActionItem.SendMessage ("SetIndex",1);
			endActionItem.SendMessage("ActionStart");
		}
	}
	void EnableTouch()
	{
		bActionStart = true;
	}
	void ObjectTouch (GameObject obj)
	{	
		// The right tree is found by its slot in gameTree, not its place on screen, so the shuffle
		// in Init does not affect the check.
		if(obj == gameTree[quizAnswer[gameState]])
		{
			Debug.Log("Success!");
			gameTree[0].SendMessage("InvisivleWaitObject");
			gameTree[1].SendMessage("InvisivleWaitObject");
			// SendMessage runs RotateTwig at once, and that sets zoomPosForTree, so it must come
			// before MoveCamTree reads it.
			obj.SendMessage("RotateTwig");
			MoveCamTree ();
		}
		else
		{
			Debug.Log("fail!");
			failActionItem.SendMessage ("SetIndex",quizAnswer[gameState]+1);
			failActionItem.SendMessage("ActionStart");
			obj.SendMessage("FailAction");
			gameTree[0].SendMessage("InvisivleWaitObject");
			gameTree[1].SendMessage("InvisivleWaitObject");
		}	
	}
	public void ShowReGame()
	{
		// Only the tree that was not touched is shown again; the wrongly touched one keeps its
		// wait object and collider off.
		if(target == gameTree[0])
		{
			gameTree[1].SendMessage("ShowWaitObject");	
		}
		else if(target == gameTree[1])
		{
			gameTree[0].SendMessage("ShowWaitObject");		
		}
		bActionStart = true;
		guide.SetActive (true);
	}	

	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
   {
      iTween.MoveTo
      (
         v_obj,
         iTween.Hash
         (
            "position", v_pos,
            "time", v_time,
            "delay", v_delay,
            "easeType", iTween.EaseType.linear
         )
      );
   }

   /// <summary>
   /// Unlike the overload above it eases out and calls v_fName on v_fTarget when the move ends.
   /// </summary>
   public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
   {
      iTween.MoveTo
      (
         v_obj,
         iTween.Hash
         (
            "position", v_pos,
            "time", v_time,
            "delay", v_delay,
            "easeType",iTween.EaseType.easeOutSine,
            "oncomplete", v_fName,
            "oncompletetarget", v_fTarget
         )
      );
   }
	void MoveCamTree()
	{
		// Tweening to the zoom point takes 1.5 s and then calls StartCheckEndGame on this object.
		ITweenMoveTo(camParent, zoomPosForTree.position, 1.5f, 0.0f, "StartCheckEndGame", gameObject);
	}
	void MoveCamOrigin()
	{		
		target.SendMessage("BirdMoving");
	}
	void ShowQuiz2()
	{
		gameGuide2.SetActive(true);
		waitActionItem.SendMessage("SetIndex", quizAnswer[gameState] +1);
	}
	void GameSetting2()
	{
       //camera Move
       camParent.transform.position = zoomPos[2].position;

       //tree set Visible
       tree[2].SetActive(true);
       tree[3].SetActive(true);
       tree[0].SetActive(false);
       tree[1].SetActive(false);

       
		//gameTree set
		gameTree[0] = tree[2];
		gameTree[1] = tree[3];
		//Show game2 quiz
		ShowQuiz2();
		
	}

	void SetMovePath ()
	{
      int childCount = pathParent.transform.childCount;
		Vector3[] path = new Vector3[childCount];
		for (int i = 0; i < path.Length; i++)
		{
			string numToStr = (i+1).ToString();
			// Children must be named "1" to childCount with no gaps; with three children the bird
			// flies through "1", "2", "3" in order.
			path [i] = pathParent.transform.FindChild (numToStr).position;
      }
		pathSound.SendMessage("ActionStart");
		iTween.MoveTo(birdddddd, iTween.Hash("path", path,"time", moveTime,"easetype", "linear",
		                                     "oncomplete","NextScene","oncompletetarget",this.gameObject));
	}
	void NextScene()
	{
		if(endGameEff != null)
			endGameEff.SetActive(true);
		endScene.SetActive(true);
	}
	void DisableBird()
	{
		disactivateBirdSound.SendMessage("ActionStart");
		bird_0.SetActive (false);
		bird_1.SetActive (false);
	}
	void ShowBird()
	{
		Vector3[] path = new Vector3[pathParent.transform.childCount];
		for (int i = 0; i < path.Length; i++)
		{
			string numToStr = (i+1).ToString();
			path [i] = pathParent.transform.FindChild (numToStr).position;
		}
		// The bird appears at the last numbered point.
		birdddddd.transform.position = path[path.Length-1];
		birdddddd.SetActive (true);
		activateBirdSound.SendMessage("ActionStart");
	}
}
