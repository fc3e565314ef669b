/*
 * Runs a turn-based pick-the-right-object game. Turn cnt pairs objs1[cnt], the right choice, with
 * objs2[cnt], the wrong one; the right one shows a success dialog, the wrong one shows a random
 * fail dialog and slides out until ReStart re-enables input. SuccessAction sends both objects out,
 * SuccessMove returns the right one, and NextTurn advances cnt and shows the next step scene. An
 * idle countdown, reset on each valid click, shows the hand hint and twinkles the pair; bTurn, set
 * from turn 3, selects the second dialogs.
 */
using UnityEngine;
using System.Collections;

public class touchManager_138C1 : MonoBehaviour {

	public Camera cam;
	public bool bStart = false;
	public bool bTime=false;
	public bool bClick = true;
	private Ray ray;
	private RaycastHit hit;
	public bool bTurn=false;
	int cnt=0;
	public GameObject pritevio;
	public GameObject[] objs1;
	public GameObject[] objs2;
	public GameObject[] originPos1;
	public float waitTime = 5.0f;
	float limitTime;
	public Transform[] setPos1;
	public Transform[] setPos2;
	public GameObject successOutPos;
	public GameObject failOutPos;
	public GameObject blackPlane;

	public GameObject[] stepScene;

	Vector3 hitOriginScale;
	GameObject hitObj;

	public GameObject completeAction;

	public GameObject[] successDialog;
	public GameObject[] successDialog2;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;

	/// <summary>
	/// Holds the first two children of handEff, so handEff needs at least two child objects when
	/// Start runs.
	/// </summary>
	private GameObject[] touchHand = new GameObject[2];
	public GameObject handEff;

	public AudioSource clickSE;
	public AudioSource moveSE;
	public AudioSource endSE;

	// Use this for initialization
	void Start () {
		limitTime = waitTime;
		stepScene [0].SetActive (true);
		for (int i = 0; i < 2; ++i) {
			touchHand[i] = handEff.transform.GetChild(i).gameObject;	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (bStart) {
			ClickCheck ();	
		}
		if (bTime) {
			TimeCheck();	
		}
	}


	/// <summary>
	/// Each SetInPos variant places the current pair at one fixed slot of setPos1 and setPos2,
	/// slots 0 to 6, so both arrays need at least seven entries.
	/// </summary>
	void SetInPos()
	{
		objs1 [cnt].transform.position = setPos1 [0].position;
		objs2 [cnt].transform.position = setPos2 [0].position;
		objs1 [cnt].transform.rotation = setPos1 [0].rotation;
		objs2 [cnt].transform.rotation = setPos2 [0].rotation;
	}

	void SetInPos_pencil()
	{
		objs1 [cnt].transform.position = setPos1 [1].position;
		objs2 [cnt].transform.position = setPos2 [1].position;
		objs1 [cnt].transform.rotation = setPos1 [1].rotation;
		objs2 [cnt].transform.rotation = setPos2 [1].rotation;
	}

	void SetInPos_ruler()
	{
		objs1 [cnt].transform.position = setPos1 [2].position;
		objs2 [cnt].transform.position = setPos2 [2].position;
		objs1 [cnt].transform.rotation = setPos1 [2].rotation;
		objs2 [cnt].transform.rotation = setPos2 [2].rotation;
	}

	void SetInPos2()
	{
		objs1 [cnt].transform.position = setPos1 [3].position;
		objs2 [cnt].transform.position = setPos2 [3].position;
		objs1 [cnt].transform.rotation = setPos1 [3].rotation;
		objs2 [cnt].transform.rotation = setPos2 [3].rotation;
	}

	void SetInPos3()
	{
		objs1 [cnt].transform.position = setPos1 [4].position;
		objs2 [cnt].transform.position = setPos2 [4].position;
		objs1 [cnt].transform.rotation = setPos1 [4].rotation;
		objs2 [cnt].transform.rotation = setPos2 [4].rotation;
	}

	void SetInPos4()
	{
		objs1 [cnt].transform.position = setPos1 [5].position;
		objs2 [cnt].transform.position = setPos2 [5].position;
		objs1 [cnt].transform.rotation = setPos1 [5].rotation;
		objs2 [cnt].transform.rotation = setPos2 [5].rotation;
	}
	void SetInPos_scarf()
	{
		objs1 [cnt].transform.position = setPos1 [6].position;
		objs2 [cnt].transform.position = setPos2 [6].position;
		objs1 [cnt].transform.rotation = setPos1 [6].rotation;
		objs2 [cnt].transform.rotation = setPos2 [6].rotation;
	}

	void ClickCheck()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && bClick)
		{
			
		   	if(Physics.Raycast(ray, out hit, 100))
			{
				
				if(hit.transform.gameObject == objs1[cnt])
				{
					clickSE.Play();
					bTime = false;
					limitTime = waitTime;
					handEff.SetActive(false);
					objs1[cnt].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
					objs2[cnt].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

					hitObj = hit.transform.gameObject;
					// Disabling the collider stops a second click on the same object; its scale
					// grows by 20%, e.g. 1 becomes 1.2, until the button is released.
					hitObj.collider.enabled = false;
					hitOriginScale = hitObj.transform.localScale;
					hitObj.transform.localScale += hitOriginScale * 0.2f;

					SuccessDialog();

				}
				if(hit.transform.gameObject == objs2[cnt])
				{
					bTime = false;
					// Before turn 3 the second hand hint is hidden, afterwards the first.
					if(!bTurn)
					{
						touchHand[1].SetActive(false);
					}
					else
					{
						touchHand[0].SetActive(false);
					}
				
				
					clickSE.Play();
					limitTime = waitTime;
					// Random.Range with int bounds excludes the top, so only failDialog[0] to [2]
					// are used; the same holds for successDialog2.
					failDialog[Random.Range(0, 3)].SetActive(true);

					objs1[cnt].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
					objs2[cnt].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
					FailAction();
				}
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			if(hitObj != null)
				hitObj.transform.localScale = hitOriginScale;		
		}
	}

