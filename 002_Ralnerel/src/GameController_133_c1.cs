/*
 * Runs a press-and-hold mini-game: once input is on, holding the pointer on a
 * "MiniGameItem"-tagged object for maxPushTime seconds ends the game, while releasing or sliding
 * off rewinds the tree animation. Update drives it all from per-frame flags: bActionStart gates
 * input, bDragStart tracks the current hold, limitTime counts idle time toward a hint, and bAction
 * watches the tree Animator to switch from the touch animation to its loop. Other objects are told
 * to play their sequences with SendMessage("ActionStart").
 */
using UnityEngine;
using System.Collections;

public class GameController_133_c1 : MonoBehaviour {	


	public Camera cam;
	
	private Ray ray;
	private RaycastHit hit;
	
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject waitActionItem;

	public float waitDelayTime;
	/// <summary>
	/// Idle countdown in seconds; a press, or any frame of a held drag, refills it to
	/// waitDelayTime.
	/// </summary>
	float limitTime;

	bool bDragStart;
	bool bActionStart;

	public float maxPushTime = 2.0f;

	public GameObject drawSound;

	public GameObject guide;

	int gameState;	
	int MaxGameNum;	
	public GameObject endEff;
	float pushTime;
	public GameObject touchEff;

	public GameObject treeObject;
	Animator targetAnimator;
	bool bAction;

	bool bootsAnim;
	public GameObject bootsAction;
	public GameObject bootsIdle;


	// Use this for initialization
	void Start () {
		Init();		
	}

	/// <summary>
	/// treeObject must carry an Animator, because every later step drives it; startActionItem may
	/// be left empty.
	/// </summary>
	void Init(){		
		limitTime = waitDelayTime;

		if(startActionItem != null){
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);			
		}		
		gameState = 0;
		pushTime = maxPushTime;
		bDragStart = false;
		targetAnimator = treeObject.GetComponent<Animator>();
		bootsAnim = false;
	}

	void ActionStart(){
		bActionStart = true;
		guide.SetActive(true);
	}

	// Update is called once per frame
	void Update () {
		// Until ActionStart or EnableTouch sets the flag, no input is read and the idle hint timer
		// below is frozen.
		if(bActionStart == false){
			return;
		}


		if(Input.GetMouseButtonDown(0)){
			limitTime = waitDelayTime;
			ray = cam.ScreenPointToRay(Input.mousePosition);				
			if(Physics.Raycast(ray, out hit) == true ){
				// While paused, the press is ignored, and this frame's idle countdown and animator
				// check are skipped too.
				if(Time.timeScale == 0)
				{
					return;
				}
				if(hit.transform.gameObject.tag == "MiniGameItem"){
					bDragStart = true;
					guide.SetActive(false);
					drawSound.SetActive(true);
					touchEff.SetActive(true);
					ObjectTouch();
				}
			}
		}else if(bDragStart == true){
			if(Input.GetMouseButton(0) == true){
				limitTime = waitDelayTime;
				ray = cam.ScreenPointToRay(Input.mousePosition);				
				if(Physics.Raycast(ray, out hit) == true ){

					if(Time.timeScale == 0)
					{
						return;
					}

					if(hit.transform.gameObject.tag == "MiniGameItem"){
						// Only frames whose ray lands on the item drain the hold: with maxPushTime
						// 2 at 60 fps that is about 120 frames. Frames whose ray hits nothing
						// neither drain nor cancel it.
						pushTime -= Time.deltaTime;
						if(pushTime < 0){					
							bDragStart = false;							
							drawSound.SetActive(false);
							touchEff.SetActive(false);
							StartCheckEndGame();
						}
					}else{
						// Sliding onto any other collider cancels the hold and refills pushTime,
						// so the next try starts from the full time.
						bDragStart = false;
						drawSound.SetActive(false);
						touchEff.SetActive(false);
						pushTime = maxPushTime;
						ReturnTree();
					}					
				}			
			}else if(Input.GetMouseButtonUp(0)){
				bDragStart = false;
				drawSound.SetActive(false);
				touchEff.SetActive(false);
				pushTime = maxPushTime;
				ReturnTree();
			}
		}


		limitTime -= Time.deltaTime;

		// Fires after waitDelayTime seconds with no press or held drag, then restarts, so the hint
		// repeats every period.
		if(limitTime < 0){
			limitTime = waitDelayTime;
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			guide.SetActive(true);
		}


		if(bAction){
			// When the touch animation tagged "action" is 90% through, the tree switches to its
			// loop and Action is cleared so it does not retrigger.
			if(targetAnimator.GetCurrentAnimatorStateInfo(0).IsTag("action")){
				if(targetAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f){
					bAction = false;
					ContainPush();
					targetAnimator.SetBool("Action", false);
				}
			}			
		}
	}


	void StartCheckEndGame(){
		StartCoroutine("CheckEndGame");
	}

	/// <summary>
	/// Each zero-length wait yields, so hiding the guide, stopping input and starting the end
	/// sequence happen on separate resumptions.
	/// </summary>
	IEnumerator CheckEndGame(){
		yield return new WaitForSeconds(0);
		guide.SetActive(false);
		yield return new WaitForSeconds(0);
		bActionStart = false;
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		endEff.SetActive(true);
		yield return new WaitForSeconds(0);
	}

	void EnableTouch(){
		bActionStart = true;
	}

	void ObjectTouch(){
		// bootsAnim limits the boots switch to once per hold; ReturnTree flips it back.
		if(bootsAnim == false){
			bootsAnim = true;
			bootsAction.SetActive(true);
		}
		targetAnimator.SetFloat("ActionType", 0);
		targetAnimator.SetBool("Action", true);
		bAction = true;
	}

	void ReturnTree(){
		if(bootsAnim == true){
			bootsAnim = false;
			bootsIdle.SetActive(true);
		}
		// Sent with default options, which require a receiver on failActionItem.
		failActionItem.SendMessage("ActionStart");

		targetAnimator.SetFloat("ActionType", 1);
		targetAnimator.SetBool("LoopAction", false);
		targetAnimator.SetBool("Action", true);
		// ActionType 1 plays the rewind, and clearing bAction keeps Update from switching it into
		// the loop.
		bAction = false;
	}

	void ContainPush(){		
		targetAnimator.SetFloat("LoopActionType", 1);
		targetAnimator.SetBool("LoopAction", true);
	}
}
