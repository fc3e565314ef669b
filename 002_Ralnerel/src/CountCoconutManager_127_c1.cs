/*
 * Runs a tap-the-objects mini game that stays idle until ActionStart or EnableTouch arms it. Each
 * click is then raycast from cam, and a hit on a MiniGameItem listed in touchObject reveals a
 * reward object, plays an effect and retires that target. Once touchObjectLength targets have been
 * hit, input stops and endActionItem gets ActionStart; after any earlier hit, touchDisable is
 * switched on instead. An idle timer nudges waitActionItem whenever no click arrives for
 * waitDelayTime seconds.
 */
using UnityEngine;

public class CountCoconutManager_127_c1 : MonoBehaviour {

	public	Camera			cam;
	private Ray				ray;
	private RaycastHit		hit;
	
	public	GameObject startActionItem = null;
	public	GameObject endActionItem = null;
	public	GameObject waitActionItem = null;
	
	public	float waitDelayTime = 0.0f;
	private	float limitTime = 0.0f;
	
	private	bool bActionStart = false;
		
	public	GameObject	ui_coconut;
	public int touchObjectLength = 0;
	public GameObject[]	touchObject = null;
	public GameObject[] rightActionItem= null;
	public GameObject[] changeObject= null;
	public bool	isInactive = true;

	public bool	isRandom = false;					//터치되는 action의 순서를 임의적으로 지정해야하는 경우 true
	public bool	isAutomaticSequencing = false;		//체크 순서대로 정렬된 위치에 만들어진 이펙트를 노출시킬때 true

	int count = 0;

	public GameObject	guide;
	public GameObject	eff_appear;			//alpha_1, alpha_2, alpha_3

	public GameObject 	upSound;

	public Transform t_up;
	public Transform t_down ;

	public float time_tween = 0.5f;
	

	public GameObject  ui_quiz;
	public GameObject touchDisable;
	// Use this for initialization
	void Start () 
	{
		Init();
	}
	
	void Init()
	{
		limitTime = waitDelayTime;
		// RequireReceiver makes Unity report an error if startActionItem has no ActionStart
		// method; touch input stays off until something calls ActionStart or EnableTouch.
		startActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
		ui_coconut.SetActive (true);

		count = 0;
	}
	
	void ActionStart()
	{
		bActionStart = true;
		guide.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!bActionStart)
		{
			return;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			limitTime = waitDelayTime;

			Debug.Log ("GetMouseButtonDown");
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{

				// While the game is paused with timeScale 0 the hit is ignored, and the early
				// return also skips this frame's idle countdown.
				if(Time.timeScale == 0)
				{
					return;
				}
				
				if(hit.transform.gameObject.tag == "MiniGameItem")
				{
				
					ObjectTouch(hit.transform.gameObject);	

					Debug.Log ("ObjectTouch : " + hit.transform.gameObject);
				}
			}
		}

		limitTime -= Time.deltaTime;
		// With waitDelayTime 3, three seconds without a click send ActionStart to waitActionItem,
		// and the refilled timer repeats this every three seconds.
		if(limitTime<0)
		{
			limitTime = waitDelayTime;
			waitActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
		}
		
	}
	
	void ObjectTouch(GameObject obj)
	{
		for(int i = 0; i < touchObjectLength; i++)
		{
			// As long as touchObjectLength is above zero, the guide is hidden on any tagged hit,
			// even one that matches no entry in touchObject.
			guide.SetActive (false);
			if(obj == touchObject[i])
			{

				if(isAutomaticSequencing)
				{
					// Sequential mode ignores which target was hit and reveals rewards in click
					// order, using count as the index.
					rightActionItem[count].SetActive(true);
				}
				else if(isRandom)
				{	
					// The int Range upper bound is exclusive, so the index stays below
					// touchObjectLength.
					rightActionItem[Random.Range(0,touchObjectLength)].SetActive(true);
				}
				else if(rightActionItem[i] != null)
				{
					rightActionItem[i].SetActive(true);
				}
				
				ShowCleanFx(touchObject[i]);
				// Disabling the collider keeps the same target from being raycast and counted
				// again.
				touchObject[i].collider.enabled = false;

				if(isInactive)
				{
					touchObject[i].SetActive(false);
					changeObject[i].SetActive(true);
				}

			
				count++;

				// For example, with touchObjectLength 3 the third distinct hit makes count 3, and
				// 3 - 3 = 0 ends the game.
				if(count - touchObjectLength >= 0)
				{
					bActionStart = false;

					if(endActionItem != null)
					{
						DragGameEnd();
					}
				}
				else
				{
					touchDisable.SetActive(true);
				}

				return;
			}
		}
	}

	void DragGameEnd()
	{
		endActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
	}

	void ShowCleanFx(GameObject pos)
	{
		GameObject fx = Instantiate(eff_appear)as GameObject;
		// The clone gets the template's parent and is placed on the touched object's first child,
		// so every target needs at least one child.
		fx.transform.parent = eff_appear.transform.parent;
		fx.SetActive(true);
		fx.transform.position = pos.transform.GetChild(0).transform.position;
	}

	void DisableTouch()
	{
		bActionStart = false;
		guide.SetActive(false);
	}

	void EnableTouch()
	{
		bActionStart = true;
		guide.SetActive(true);
	}

//	UI
	void ShowQuiz()
	{
		upSound.SendMessage ("ActionStart");
		ITweenMoveTo(ui_quiz,t_up.position, time_tween, 0 );
	}
	void InvisibleQuiz()
	{
		upSound.SendMessage ("ActionStart");
		// Hiding runs in half of time_tween, so with the default 0.5 the panel drops in 0.25
		// seconds.
		ITweenMoveTo(ui_quiz,t_down.position, time_tween/2, 0 );
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		//object MoveTo target, expression, time, delay, effect
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Unlike the linear overload, this one eases out and calls v_fName on v_fTarget when the move
	/// completes.
	/// </summary>
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		//object MoveTo target, expression, time, delay, effect action, action function name, action function object
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeOutSine,  "oncomplete", v_fName, "oncompletetarget", v_fTarget));
	}
}
