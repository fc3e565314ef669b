using UnityEngine;
using System.Collections;

/// <summary>
/// Moves a target between three slots (LEFT=0, CENTER=1, RIGHT=2) when the player clicks one of two
/// check objects. Each accepted step also swings a handle toward the clicked side and then returns
/// the handle to zero.
/// </summary>
[System.Serializable]
public class ep201C1_Controller_handle_click : MonoBehaviour {
	public Camera cam;
	public GameObject rightCheckItem;
	public GameObject leftCheckItem;
	public GameObject moveTarget;
	public GameObject handle;
	
	/// <summary>
	/// moveIntervalX is the horizontal distance per slot from the starting x. rotateInterval is the
	/// z angle the handle swings to on each step.
	/// </summary>
	public float moveIntervalX;
	public float rotateInterval;
	
	/// <summary>
	/// Captured in Start, so slot positions are offsets from the target's initial x.
	/// </summary>
	float originPosX;
	float originRotate;
	
	int state;
	readonly int CENTER = 1;
	readonly int RIGHT = 2;
	readonly int LEFT = 0;
	
	/// <summary>
	/// The state starts at CENTER so the target begins in the middle slot. Unity runs this on
	/// creation, before Start.
	/// </summary>
	public ep201C1_Controller_handle_click() { state = CENTER; }
	
	Ray ray;
	RaycastHit hit;
	
	/// <summary>
	/// Start must run before any click, because MoveHandleRotation places the target relative to
	/// originPosX.
	/// </summary>
	public virtual void Start() {
		originPosX = moveTarget.transform.position.x;
		originRotate = handle.transform.eulerAngles.z;
	}
	
