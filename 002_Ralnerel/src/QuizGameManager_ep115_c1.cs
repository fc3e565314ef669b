/*
 * Handles one quiz round by raycasting clicks from m_camera against door_right and door_wrong
 * while the manager's idle timer runs. A right answer starts the star's small bob, disables both
 * doors and shows s_success. A wrong answer disables only that door and shows s_fail, so the
 * player can try again. SuccessStep then hands the star to the running sequence by parenting it
 * under the star group, starting its large bob and advancing the manager's step.
 */
using UnityEngine;

public class QuizGameManager_ep115_c1 : MonoBehaviour {

	public GameObject s_success;
	public GameObject s_fail;
	public GameObject s_quiz;
	public GameObject door_right;
	public GameObject door_wrong;
	public GameObject effect_right;
	public GameObject effect_wrong;

	public bool enableClick = false;

	public GameObject icon_star;

	public Transform getTrans;
	private Vector3 getTransPos;
	public Transform passDoorPos_Tico;
	public Transform passDoorPos_Boots;
	public Transform passDoorPos_Pritevio;

	private RaycastHit hit;
	private Ray ray;

	public Camera m_camera;
	public GameManager_ep115_c1 manager;

	void Awake()
	{
		// The position is captured once, so moving getTrans later doesn't change where
		// SetTweenStar sends the star.
		getTransPos = getTrans.position;
	}

	// Use this for initialization
	void Start () {
		// InitQuizGame runs here and again from GameManager.StartGame.
		InitQuizGame();
	}
	
	public void InitQuizGame()
	{
		if(s_quiz != null){
			s_quiz.SetActive(true);
		}
	}

	public void SetPassDoorPos(){
		// The three markers sit on y 0 relative to the star. For example, a star at (2, 1, 10)
		// gives Tico (2, 0, 11.5), Boots (2.5, 0, 11) and Pritevio (2, 0, 10.5).
		Vector3 v_POS = new Vector3(icon_star.transform.position.x, 0, icon_star.transform.position.z+1.5f);
		passDoorPos_Tico.position = v_POS;

		v_POS = new Vector3(icon_star.transform.position.x + 0.5f, 0, icon_star.transform.position.z+1f);
		passDoorPos_Boots.position = v_POS;
		
		v_POS = new Vector3(icon_star.transform.position.x, 0, icon_star.transform.position.z+0.5f);
		passDoorPos_Pritevio.position = v_POS;
	}

	// Update is called once per frame
	void Update () 
	{

		if(Input.GetMouseButtonDown(0) && enableClick)
		{
			
			ray = m_camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit, 100))
			{	
				
				if(Time.timeScale == 0) // no click
					return;
				
				// Each check compares against the object actually hit, so a click answers only the
				// door it lands on.
				if(door_right == hit.transform.gameObject){
					OnClick_Right();
				}

				if(door_wrong == hit.transform.gameObject){
					OnClick_Wrong();
				}
			}
		}

		// The idle timer depends only on the manager's b_time, not on enableClick.
		if(manager.b_time){
			TimeCheck();
		}

	}

	void OnClick_Right(){
		Debug.Log("OnClick_Right");

		icon_star.GetComponent<FollowTarget_Object_ep115_c1>().SetSmallMove();
		effect_wrong.SetActive(false);
		effect_right.SetActive(false);
		// With both colliders off, later raycasts can't reach either door.
		door_right.collider.enabled = false;
		door_wrong.collider.enabled = false;
		s_success.SetActive(true);
	}

	void OnClick_Wrong(){
		Debug.Log("OnClick_Wrong");
		effect_wrong.SetActive(false);
		effect_right.SetActive(false);
		// Only the wrong door is disabled, so the right one stays clickable.
		door_wrong.collider.enabled = false;
		s_fail.SetActive(true);	
	}

	void SuccessStep()
	{
		Debug.Log("SuccessStep");
		manager.StarParentShow(true);
		icon_star.transform.parent = manager.starParent.transform;
		// Scale is reset to one in starParent's local space after reparenting.
		icon_star.transform.localScale = Vector3.one;
		if(icon_star.activeSelf == false){
			icon_star.SetActive(true);
		}
		// SetStart is private on the follow script, so it is reached by message, and AddGameStep
		// then starts the run.
		icon_star.SendMessage("SetStart");
		manager.AddGameStep();
	}
	
	public void EnableClick()
	{
		enableClick = true;
		manager.b_time = true;
	}
	
	public void UnableClick()
	{
		enableClick = false;
		manager.b_time = false;
		// The countdown is reset so the next EnableClick starts from the full wait.
		manager.waitTouchMax = manager.waitTime;
	}

	public void SetTweenStar(){
		icon_star.GetComponent<FollowTarget_Object_ep115_c1>().SetSmallMoveStop();
		// The small bob is stopped first so FixedUpdate stops snapping the star to its small
		// target during the 1.2 s move. On completion SetStarRunnningPos puts the star on its main
		// target.
		ITweenMoveTo(icon_star,getTransPos,1.2f,0f,"SetStarRunnningPos",this.gameObject);
	}

	private void SetStarRunnningPos()
	{
		icon_star.GetComponent<FollowTarget_Object_ep115_c1>().SetRunningStartPos();
	}
	
	public void StarRunningSetting(){
		// A zero-time tween jumps the star to its target at once.
		ITweenMoveTo(icon_star,icon_star.GetComponent<FollowTarget_Object_ep115_c1>().target.transform.position,0f,0f);
	}	

	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		iTween.MoveTo(v_obj,iTween.Hash("position",v_pos,"time",v_time,"delay",v_delay,"easeType",iTween.EaseType.easeOutSine));
	}

	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.MoveTo(v_obj,iTween.Hash("position",v_pos,"time",v_time,"delay",v_delay,"easeType",iTween.EaseType.easeOutSine,
		                                "oncomplete",v_fName,"oncompletetarget",v_fTarget));
	}
	
	void TimeCheck(){
		// For example, with waitTime 5 the hint appears after 5 s without a click and again every
		// 5 s, because the countdown restarts from waitTime.
		manager.waitTouchMax -= Time.deltaTime;
		if(manager.waitTouchMax < 0){
			manager.waitTouchMax = manager.waitTime;
			manager.s_donotTouch.SetActive(true);

		}
	}
}