	void TwinkleAction()
	{
		objs1[cnt].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		objs2[cnt].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
	}

	void SuccessDialog()
	{
		// Blocks further clicks until ReStart or ClickEnable sets bClick again.
		bClick = false;
		blackPlane.SetActive(false);
		if(!bTurn)
		{
			successDialog[0].SetActive(true);
		}
		else
		{
			successDialog[1].SetActive(true);
		}
	}

	void SuccessAction()
	{
		moveSE.Play();
		successDialog2 [Random.Range (0, 3)].SetActive (true);
		iTween.MoveTo (objs1[cnt], iTween.Hash("position", successOutPos.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear,
		                                              "oncomplete", "SuccessMove", "oncompletetarget", gameObject));
		iTween.MoveTo (objs2[cnt], iTween.Hash("position", failOutPos.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));

	}

	IEnumerator SuccessMove()
	{
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (objs1[cnt], iTween.Hash("position", originPos1 [cnt].transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear,
		                                   "oncomplete", "NextTurn", "oncompletetarget", gameObject));
		// Rotation snaps to the origin at once while the position tweens back over 0.5 s.
		objs1 [cnt].transform.eulerAngles = originPos1 [cnt].transform.eulerAngles;

	}

	

	void FailAction()
	{
		// Input stays off while the wrong object slides out; the tween's oncomplete calls ReStart
		// on this object.
		bStart =  false;
		moveSE.Play();
		iTween.MoveTo (objs2[cnt], iTween.Hash("position", failOutPos.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear,
		                                       "oncomplete", "ReStart", "oncompletetarget", gameObject));

	}

	void ReStart()
	{
		TwinkleAction();
		bClick = true;
		bStart =  true;
		bTime = true;
	}

	void NextTurn()
	{
		endSE.Play ();
		// cnt stops growing at objs1.Length and stepScene[cnt] is then read, so stepScene needs
		// more entries than objs1.
		if (cnt < objs1.Length)
			cnt++;
		if (cnt == 3)
			bTurn = true;
		// Turns 3 and 7 open without the black plane.
		if (cnt != 3 && cnt != 7) {
			blackPlane.SetActive (true);		
		}
		stepScene [cnt].SetActive (true);
		for (int i = 0; i < 2; ++i) {
			touchHand[i].SetActive(true);
		}
	}

	void ClickEnable()
	{
		bClick = true;
		bStart = true;
		bTime = true;
		handEff.SetActive (true);
	}

	void ClickDisable()
	{
		bStart = false;
		bTime = false;
	}

	void TimeCheck()
	{
		// The countdown drains only while bTime is true, since Update calls this only then; e.g.
		// waitTime 5 fires the hint after 5 s without a valid click.
		limitTime -= Time.deltaTime;
		if (bTime) {
			if (limitTime < 0.0f) {
				limitTime = waitTime;
				handEff.SetActive(true);
				TwinkleAction ();

				if (!bTurn) {
					waitDialog [0].SetActive (true);
				} else {
					waitDialog [1].SetActive (true);
				}
			}
		}
	}

}