	public virtual void Update() {
		// On Android and iOS only the Began phase of the first touch counts; on other platforms
		// the left mouse press counts. Both paths cast up to 100 units.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began) {
				ray = cam.ScreenPointToRay(Input.touches[0].position);
				
				if (Physics.Raycast(ray, out hit, 100)) {
					// A hit is dropped while the game is paused (timeScale zero).
					if (Time.timeScale == 0) return;
					
					CheckProcess(hit);
				}
			}
		}
		else {
			if (Input.GetMouseButtonDown(0)) {
				ray = cam.ScreenPointToRay(Input.mousePosition);
				
				if (Physics.Raycast(ray, out hit, 100)) {
					if (Time.timeScale == 0) return;
					
					CheckProcess(hit);
				}
			}			
		}
	}
	
	/// <summary>
	/// Only hits on the two check items do anything; any other collider is ignored.
	/// </summary>
	public virtual void CheckProcess(RaycastHit hit) {
		GameObject target = hit.transform.gameObject;
		
		if (target == leftCheckItem) SetDirection(-1);
		else if (target == rightCheckItem) SetDirection(1);
	}
	
	/// <summary>
	/// Steps the state, then clamps it. At RIGHT (2), another right click gives 3, which is clamped
	/// back to 2 with no animation. From CENTER (1), a left click gives 0, which is in range, so
	/// the handle moves.
	/// </summary>
	public virtual void SetDirection(int direction) {
		state += direction;
		
		if (state < LEFT) state = LEFT;
		else if (state > RIGHT) state = RIGHT;
		else MoveHandleRotation(direction);
	}
	
	public virtual void MoveHandleRotation(int direction) {
		// Target x = origin + (state - 1) * interval, so LEFT is one interval left, CENTER is the
		// origin, and RIGHT is one interval right. Example: origin 5, interval 2, state 2 gives x
		// 7.
		iTween.MoveTo(moveTarget, iTween.Hash("x", originPosX + (state - 1) * moveIntervalX, "time", 0.5f));
		// The z angle is direction * rotateInterval, not added to the current angle. When the 0.5
		// s tween ends, iTween calls SetOriginRotation on this object.
		iTween.RotateTo(handle, iTween.Hash("z", direction * rotateInterval, "time", 0.5f, "oncomplete", "SetOriginRotation", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Returns the handle to z 0 over 0.25 s after each swing.
	/// </summary>
	public virtual void SetOriginRotation() { iTween.RotateTo(handle, iTween.Hash("z", 0, "time", 0.25f)); }


	public virtual void Main() {}
}


/// <summary>
/// A coin drag game. The player drags objects tagged CollisionBox onto this object's trigger, and
/// each arrival fires the next success item. After a random total, it fires the end item and
/// reports the total to the refuel controller.
/// </summary>
[System.Serializable]
public class ep201C2_controller_count_coin : MonoBehaviour
{
	public Camera cam;
	public GameObject[] successActionItem;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject waitTouchEffect;
	public GameObject refuelController;
	public Material pressMat;
	public Material normalMat;
	/// <summary>
	/// The inclusive range from which the number of coins needed is drawn.
	/// </summary>
	public int successCountMin;
	public int successCountMax;
	GameObject target;
	int totalSuccessCount;
	int successCount;
	bool bMousePress;
	/// <summary>
	/// Starts true, so dragging is blocked until StartDrag is called.
	/// </summary>
	bool bStop = true;
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Position of the last clicked object, used to snap it back on release.
	/// </summary>
	Vector3 OrignPos;
	Vector3 MousePos;
	CoinStateManager instance;
	bool bGameEnd;
	
	public AudioSource press_sound;
	public AudioSource release_sound;
	
	public virtual void Start()
	{
		// Integer Random.Range excludes its maximum, so the +1 makes successCountMax reachable.
		// Example: min 3 and max 5 give 3, 4 or 5.
		totalSuccessCount = Random.Range(successCountMin, successCountMax + 1);
	
		// Sends the offset from the minimum. Example: a total of 4 with a minimum of 3 sends index
		// 1.
		startActionItem.SendMessage("SetIndex", totalSuccessCount - successCountMin, SendMessageOptions.DontRequireReceiver);
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Update()
	{
		// Input is ignored before StartDrag, after StopDrag, and once the last coin has landed.
		if (bGameEnd || bStop) return;
		
		if (Input.GetMouseButtonDown(0))
		{
			// target persists across frames, so the release and drag steps act on the object
			// grabbed at press.
			target = GetClickedObject();
			
			if (target == null) return;

			if (target.gameObject.tag == "CollisionBox")
			{
				waitTouchEffect.SetActive(false);
				
				press_sound.Play();
				
				bMousePress = true;
				// Swaps to the pressed material while the object is held.
				target.transform.renderer.material = pressMat;
			}
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			// A release with no grabbed object returns here, which also skips the drag step for
			// that frame.
			if (target == null) return;

			if (target.gameObject.tag == "CollisionBox")
			{
				release_sound.Play();
			
				bMousePress = false;
				// Releasing before the coin reaches the trigger snaps it back to where it was
				// clicked.
				target.transform.position = OrignPos;
				target.transform.renderer.material = normalMat;
			}		
		}	
		
		if (bMousePress)
		{
			// The depth -cam.z maps the pointer onto the world plane z = 0 for a camera on the z
			// axis. The held object keeps its own z.
			MousePos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -cam.transform.position.z));	
			
			float x = MousePos.x;
			float y = MousePos.y;
			Vector3 v3 = new Vector3(x, y, target.transform.position.z);
			target.transform.position = v3;
		}
	}

	/// <summary>
	/// Casts 20 units and stores the hit object's position in OrignPos. Returns null on a miss or
	/// while paused.
	/// </summary>
	public virtual GameObject GetClickedObject()
	{	
		RaycastHit hit = new RaycastHit();
		GameObject target = null;
		
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit, 20f))
		{
			if (UnityEngine.Time.timeScale == 0)
				return null;

			target = hit.collider.gameObject;
			OrignPos = target.transform.position;
		}

		return target;
	}		
	
	/// <summary>
	/// The collider that enters is only tag-checked. The object hidden and counted is the one
	/// currently held.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (bGameEnd) return;
	
		if (other.gameObject.tag == "CollisionBox")
		{
			target.SetActive(false);
			target = null;
			
			bMousePress = false;

			// Indexed by the count before incrementing, so successActionItem needs at least
			// successCountMax entries.
			successActionItem[successCount].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			successCount++;
			
			if (successCount >= totalSuccessCount)
			{
				bGameEnd = true;
				
				endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				// Sent without DontRequireReceiver, unlike the other messages.
				refuelController.SendMessage("SetTotalCount", totalSuccessCount);
			}
		}
	}
	
	public virtual void StopDrag()
	{
		bStop = true;
	}

	public virtual void StartDrag()
	{
		bStop = false;
	}
	
	public virtual void Main() {}
}

