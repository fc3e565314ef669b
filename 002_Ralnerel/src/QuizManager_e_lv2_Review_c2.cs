/*
 * Turns mouse clicks into quiz answers. While enableClick is on, Update casts a ray from m_camera,
 * and if it hits one of the six answer objects, it pulses that object's scale and compares the
 * number the object stands for with gameManager.quizGameNum. A right answer turns off input and
 * the timer, then after a second shows the effect, hides that floor's UI and hands control back to
 * the GameManager. A wrong answer plays fail feedback and locks input for 1.5 seconds. Each frame
 * it also drives the GameManager's idle countdown.
 */
using UnityEngine;
using System.Collections;

public class QuizManager_e_lv2_Review_c2 : MonoBehaviour {
    public GameManager_e_lv2_Review_c2 gameManager;
    RaycastHit hit;
	Ray ray;
	public Camera m_camera;
	public bool enableClick;
	public GameObject s_fail;
	public GameObject gameUI_0;
	public GameObject gameUI_1;
	public GameObject[] uiFloor_0=new GameObject[3];
    public GameObject[] uiFloor_1=new GameObject[3];
	
	public GameObject[] s_success_0= new GameObject[3];
    public GameObject[] s_success_1= new GameObject[3];
	
	/// <summary>
	/// Factor for the click pulse, e.g. 1.2 grows a unit-scale object to 1.2 before it shrinks
	/// back.
	/// </summary>
	public float scale;
	/// <summary>
	/// Holds only the most recently clicked object's scale, which ScaleSetOrigin restores.
	/// </summary>
	private Vector3 originLocalScale;

