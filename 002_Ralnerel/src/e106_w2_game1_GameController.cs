/*
 * Runs a three-round crayon colouring game: each round shows a quiz, the player picks the matching
 * crayon, drags it over a picture, and the painter component on cam reports success.
 * paintGameState, from 0 to 2, indexes every per-round array. Control passes from Init to SetQuiz,
 * then a click in Update to CrayonAction and FindRightCrayon, then ProcessingPaintUI and
 * Set2DPainter, then NextProcess once the answer scene hides itself, then dragging in Update, and
 * finally SuccessPaint from the painter, which starts the next round or the end scene. An idle
 * countdown, restarted by most actions, shows a hint object when the player waits too long.
 */
using UnityEngine;
using System.Collections;

public class e106_w2_game1_GameController : MonoBehaviour {

	public GameObject s_endGame;
	
	public GameObject[] s_Quiz = new GameObject[3];
	public GameObject[] s_Answer = new GameObject[3];
	public GameObject[] s_Success = new GameObject[3];
	public GameObject[] s_FailAct = new GameObject[3];
	/// <summary>
	/// Hint objects: index 0 is used after the right crayon is picked, and index round+1 while the
	/// quiz waits for a pick, so four entries serve three rounds.
	/// </summary>
	public GameObject[] s_WaitAct = new GameObject[4];
	private GameObject waitActionItem;
	
	public GameObject[] ui_crayon = new GameObject[3];
	public GameObject[] Crayon = new GameObject[3];
	public GameObject paintCrayon;
	public GameObject parent_crayon;
	
	public GameObject[] baseTex = new GameObject[3];
	public Texture2D[] baseTex2D = new Texture2D[3];
	private Texture2D camBaseTex;
	private GameObject camPaintPlane;
	private Color camBrushColor;
	
	public GameObject[] ui_trans_crayon = new GameObject[3];
	public GameObject[] ui_trans = new GameObject[3];
	public float scaleCrayon = 2.0f;
	
	public Color[] brushColor = new Color[3];
	public GameObject[] target_color = new GameObject[3];
	
	public int paintGameState = 0;
	private bool enableTouch = false;

	private bool bDragStart = false;
	private bool paintDrag = false;
	
	
	private Vector3 targetScreenPos = Vector3.zero;
	private Vector3 targetOffset = Vector3.zero;
	private Vector3 originPos = Vector3.zero;
	Ray ray;
	RaycastHit hit;
	public Camera cam;
	
	private Vector3 curScreenPos = Vector3.zero;
	private Vector3 curPos = Vector3.zero;
	
	private GameObject target;
	/// <summary>
	/// Seconds of inactivity before the hint appears; waitTime counts down from this value while
	/// b_time is set.
	/// </summary>
	public float waitTouchMax = 8.0f;
	public float uiTweenTime = 0.5f;
	public float uiCrayonRot = 0.1f;
	private bool b_time = false;
	public float waitTime = 0.0f;
	
	public GameObject[] gameSound;
	public GameObject paintSound;
	
	private Vector2 brushOffset = Vector2.zero;
	public Vector2 divideValue;
	public int[] MaxPaintCount = new int[3];
	
	private bool	bActivateScene = false;
	private GameObject curScene;

	// Use this for initialization
	void Start () {
		Init();
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && enableTouch)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			// Clicks are ignored while the game is paused with a timeScale of 0.
			if(Time.timeScale == 0.0f)
				return;
			
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				// Only objects tagged MiniGameItem start a pick, and paintCrayon must still be
				// empty, so after a crayon is taken, further picks are refused.
				if(hit.transform.gameObject.tag == "MiniGameItem")
				{
					b_time = false;
					if(paintCrayon == null)
						StartCoroutine(CrayonAction(hit.transform.gameObject));
				}
				