/// <summary>
/// Lets the player drag a hose that follows the pointer while the mouse is held. A press on the
/// hose raises alphaTarget to full opacity and sends ActionStart to controller; a release restores
/// 0.7 alpha and sends ActionStop.
/// </summary>
[System.Serializable]
public class ep201C2_drag_hose : MonoBehaviour
{
	public Camera cam;
	public GameObject target;
	public GameObject alphaTarget;
	public GameObject touchEffect;
	public GameObject controller;
	bool mouseState;
	Vector3 MousePos;
	GameObject curTarget;
	public bool bDragEnable = true;
	
	public AudioSource sound_drag;
	
	
	public virtual void Start()
	{
		// With no target assigned, the hose is this object itself.
		if (target == null) target = gameObject;
		
		// The transparent shader makes the 0.7 alpha show as translucent.
		alphaTarget.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		alphaTarget.renderer.material.color = new Color(alphaTarget.renderer.material.color.r, alphaTarget.renderer.material.color.g, alphaTarget.renderer.material.color.b, 0.7f);	
	}

	public virtual void Update()
	{
		// Raycasts every frame. A press only counts if it lands on target.
		curTarget = GetClickedObject();
		
		// 마우스 다운
		if (Input.GetMouseButtonDown(0) && curTarget == target)
		{
			sound_drag.Play();

			mouseState = true;
			touchEffect.SetActive(true);
			
			alphaTarget.renderer.material.color = new Color(alphaTarget.renderer.material.color.r, alphaTarget.renderer.material.color.g, alphaTarget.renderer.material.color.b, 1);
			controller.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}

		// 마우스 업		
		if (Input.GetMouseButtonUp(0))
		{
			sound_drag.Stop();

			mouseState = false;
			touchEffect.SetActive(false);
			
			alphaTarget.renderer.material.color = new Color(alphaTarget.renderer.material.color.r, alphaTarget.renderer.material.color.g, alphaTarget.renderer.material.color.b, 0.7f);
			controller.SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
		}		
		
		if (mouseState)
		{
			// While dragging, a pointer off screen or within 250 pixels of the top freezes the
			// hose. With a screen height of 1080, y of 830 or more is skipped.
			if (Input.mousePosition.x < 0 || Input.mousePosition.x >= Screen.width || Input.mousePosition.y < 0 || Input.mousePosition.y >= Screen.height - 250)
				return;
		
			MousePos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -cam.transform.position.z));
			
			// The hose sits 3.5 world units below the pointer.
			target.transform.position = new Vector3(MousePos.x, MousePos.y - 3.5f, target.transform.position.z);
		}
	}

	/// <summary>
	/// Same raycast as the coin controller, but it does not record a position.
	/// </summary>
	public virtual GameObject GetClickedObject()
	{	
		RaycastHit hit = new RaycastHit();
		GameObject target = null;
		
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit, 20f))
		{
			if (UnityEngine.Time.timeScale == 0)
				return null;
		
			target = hit.collider.gameObject;
		}	

		return target;
	}		
	
	public virtual void OnDragStop() {}

	public virtual void OnDragStart() {}


	public virtual void Main() {}
}

/// <summary>
/// Each check item must stay inside this trigger, while action is started, for a total of limitTime
/// seconds. The item's collider is then disabled and its success item fired. Once every success
/// item has fired, the end item runs.
/// </summary>
[System.Serializable]
public class ep201C2_trigger_checker : MonoBehaviour
{
	public float limitTime;
	public GameObject[] checkItem;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject[] successActionItem;
	public GameObject[] selectEffect;
	public GameObject[] touchWaitEffect;
	