	void Start () {
		
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)&&enableClick)
		{
			ray=m_camera.ScreenPointToRay(Input.mousePosition);	
			
			// Only hits within 100 units count.
			if(Physics.Raycast(ray,out hit, 100))
			{
				// While the game is paused, clicks are ignored. The early return also skips this
				// frame's countdown.
				if(Time.timeScale == 0f)
					return;
				
				// floor_0
				if(uiFloor_0[0]==hit.transform.gameObject)
				{
					ClickEvent(uiFloor_0[0]);
					// Each button stands for a fixed number: 3, 4 and 5 on the first floor, 7, 8
					// and 9 on the second. E.g. with quizGameNum[0] = 4, only uiFloor_0[1]
					// succeeds.
					if (CheckGame(3, gameManager.quizGameNum[0]))
					{
                        s_success_0[0].SendMessage("ActionStart");
				        SuccessGame_0(0);
					}
					else
				        FailGame();
				}
				
				if(uiFloor_0[1]==hit.transform.gameObject)
				{
					ClickEvent(uiFloor_0[1]);
					if(CheckGame(4,gameManager.quizGameNum[0]))
					{
						s_success_0[1].SendMessage("ActionStart");
						SuccessGame_0(1);
					}
					else
						FailGame();
				}
				
				if(uiFloor_0[2]==hit.transform.gameObject)
				{
					ClickEvent(uiFloor_0[2]);
					if(CheckGame(5,gameManager.quizGameNum[0]))
					{
						s_success_0[2].SendMessage("ActionStart");
						SuccessGame_0(2);
					}
					else
						FailGame();
                }
                
                //floor_1
				if(uiFloor_1[0]==hit.transform.gameObject)
				{
					ClickEvent(uiFloor_1[0]);
					if(CheckGame(7,gameManager.quizGameNum[1]))
					{
						s_success_1[0].SendMessage("ActionStart");
						SuccessGame_1(0);
					}
					else
						FailGame();
				}
				if(uiFloor_1[1]==hit.transform.gameObject)
				{
					ClickEvent(uiFloor_1[1]);
					if(CheckGame(8,gameManager.quizGameNum[1]))
					{
						s_success_1[1].SendMessage("ActionStart");
						SuccessGame_1(1);
					}
					else
						FailGame();
				}
				if(uiFloor_1[2]==hit.transform.gameObject)
				{
					ClickEvent(uiFloor_1[2]);
					if(CheckGame(9,gameManager.quizGameNum[1]))
					{
						s_success_1[2].SendMessage("ActionStart");
						SuccessGame_1(2);
					}
					else
						FailGame();
				}
			}
		}
		if(gameManager.b_time)
			TimeCheck();
		
	}
	
	/// <summary>
	/// The pulse is a chain: stop the object's animation, scale it up over 0.5 s, then iTween
	/// messages ScaleSetOrigin on this object to shrink it back, and that in turn messages
	/// SetAnimationPlay. Both callbacks receive the clicked object as their parameter.
	/// </summary>
	void ClickEvent(GameObject obj)
	{
		originLocalScale = new Vector3(obj.transform.localScale.x,
								obj.transform.localScale.y,
								obj.transform.localScale.z);
		SetAnimationStop(obj);
		iTween.ScaleTo(obj, iTween.Hash("x", originLocalScale.x * scale,
					"y", originLocalScale.y*scale,
					"z", originLocalScale.z * scale,
					"time", 0.5f,
					"easetype", iTween.EaseType.easeOutExpo,
					"oncomplete", "ScaleSetOrigin",
					"oncompletetarget", gameObject,
					"oncompleteparams", obj));
					
	}
	void ScaleSetOrigin(GameObject obj)	// 버튼 움직인 뒤 원래 크기로
	{


		iTween.ScaleTo(obj, iTween.Hash("x", originLocalScale.x ,
					"y", originLocalScale.y,
					"z", originLocalScale.z,
					"time", 0.5f,
					"easeType", iTween.EaseType.easeOutCirc,
					"oncomplete", "SetAnimationPlay",
					"oncompletetarget", gameObject,
					"oncompleteparams", obj));
    }
	
    void SetAnimationPlay(GameObject obj)
	{
		obj.GetComponent<Animation>().Play();
    }
	void SetAnimationStop(GameObject obj)
	{
		obj.GetComponent<Animation>().Stop();
    }
	
	bool CheckGame(int clickAnswer,int rightAnswer)
	{
		bool isSuccess=false;
		if(clickAnswer==rightAnswer){
            isSuccess=true;
		}else{
            isSuccess=false;
		}
		return isSuccess;
	}
	
	void FailGame()
	{
		gameManager.sound_fail.SendMessage("ActionStart");
		s_fail.SendMessage("ActionStart");
		StartCoroutine(DonotTouch(1.5f));
	}
	/// <summary>
	/// Turns off clicks and the timer for the given time, then turns both back on with a full
	/// countdown.
	/// </summary>
	IEnumerator DonotTouch(float time)
	{
		gameManager.b_time=false;
		enableClick=false;
		yield return new WaitForSeconds(time);
		enableClick=true;
		gameManager.waitTime=gameManager.waitTouchMax;
		gameManager.b_time=true;
	}
	
	/// <summary>
	/// When the count drops below zero, it is reset and the do-not-touch prompt is shown. The
	/// prompt therefore repeats every waitTouchMax seconds while no answer is given, e.g. a value
	/// of 10 gives a prompt about every 10 s.
	/// </summary>
	void TimeCheck()
	{
		gameManager.waitTime-=Time.deltaTime;
		if(gameManager.waitTime<0)
		{
			gameManager.waitTime=gameManager.waitTouchMax;
			gameManager.s_donotTouch.SetActive(true);	// 시간초과
		}
	}
	
	void SuccessGame_0(int num){
		StartCoroutine(SetSuccessGame_0(num));
	}
	
	/// <summary>
	/// Input and the timer are switched off first, so no second click or prompt can happen during
	/// the 1-second pause before GoNextGame.
	/// </summary>
	IEnumerator SetSuccessGame_0(int num)
	{
		enableClick=false;
		gameManager.b_time=false;
		gameManager.sound_success.SendMessage("ActionStart");
		
		yield return new WaitForSeconds(1);
		gameManager.answer_0_eff[num].SetActive(true);
		gameUI_0.SetActive(false);
    	gameManager.GoNextGame();

	}
	
	void SuccessGame_1(int num){
		StartCoroutine(SetSuccessGame_1(num));
	}
	
	IEnumerator SetSuccessGame_1(int num)
	{
		enableClick=false;
		gameManager.b_time=false;
		gameManager.sound_success.SendMessage("ActionStart");
		
		yield return new WaitForSeconds(1);
		gameManager.answer_1_eff[num].SetActive(true);
		gameUI_1.SetActive(false);
		gameManager.GoRemainGame();

	}

}
