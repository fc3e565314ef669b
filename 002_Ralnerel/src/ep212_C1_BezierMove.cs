/*
 * Moves a character along one of three Bezier courses, one small time step each frame, and turns
 * trigger contacts into success or failure messages for a controller. ActionMoveCurve, sent by the
 * controller with a course index, enables that course object, looks up its IBezierCurveManager by
 * scene name, sets moveBool and restarts TimeCheck. Update samples the curve while moveBool is
 * set. Touching springObj stops the motion, tweens onto the spring and runs EndActiponCheck, which
 * follows the matching end curve and then sends SuccessAction. If the spring is not reached within
 * 1.4 seconds, TimeCheck sends FailAction instead.
 */
using UnityEngine;
using System.Collections;
public class ep212_C1_BezierMove : MonoBehaviour {

	IBezierCurveManager bezierCurveManager;



	public GameObject[] bezierCurveObj;
	public GameObject[] bezierEndCurveObj;
	public float TimeAhead;
	public GameObject[] jumpAction;
	public GameObject springObj;
	public GameObject springAction;
	public GameObject springActionPos;
	public GameObject endPosCube;

	public GameObject mainController;
	public GameObject springSound;
	public GameObject jumpSound;

	bool moveBool;
	bool springCrashBool;
	bool endJumpBool;

	public float Speed = 5;
	float checkTime;
	int randomCourseNum;
	Vector3 originalPos;
    public Transform endActionPos;

	/// <summary>
	/// Colliders are matched by name, not by reference, so any collider that shares the spring's or
	/// end cube's name enters the same branch.
	/// </summary>
	void OnTriggerEnter(Collider obj)
	{
		Debug.Log("OnTriggerEnter FishActionLoop ::"+obj.name);
		if(obj.name == springObj.name)
		{
			// Clearing moveBool stops Update from writing curve positions that would fight the
			// tween below, and springCrashBool tells TimeCheck not to report a failure.
			moveBool = false;
			springCrashBool = true;
			bezierCurveObj[randomCourseNum].SetActive(false);
			springAction.SetActive(true);
			iTween.MoveTo(gameObject,iTween.Hash("position",springActionPos.transform.position,"time",0.35f,"easetype",iTween.EaseType.easeOutExpo));
			endJumpBool = true;

			// Stopping by name before starting keeps a single EndActiponCheck loop running.
			StopCoroutine("EndActiponCheck");
			StartCoroutine("EndActiponCheck");
		}
		if(obj.name == endPosCube.name)
		{
			springCrashBool = false;
			moveBool = false;
			bezierEndCurveObj[randomCourseNum].SetActive(false);
		}
	}
	void OnCollisionEnter(Collision obj)
	{
		Debug.Log("OnCollisionEnter OnCollisionEnter ::"+obj.gameObject.name);
	}
	// Use this for initialization
	void Start () {
	}
	void AniJumpStart()
	{
	
	}

	void Awake()
	{
	}

	/// <summary>
	/// Resets checkTime so the end curve is sampled from its start; an index outside 0 to 2 leaves
	/// the previous manager in place.
	/// </summary>
	void EndActionCurve()
	{
		checkTime = 0;
		switch(randomCourseNum)
		{
			case 0:
				bezierEndCurveObj[0].SetActive(true);
				bezierCurveManager = GameObject.Find("BezierCurveEnd01").GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
				break;
			case 1:
				bezierEndCurveObj[1].SetActive(true);
				bezierCurveManager = GameObject.Find("BezierCurveEnd02").GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
				break;
			case 2:
				bezierEndCurveObj[2].SetActive(true);
				bezierCurveManager = GameObject.Find("BezierCurveEnd03").GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
				break;
		}
	}
	void ActionMoveCurve(int Index)
	{
		// Saved so that OriginalPosReset can return the character here after a failed jump.
		originalPos = gameObject.transform.position;
		randomCourseNum = Index;
		jumpAction[1].SetActive(true);
		jumpSound.SetActive(true);
		checkTime = 0;
		switch(randomCourseNum)
		{
			case 0:
				bezierCurveObj[0].SetActive(true);
				bezierCurveManager = GameObject.Find("BezierCurve01").GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
				break;
			case 1:
				bezierCurveObj[1].SetActive(true);
				bezierCurveManager = GameObject.Find("BezierCurve02").GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
				break;
			case 2:
				bezierCurveObj[2].SetActive(true);
				bezierCurveManager = GameObject.Find("BezierCurve03").GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
				break;
		}
		// Set only after bezierCurveManager is assigned, because Update reads the manager as soon
		// as this flag is true.
		moveBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");

	}

	// Update is called once per frame
	void Update () {
		if(moveBool == true)
		{
			// For example, with Speed 5 and a 0.02 s frame, checkTime grows by 0.1; with TimeAhead
			// 0.2 the curve is sampled at 0.3.
			checkTime += Time.deltaTime * Speed;
			transform.position = bezierCurveManager.GetPositionAtTime(checkTime + TimeAhead);
		}
	}
	void OriginalPosReset()
	{
		checkTime = 0;
		bezierCurveObj[randomCourseNum].SetActive(false);
		gameObject.transform.position = originalPos;
	}


	/// <summary>
	/// Polls every frame, and once endJumpBool is set it plays the landing stages over about 1.86 s
	/// (0.36 + 1.4 + 0.1); clearing the flag makes the sequence run once per spring contact.
	/// </summary>
	IEnumerator EndActiponCheck()
	{
		while(true)
		{	
			if(endJumpBool == true)
			{
				jumpAction[1].SetActive(true);

				yield return new WaitForSeconds(0.36f);
				springSound.SetActive(true);
				jumpAction[2].SetActive(true);
				moveBool = true;
				EndActionCurve();
				yield return new WaitForSeconds(1.4f);
				jumpAction[3].SetActive(true);
				moveBool = false;
				bezierEndCurveObj[randomCourseNum].SetActive(false);
				iTween.MoveTo(gameObject,iTween.Hash("position",endActionPos.position,"time",0.1f,"easetype",iTween.EaseType.easeOutExpo));
				endJumpBool = false;
				yield return new WaitForSeconds(0.1f);
				mainController.SendMessage("SuccessAction",SendMessageOptions.DontRequireReceiver);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Once movement starts, waits 1.4 s and reports failure only if no spring contact has set
	/// springCrashBool in the meantime.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{	
			if(moveBool == true)
			{
				yield return new WaitForSeconds(1.4f);
				if(springCrashBool == false)
				{
					moveBool = false;
					mainController.SendMessage("FailAction",SendMessageOptions.DontRequireReceiver);
				}
			}
			yield return null;
		}
	}
}