	/// <summary>
	/// -1 means no check item is currently inside.
	/// </summary>
	int curIndex = -1;
	int successCount;
	/// <summary>
	/// Remaining time per item. It only counts down while that item is inside and action is active,
	/// and it is not reset on exit, so partial holds add up.
	/// </summary>
	float[] successCheckItem;
	bool bActionStart;
	
	public AudioSource sound_success;
	public AudioSource sound_complete;
	bool bGameEnd;
	
	public virtual void Start()
	{
		// Fixed at 10 slots, which caps the number of check items that can be timed.
		successCheckItem = new float[10];
		
		for (int i = 0; i < successCheckItem.Length; i++)
			successCheckItem[i] = limitTime;

		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Update()
	{
		if (bGameEnd) return;
	
		StartTimer(Time.deltaTime);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// Any entering collider overwrites curIndex. A collider that is not a check item gives -1,
		// which clears the current item.
		curIndex = CheckItemIndex(other.gameObject);
		
		if (curIndex >= 0) sound_success.Play();
	}
	
	public virtual void OnTriggerExit(Collider other)	
	{
		int index = CheckItemIndex(other.gameObject);
		if (index < 0) return;

		selectEffect[index].SetActive(false);
		touchWaitEffect[index].SetActive(true);
		if (index >= 0) sound_success.Stop();

		// curIndex is cleared only when the current item is the one leaving.
		if (curIndex == index) curIndex = -1;
		sound_success.Stop();
	}
	
	/// <summary>
	/// A linear search. If an object appears twice, the last index wins; it returns -1 when absent.
	/// </summary>
	public virtual int CheckItemIndex(GameObject target)
	{
		int index = -1;
	
		for (int i = 0; i < checkItem.Length; i++)
			if (checkItem[i] == target) index = i;
	
		return index;
	}
	
	/// <summary>
	/// Runs each frame. With limitTime 2 at 60 fps, about 120 held frames complete an item.
	/// </summary>
	public virtual void StartTimer(float minusValue)
	{
		if (curIndex < 0 || !bActionStart) return;

		successCheckItem[curIndex] -= minusValue;
		
		selectEffect[curIndex].SetActive(true);
		touchWaitEffect[curIndex].SetActive(false);

		if (successCheckItem[curIndex] < 0)
		{
			// Disabling the item's collider keeps it from entering this trigger again.
			checkItem[curIndex].collider.enabled = false;
			successActionItem[curIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

			successCount++;
			curIndex = -1;
			sound_success.Stop();
			
			sound_complete.Play();
			
			// Completion is counted against successActionItem.Length, not checkItem.Length.
			if (successCount >= successActionItem.Length)
			{
				bGameEnd = true;
				// Turns off this checker's own collider so it stops receiving trigger events.
				gameObject.collider.enabled = false;
				endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// Called by name through SendMessage, for example by the ActionStart and ActionStop messages
	/// the hose drag sends.
	/// </summary>
	public virtual void ActionStart()
	{
		bActionStart = true;
	}

	/// <summary>
	/// Restores the wait effect but keeps curIndex, so timing resumes if action restarts while the
	/// item is still inside.
	/// </summary>
	public virtual void ActionStop()
	{
		bActionStart = false;
		
		if (curIndex < 0) return;
		
		selectEffect[curIndex].SetActive(false);
		touchWaitEffect[curIndex].SetActive(true);
	}


	public virtual void Main() {}
}

/// <summary>
/// The lead chicken walks along path points the player has marked. It moves forward to a next point
/// flagged 1; otherwise it backs up along prevPath, or idles at a good point. Its followers are
/// moved in a chain through followRun.
/// </summary>
[System.Serializable]
public class ep202C1_FirstChiken_Object : MonoBehaviour
{
	/// <summary>
	/// eStart initialises and goes to eStandBy. eTargetListener, set by Set_eTargetListener or
	/// CompleteMove, chooses a target and goes to eStartMove, which starts a tween and waits in
	/// eStandBy.
	/// </summary>
	eChickenState chickenState = eChickenState.eStart;
	public GameObject gameManager;
	public GameObject targetObject;
	public GameObject[] smallChicken;
	public GameObject[] aniAction_Run;
	public GameObject[] aniAction_Idle;
	public GameObject walkingSound;
	
	/// <summary>
	/// Run animations are enabled for indices 0 through this count, so a count of 2 activates three
	/// entries.
	/// </summary>
	int findChickenCount = 0;
	GameObject prevObject;
	
	/// <summary>
	/// Set false after a backward step, so the next move resets the point left behind.
	/// </summary>
	private bool isForward;
	private bool onMouseDrag;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		State();
	}
	
	public virtual void State()
	{
		switch (chickenState)
		{
			case eChickenState.eStart:
				isForward = true;
				onMouseDrag = false;
				chickenState = eChickenState.eStandBy;
				break;
			case eChickenState.eStartMove:
				// Starts the tween, then drops to eStandBy so the move is not restarted next
				// frame.
				MoveChiken(targetObject.gameObject.transform.position);
				chickenState = eChickenState.eStandBy;
				break;
			case eChickenState.eTargetListener:
				// Re-runs every frame while no move is chosen.
				SetNextTargetObject();
				break; 
			case eChickenState.eStandBy:
				break;
		}
	}
	
	public virtual void Set_eTargetListener()
	{
		chickenState = eChickenState.eTargetListener;
	}
	
	public virtual void Add_findChickenCount()
	{
		findChickenCount ++;
	}
	
	public virtual void MoveChiken(Vector3 gotoPosition)
	{
		// When moving backward, the point being left is reset to unmarked and hidden.
		if (!isForward)
		{
			prevObject.SendMessage("Default_Setting");
		}
		
		Set_Animation(0);
		
		Follow_Chicken();
		
		// Pauses the manager's idle hint during the move; CompleteMove restarts it with
		// SetWaitTimer.
		gameManager.SendMessage("stopCheckWaitTimer");
		walkingSound.SetActive(true);
		
		iTween.MoveTo(gameObject, iTween.Hash("position", gotoPosition, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "CompleteMove", "oncompletetarget", gameObject));
	}
	
	public virtual void CompleteMove()
	{
		// Only a forward arrival marks the point with flag 2, so it no longer counts as a flagged
		// next point.
		Set_Chicken_Angle(gameObject);
		Set_Follow_Chicken_Switch();
		chickenState = eChickenState.eTargetListener;
		
		targetObject.SendMessage("Play_Action");
		gameManager.SendMessage("SetWaitTimer");
		
		if (isForward) targetObject.SendMessage("Arrival_Setting");
	}
	
	public virtual void Follow_Chicken()
	{
		// Only the first follower is told; it passes the chain on to its nextChicken. prevObject
		// is the point just left.
		smallChicken[0].gameObject.SendMessage("followRun", prevObject);
	}
	
	public virtual void Set_Animation(int aniType)
	{
		int i = 0;
		switch (aniType)
		{
			case 0:
				// aniAction_Run needs at least findChickenCount + 1 entries.
				for (i = 0; i <= findChickenCount; i++)
				{
					aniAction_Run[i].SetActive(true);
				}
				break;
			case 1:
				for (i = 0; i < aniAction_Idle.Length; i++)
				{
					aniAction_Idle[i].SetActive(true);
				}
				break;
		}
	}
	
	public virtual void Set_Follow_Chicken_Switch()
	{
	}
	
	public virtual void SetNextTargetObject()
	{
		GameObject[] nextPoints = targetObject.GetComponent<ep202C1_PathPoint_Object>().nextPath;
		
		bool setflag = false;
		if (nextPoints != null)
		{
			// The loop continues after a match, so if several next points are flagged 1, the last
			// one in the array wins.
			for (int i = 0; i < nextPoints.Length; i++)
			{
				if (nextPoints[i] && nextPoints[i].GetComponent<ep202C1_PathPoint_Object>().Get_flag() == 1)
				{
					prevObject = targetObject;
					targetObject = nextPoints[i];
					chickenState = eChickenState.eStartMove;
					setflag = true;
					isForward = true;
				}
			}			
		}

		// With no flagged next point, a point that is not good sends the chicken back to prevPath.
		// A good point switches to idle and stops the walking sound, and this repeats each frame
		// while the state stays eTargetListener.
		if (!setflag)
		{
			if (!targetObject.GetComponent<ep202C1_PathPoint_Object>().Get_isGoodPathPoint())
			{
				GameObject prevPoint = targetObject.GetComponent<ep202C1_PathPoint_Object>().prevPath;
				
				if (prevPoint)
				{
					prevObject = targetObject;
					targetObject = prevPoint;
					chickenState = eChickenState.eStartMove;
					isForward = false;
				}
			}
			else
			{
				Set_Animation(1);
				
				walkingSound.SetActive(false);
			}
		}
	}
	
	public virtual void Set_targetObject(GameObject nextMoveTarget)
	{
		targetObject = nextMoveTarget;
	}
	
	public virtual void Off_Mouse_Drag()
	{
		onMouseDrag = false;
	}
	
	public virtual void On_Mouse_Drag()
	{
		onMouseDrag = true;
	}
	
	public virtual void Set_Chicken_Angle(GameObject targetChicken)
	{
		// The chicken only turns when the target point's isRotate is set.
		float angle = targetObject.GetComponent<ep202C1_PathPoint_Object>().angle;
		
		if (targetObject.GetComponent<ep202C1_PathPoint_Object>().isRotate)
		{
			iTween.RotateTo(targetChicken.gameObject,iTween.Hash("y",angle,"easeType",iTween.EaseType.linear,"time",0.5f));
		}
	}
	
	public virtual GameObject Get_prevObject()
	{
		return prevObject;
	}


	public virtual void Main() {}
}

/// <summary>
/// A follower chicken. It moves to the point it is given and forwards the point before that to the
/// next follower, so the chain trails the leader one point per chicken. It does nothing until
/// Set_enable_Switch is called.
/// </summary>
[System.Serializable]
public class ep202C1_Follow_Chicken : MonoBehaviour
{
	bool enable_Switch = false;
	public GameObject nextChicken;
	public GameObject ani_Run;
	public GameObject ani_Idle;
	GameObject targetPoint;
	GameObject prevPoint;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void followRun(GameObject targetPoint)
	{
		if (enable_Switch)
		{
			// Example: the leader leaves P3, so this follower goes to P3 and the next follower is
			// sent P3.prevPath.
			prevPoint = targetPoint.GetComponent<ep202C1_PathPoint_Object>().prevPath;
			
			// Sent before this chicken's own tween, so the whole chain starts in the same frame.
			if (nextChicken) nextChicken.gameObject.SendMessage("followRun", prevPoint);
			
			float angle = targetPoint.GetComponent<ep202C1_PathPoint_Object>().angle;
			
			if (targetPoint.GetComponent<ep202C1_PathPoint_Object>().isRotate)
			{
				iTween.RotateTo(gameObject.gameObject,iTween.Hash("y",angle,"easeType",iTween.EaseType.linear,"time",0.5f));
			}
			
			iTween.MoveTo(gameObject, iTween.Hash("position", targetPoint.gameObject.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "CompleteMove", "oncompletetarget", gameObject));
			ani_Run.SetActive(true);
		}
	}
	
	public virtual void CompleteMove()
	{
	}
	
	public virtual void Set_enable_Switch()
	{
		enable_Switch = true;
	}


	public virtual void Main() {}
}

/// <summary>
/// Runs the level flow: it shows the intro guide, accepts pointer drags once touch is enabled, and
/// shows a hint beside the lead chicken after 10 idle seconds.
/// </summary>
[System.Serializable]
public class ep202C1_Game_Manager : MonoBehaviour
{
	ep202C1GameState gameState = ep202C1GameState.eStart;
	public Camera targetCamera;
	public GameObject mouseInputPoint;
	
	private RaycastHit hit;
	private GameObject hitGameObject;
	
	private Ray ray;
	private bool onMouseDrag;
	public bool isTouch = false;
	
	public GameObject[] smallChicken;
	
	public GameObject dialog_IntroGuide;
	public GameObject dialog_Snake;
	
	public GameObject dialog_Wait_Right;
	public GameObject effect_Wait_Right;
	
	public GameObject dialog_Wait_Left;
	public GameObject effect_Wait_Left;
	
	float startTimer;
	
	public bool checkWaitTimer = false;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// TouchListener runs before the switch, so a press moves to eOnTouch and Drag_Listener
		// sees that same press in this frame.
		if (isTouch) TouchListener();
		
		switch (gameState)
		{
			case ep202C1GameState.eStart:
				isTouch = false;
				onMouseDrag = false;
				startTimer = 0;
				checkWaitTimer = false;
				gameState = ep202C1GameState.eIntroGuide;
				break;
			case ep202C1GameState.eIntroGuide:
				dialog_IntroGuide.SetActive(true);
				gameState = ep202C1GameState.eStandBy;
				break;
			case ep202C1GameState.eOnTouch:
				Drag_Listener();
				break;
			case ep202C1GameState.eOffTouch:
				break;
			case ep202C1GameState.eStandBy:
				break;
		}
		
		if (checkWaitTimer)
		{
			// Fires 10 seconds after the last SetWaitTimer and then restarts the timer. A call at
			// t=4 shows hints at about t=14, then t=24, and so on.
			if (startTimer + 10 <= Time.time)
			{
				SetWaitTimer();
				StartCoroutine( WaitAction());
			}
		}
	}
	
	public virtual void Drag_Listener()
	{
		if (Input.GetMouseButtonDown(0))
		{
			stopCheckWaitTimer();
			onMouseDrag = true;
			smallChicken[0].gameObject.SendMessage("On_Mouse_Drag");
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			Debug.Log("========== Up() ===========");
			onMouseDrag = false;
			smallChicken[0].gameObject.SendMessage("Off_Mouse_Drag");
		}	
		
		if (onMouseDrag)
		{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			
			// The input point follows the ray origin's x,y at z 7. Path points react to an object
			// named t_Mouse_Input_Point entering them.
			mouseInputPoint.gameObject.transform.position = new Vector3(ray.origin.x, ray.origin.y, 7);
			
		}
	}
	
	public virtual void TouchListener()
	{
		if (Input.GetMouseButtonDown(0))
		{
			gameState = ep202C1GameState.eOnTouch;
		}
		
		// A release restarts the idle timer and leaves eOnTouch before Drag_Listener can run this
		// frame.
		if (Input.GetMouseButtonUp(0))
		{
			SetWaitTimer();
			gameState = ep202C1GameState.eOffTouch;
		}	
	}
	
	public virtual void Set_Enable_Touch()
	{	
		SetWaitTimer();
		isTouch = true;
	}
	
	public virtual void Set_Disable_Touch()
	{
		isTouch = false;
	}
	
	public virtual void SetWaitTimer()
	{
		Debug.Log("========== SetWaitTimer() ===========");
		checkWaitTimer = true;
		startTimer = Time.time;
	}
	
	public virtual void startCheckWaitTimer()
	{
		checkWaitTimer = true;
	}
	
	public virtual void stopCheckWaitTimer()
	{
		checkWaitTimer = false;
	}
	
	public virtual IEnumerator WaitAction()
	{
		float duringTime = 3.0f;
		Debug.Log("===================================WaitAction()");
		// rotation.y is a quaternion component between -1 and 1, so the right-side hint is chosen
		// whenever it is positive.
		if (smallChicken[0].gameObject.transform.rotation.y > 0 && smallChicken[0].gameObject.transform.rotation.y < 180)
		{
			dialog_Wait_Right.SetActive(true);
			effect_Wait_Right.gameObject.transform.position = smallChicken[0].gameObject.transform.position;
			// The effect is placed 2 units right of the lead chicken (2 left in the other branch).
			// Only the effect is hidden after 3 seconds; the dialog stays active.
			float posX = effect_Wait_Right.gameObject.transform.position.x + 2; 
			Vector3 pos = effect_Wait_Right.gameObject.transform.position;
			pos.x = posX; 
			effect_Wait_Right.gameObject.transform.position = pos;
			effect_Wait_Right.SetActive(true);
			
			yield return new WaitForSeconds(duringTime);
			
			effect_Wait_Right.SetActive(false);
		}
		else
		{
			dialog_Wait_Left.SetActive(true);
			effect_Wait_Left.gameObject.transform.position = smallChicken[0].gameObject.transform.position;
			float posX = effect_Wait_Left.gameObject.transform.position.x - 2; 
			Vector3 pos = effect_Wait_Left.gameObject.transform.position;
			pos.x = posX; 
			effect_Wait_Left.gameObject.transform.position = pos;
			effect_Wait_Left.SetActive(true);
			
			yield return new WaitForSeconds(duringTime);
			
			effect_Wait_Left.SetActive(false);
		}
	}


	public virtual void Main() {}
}

/// <summary>
/// A path point. flag is 0 when unmarked, 1 when marked by the pointer, and 2 once the chicken has
/// arrived.
/// </summary>
[System.Serializable]
public class ep202C1_PathPoint_Object : MonoBehaviour
{
	int flag;
	public bool isStepComplatePoint;
	public bool isGoodPathPoint;
	
	public GameObject[] nextPath;
	public GameObject prevPath;
	public GameObject[] negativePath;
	
	public bool randomAction;
	public GameObject[] playAction;
	
	public bool isRotate = true;
	public float angle;
	
	// Use this for initialization
	public virtual void Start () {
		// The point named t_StartPoint begins marked, so marking can spread from it.
		if (gameObject.name == "t_StartPoint")
		{
			flag = 1;
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	/// <summary>
	/// The pointer marks this point only if its prevPath is marked or reached and no negativePath
	/// point has a flag above 0. A point without prevPath cannot be marked this way. Example: prev
	/// at 2 and negatives at 0 give flag 1, and the point is shown.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "t_Mouse_Input_Point")
		{
			if (negativePath != null)
			{
				bool negativeCheck = true;
				for (int i = 0; i < negativePath.Length; i++)
				{
					if (negativePath[i].GetComponent<ep202C1_PathPoint_Object>().Get_flag() > 0) negativeCheck = false;
				}
				
				if (prevPath && prevPath.GetComponent<ep202C1_PathPoint_Object>().Get_flag() >= 1)
				{
					if (negativeCheck)
					{
						gameObject.renderer.enabled = true;
						Set_flag(1);
					}
				}
			}
			else
			{
				if (prevPath && prevPath.GetComponent<ep202C1_PathPoint_Object>().Get_flag() >= 1)
				{
					gameObject.renderer.enabled = true;
					Set_flag(1);
				}
			}
		}
	}
	
	public virtual bool Get_isGoodPathPoint()
	{
		return isGoodPathPoint;
	}
	
	public virtual int Get_flag()
	{
		return flag;
	}
	
	public virtual void Set_flag(int i)
	{
		flag = i;
	}
	
	/// <summary>
	/// Used by the lead chicken when backtracking, so the point can be marked again later.
	/// </summary>
	public virtual void Default_Setting()
	{
		Set_flag(0);
		gameObject.transform.renderer.material.color = Color.blue;
		gameObject.renderer.enabled = false;
	}
	
	public virtual void Arrival_Setting()
	{
		Set_flag(2);
		gameObject.transform.renderer.material.color = Color.gray;
	}
	
	/// <summary>
	/// In random mode, exactly one entry from index 0 to Length-1 is shown; otherwise every
	/// non-null entry is shown.
	/// </summary>
	public virtual void Play_Action()
	{
		if (randomAction)
		{
			playAction[Random.Range(0, playAction.Length)].SetActive(true);
		}
		else
		{
			for (int i = 0; i < playAction.Length; i++)
			{
				if (playAction[i]) playAction[i].SetActive(true);
			}
		}
	}


	public virtual void Main() {}
}

[System.Serializable]
public class ep202C1_StrokeOnesChicken : MonoBehaviour
{
	public GameObject wait_Action;
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void Play_Wait_Action()
	{
		wait_Action.SetActive(true);
	}
	
	public virtual void Start_InvokeRepeating()
	{
		// First call after 15 seconds, then every 15. A second call adds another repeating invoke,
		// and CancelInvoke stops all invokes on this behaviour.
		InvokeRepeating("Play_Wait_Action", 15, 15);
	}
	
	public virtual void Stop_InvokeRepeating()
	{
		CancelInvoke();
	}


	public virtual void Main() {}
}