				// Dragging becomes possible only after NextProcess has set paintDrag. Any raycast
				// hit then starts the drag, not only a hit on the crayon itself.
				if(paintDrag && paintCrayon != null)
				{
					bDragStart = true;
					b_time = false;
					#region test
					print("CollisionBox");
					
					// originPos stays zero until the first release, so the first drag snaps the
					// crayon's x to the hit point; later drags start from the position it was
					// dropped at.
					if(originPos == Vector3.zero)
					{
						Vector3 temp = new Vector3(hit.point.x, paintCrayon.transform.position.y, paintCrayon.transform.position.z);
						paintCrayon.transform.position = temp;
					}
					
					// The crayon keeps its own screen depth, so the mouse point converted at that
					// depth lies under the cursor without moving toward or away from the camera.
					// Its collider is switched off during the drag because the rays that look for
					// CollisionBox would otherwise hit the crayon under the cursor first.
					targetScreenPos = cam.WorldToScreenPoint(paintCrayon.transform.position);
					curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
					curPos = cam.ScreenToWorldPoint(curScreenPos);
					paintCrayon.transform.position = curPos;
					paintCrayon.collider.enabled = false;
					paintSound.SetActive(true);
					b_time = true;
					waitTime = waitTouchMax;
					
					// The offset is measured once, when the press happens, so the painter samples
					// at the same displacement from the cursor for the whole drag.
					SetBrushOffset();
					if(hit.transform.gameObject.tag == "CollisionBox")
					{
						cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().enableTough = true;
					}
					
					#endregion
				}	
			}
		}
		
		// crayon Drag Code
		if(bDragStart && enableTouch)
		{
			if(Input.GetMouseButton(0))
			{
				b_time = false;
				curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
				curPos = cam.ScreenToWorldPoint(curScreenPos);
				paintCrayon.transform.position = curPos;
				
				ray = cam.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit, 100.0f))
				{
					Debug.DrawRay(ray.origin, ray.direction * 100.0f, Color.green);
					// Painting is switched on only after the ray reaches an object tagged
					// CollisionBox, and it stays on until the button is released.
					if(hit.transform.gameObject.tag == "CollisionBox")
					{
						cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().enableTough = true;
					}
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				// On release, painting stops, the drop position is kept in originPos and the idle
				// countdown restarts.
				cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().enableTough = false;
				bDragStart = false;
				paintSound.SetActive(false);
							
				if(paintCrayon != null)
				{
					originPos = paintCrayon.transform.position;
					paintCrayon.collider.enabled = true;
					b_time = true;
					waitTime = waitTouchMax;
				}
			}
		}
		
		if(b_time)
			WaitTimeCheck();
	
		// curScene is the answer scene shown by ProcessingPaintUI; when that scene deactivates
		// itself, NextProcess unlocks dragging.
		if(bActivateScene && !curScene.activeSelf)
		{
			bActivateScene = false;
			
			NextProcess();
		}
	}
	
	void Init()
	{
		paintGameState = 0;
		enableTouch = false;
		
		waitTime = waitTouchMax;
		b_time = false;
		paintDrag = false;
		
		paintCrayon = null;
		camBaseTex = null;
		camPaintPlane = null;
		
		StartCoroutine("SetQuiz");
	}
		
	IEnumerator SetQuiz()
	{
		// The zero-second wait defers the rest of the coroutine to a later frame, so the caller's
		// changes made right after StartCoroutine are seen.
		yield return new WaitForSeconds(0.0f);
		
		s_Quiz[paintGameState].SetActive(true);

		waitActionItem = s_WaitAct[paintGameState+1];
			
		yield return new WaitForSeconds(5.0f);
		
		// The round's crayons are looked up only after the five-second quiz display, and touch and
		// the idle countdown start only then.
		SetCrayon();
		
		Crayon[0].transform.GetChild(0).gameObject.SetActive(true);
		Crayon[1].transform.GetChild(0).gameObject.SetActive(true);
		Crayon[2].transform.GetChild(0).gameObject.SetActive(true);

		enableTouch = true;
		b_time = true;
	}
	
	void SetCrayon()
	{
		// Crayon slots are refilled by child name from the round's crayon UI, so indexes 0, 1 and
		// 2 mean red, blue and yellow whatever the hierarchy order is; a name that is not found
		// keeps the previous entry.
		Transform[] allChildren = ui_crayon[paintGameState].GetComponentsInChildren<Transform>();
		foreach(Transform child in allChildren)
		{
			if(child.gameObject.name == "UI_crayon_1_red")
			{
				Crayon[0] = child.gameObject;
			}
			else if(child.gameObject.name == "UI_crayon_2_blue")
			{
				Crayon[1] = child.gameObject;
			}
			else if(child.gameObject.name == "UI_crayon_3_yellow")
			{
				Crayon[2] = child.gameObject;
			}
		}
	}
	
	void WaitTimeCheck()
	{
		waitTime -= Time.deltaTime;
		// When the countdown drops below zero, the hint is shown and the countdown restarts, so
		// the hint is reactivated every waitTouchMax seconds while the player stays idle.
		if(waitTime < 0.0f)
		{
			waitTime = waitTouchMax;
			waitActionItem.SetActive(true);
		}
	}
	
	IEnumerator CrayonAction(GameObject input_Obj)
	{
		b_time = false;
		waitTime = waitTouchMax;
		
		// The object from the latest raycast is passed on. After one second touch is enabled
		// again, which also lifts the lock a wrong pick sets, and the countdown resumes only if no
		// crayon was taken.
		FindRightCrayon(hit.transform.gameObject);
		yield return new WaitForSeconds(1.0f);
		if(paintCrayon == null)
		{
			b_time = true;
			waitTime = waitTouchMax;
		}
		enableTouch = true;
	}
	void FindRightCrayon(GameObject input_Obj)
	{
		// The right crayon is the one at the current round's index: round 0 wants red, round 1
		// blue, round 2 yellow.
		if(Crayon[paintGameState] == input_Obj)
		{
			waitActionItem = s_WaitAct[0];
			
			gameSound[0].SendMessage("ActionStart");
			input_Obj.transform.parent = parent_crayon.transform;
			input_Obj.transform.GetChild(0).gameObject.SetActive(false);
			// Setting paintCrayon blocks further picks in Update and makes this crayon the one
			// that gets dragged.
			paintCrayon = Crayon[paintGameState];
			
			StartCoroutine("ProcessingPaintUI");
		}
		else if(Crayon[0] == input_Obj)
		{
			// A wrong pick locks touch, plays the fail sound with one of the three fail scenes
			// (Random.Range with ints yields 0 to 2), and removes the crayon's tag so it cannot be
			// picked again.
			Crayon[0].SendMessage("OnEnable");
			enableTouch = false;
			StartCoroutine(SetGameSound(gameSound[1], s_FailAct[Random.Range(0,3)]));
			
			Crayon[0].tag = "Untagged";
			input_Obj.transform.GetChild(0).gameObject.SetActive(false);
			print("Crayon[0] == input_Obj");
		}
		else if(Crayon[1] == input_Obj)
		{
			Crayon[1].SendMessage("OnEnable");
			enableTouch = false;
			StartCoroutine(SetGameSound(gameSound[1], s_FailAct[Random.Range(0,3)]));
			
			Crayon[1].tag = "Untagged";
			input_Obj.transform.GetChild(0).gameObject.SetActive(false);
			print("Crayon[1] == input_Obj");
		}
		else if(Crayon[2] == input_Obj)
		{
			Crayon[2].SendMessage("OnEnable");
			enableTouch = false;
			StartCoroutine(SetGameSound(gameSound[1], s_FailAct[Random.Range(0,3)]));
			
			Crayon[2].tag = "Untagged";
			input_Obj.transform.GetChild(0).gameObject.SetActive(false);
			print("Crayon[2] == input_Obj");
		}
	}
	
	IEnumerator SetGameSound(GameObject effSound, GameObject scene)
	{
		effSound.SendMessage("ActionStart");
		yield return new WaitForSeconds(uiTweenTime);
		scene.SetActive(true);
		yield return new WaitForSeconds(2.0f);
	}
	
	IEnumerator ProcessingPaintUI()
	{
		// The crayon and the round's crayon strip move linearly to their marker objects while the
		// crayon grows; the wait matches the tween time before the answer appears.
		ITweenMoveTo(paintCrayon, ui_trans_crayon[paintGameState].transform.position, uiTweenTime, 0.0f);
		ITweenMoveTo(ui_crayon[paintGameState], ui_trans[paintGameState].transform.position, uiTweenTime, 0.0f);
		ITweenScaleTo(paintCrayon, scaleCrayon, uiTweenTime, 0.0f);
		
		yield return new WaitForSeconds(uiTweenTime);
		
		s_Answer[paintGameState].SetActive(true);
		Set2DPainter();
		
		curScene = s_Answer[paintGameState];
		bActivateScene = true;
	}
	
	public void NextProcess()
	{
		waitActionItem.SetActive(true);
		paintDrag = true;
		
		b_time = true;
		waitTime = waitTouchMax;
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.linear));
	}
	
	public void ITweenScaleTo(GameObject v_obj, float v_scale, float v_time, float v_delay)
	{
		// The target scale is the current local scale times v_scale, so (1, 1, 1) with 2.0 gives
		// (2, 2, 2), and a second call would double it again.
		iTween.ScaleTo(v_obj, iTween.Hash("scale", new Vector3(v_obj.transform.localScale.x*v_scale, v_obj.transform.localScale.y*v_scale, v_obj.transform.localScale.z*v_scale), "time", v_time, "delay", v_delay));
	}
	
	public void SetPainter()
	{
		camBaseTex = baseTex2D[paintGameState];
		camPaintPlane = baseTex[paintGameState];
		camBrushColor = brushColor[paintGameState];
		
		// DontRequireReceiver means no error is raised if nothing on cam handles these messages.
		cam.SendMessage("SetBaseTexture", camBaseTex, SendMessageOptions.DontRequireReceiver);
		cam.SendMessage("SetPaintPlane", camPaintPlane, SendMessageOptions.DontRequireReceiver);
		cam.SendMessage("SetBrushColor", camBrushColor, SendMessageOptions.DontRequireReceiver);
		cam.SendMessage("ResetData", SendMessageOptions.DontRequireReceiver);
	}
	
	public void Set2DPainter()
	{
		target_color[paintGameState].SetActive(true);
		
		// Every field is set before Init because Init instantiates baseTexture_Tex and assigns
		// that instance to the material of objectToBePainted; each round makes a fresh instance
		// from baseTex2D.
		cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().objectToBePainted = target_color[paintGameState];
		cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().baseTexture_Tex = baseTex2D[paintGameState];
		cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().colour = brushColor[paintGameState];
		cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().offSet = brushOffset;
		cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().MaxCount = MaxPaintCount[paintGameState];
		cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().Init();
	}
	
	void SetBrushOffset()
	{
		Vector2 v_ScreenSize = new Vector2 ((float)Screen.width, (float)Screen.height);
		Vector3 v_crayon = cam.WorldToScreenPoint(paintCrayon.transform.position);
		
		// Example: a 1000 x 600 screen with divideValue (10, 20) gives (100, 30). With the mouse
		// at (400, 300) and the crayon at screen (420, 280), brushOffset is (120, 10), and the
		// painter then casts at (mouse x - 120, mouse y + 10).
		Vector2 tempOffset = new Vector2(v_ScreenSize.x/divideValue.x, v_ScreenSize.y/divideValue.y);
		
		brushOffset = new Vector2(-Input.mousePosition.x + v_crayon.x + tempOffset.x, -Input.mousePosition.y + v_crayon.y + tempOffset.y);
		cam.gameObject.GetComponent<e106_w2_game1_2DPainter>().offSet = brushOffset;
	}
	
	void SuccessPaint()
	{
		StartCoroutine(SetSuccessPaint());
	}
	
	IEnumerator SetSuccessPaint()
	{
		b_time = false;
		waitTime = waitTouchMax;
		
		paintDrag = false;
		// Destroying the crayon and clearing paintCrayon lets the next round take a new one; with
		// paintDrag off, no new drag can start.
		Destroy(paintCrayon.gameObject);
		paintCrayon = null;
		gameSound[2].SendMessage("ActionStart");
		
		ui_crayon[paintGameState].SetActive(false);
		ui_trans_crayon[paintGameState].SetActive(false);
		ui_trans[paintGameState].SetActive(false);
		
		yield return new WaitForSeconds(1.0f);
		
		// Rounds 0 and 1 lead to the next quiz; round 2 leads to the end scene instead.
		if(paintGameState < 2)
		{
			s_Success[paintGameState].SetActive(true);
			baseTex[paintGameState].SetActive(false);
			target_color[paintGameState].SetActive(false);
			
			yield return new WaitForSeconds(5.0f);
		
			StartCoroutine("SetQuiz");
			// The increment comes after StartCoroutine, but SetQuiz reads paintGameState only
			// after its first yield, so it sees the new round.
			paintGameState += 1;	
		}
		else
		{
			s_Success[paintGameState].SetActive(true);
			baseTex[paintGameState].SetActive(false);
			target_color[paintGameState].SetActive(false);
			
			yield return new WaitForSeconds(5.0f);
		
			s_endGame.SetActive(true);
		}
	}
}
