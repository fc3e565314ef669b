/*
 * Runs a two-stage number quiz scene. Awake picks one hidden answer in 3 to 5 and one in 7 to 9.
 * Start turns on the matching floor layouts and begins a timed dialogue coroutine that walks the
 * two characters forward one step per line until the first quiz appears. The paired QuizManager
 * reads quizGameNum to judge clicks: a correct floor-0 answer calls GoNextGame, which lifts the
 * characters on the answer brick and chains into the second dialogue, and a correct floor-1 answer
 * calls GoRemainGame to finish the walk. The idle-timer state (b_time, waitTime, waitTouchMax)
 * lives here but is counted down by QuizManager.
 */
using UnityEngine;
using System.Collections;

public class GameManager_e_lv2_Review_c2 : MonoBehaviour {
    public QuizManager_e_lv2_Review_c2 quizManager;
    /// <summary>
    /// Index 0 is the first floor's answer, kept in 3..5, and index 1 is the second floor's answer,
    /// kept in 7..9. FloorSetting, the dialogue switches and QuizManager all depend on these
    /// ranges. A value outside them lands in an error-logging default branch or indexes past the
    /// three-element floor arrays.
    /// </summary>
    public int[] quizGameNum = new int[2];
	
	public GameObject[] gameFloor_0=new GameObject[3];
    public GameObject[] gameFloor_1=new GameObject[3];
	
	public GameObject[] answer_0=new GameObject[3];
    public GameObject[] answer_1=new GameObject[3];

	public GameObject[] answer_0_eff=new GameObject[3];
    public GameObject[] answer_1_eff=new GameObject[3];
	
	/// <summary>
	/// Slot i holds the brick for number i+1. Slots 0-5 come from the first floor layout and slots
	/// 6-8 from the second, and answer objects fill any gaps. NextGameAnimation later animates slot
	/// quizGameNum[0]-1.
	/// </summary>
	public GameObject[] GamefloorBrick=new GameObject[10];
	public GameObject s_donotTouch;
	public int gameStep;
	/// <summary>
	/// When true, QuizManager.Update counts waitTime down each frame. waitTouchMax is the value the
	/// countdown restarts from.
	/// </summary>
	public bool b_time;
	public float waitTouchMax;
	public float waitTime;
	
	public float walkTime;
	public GameObject m_boots;
	public GameObject m_Pritevio;
	
	public GameObject s_01_01;
	public GameObject s_01_02;
	public GameObject s_01_03;
	public GameObject s_01_04;
	
	public GameObject s_02;
	
	public GameObject s_03_03;
	public GameObject s_03_04;					
	public GameObject s_03_05;
	
	public GameObject s_04;

	public GameObject s_06_05;					
	public GameObject s_06_06;
	public GameObject s_06_07;
	public GameObject s_06_08;

	public GameObject s_07_01;
	public GameObject s_07_02;
	public GameObject s_07_03;
	public GameObject s_07_04;
	public GameObject s_07_05;
	public GameObject s_07_06;
	public GameObject s_07_07;
	public GameObject s_07_08;
	public GameObject s_07_09;
	
	public GameObject s_08;
	
	public GameObject s_10_07;
	public GameObject s_10_08;
	public GameObject s_10_09;
	public GameObject s_10_10;

	public GameObject s_11;
	
	public GameObject gameCamera;
	public Transform gameCameraPos0;
	public Transform gameCameraPos1;
	
	public GameObject rock_wall;
	
	public GameObject sound_success;
	public GameObject sound_fail;
	public GameObject sound_up;
	public float firstWaitTime = 1.5f;
	void Awake(){
        // Random.Range with int arguments excludes the upper bound, so each pick is 0, 1 or 2
        // before the offset is added.
        quizGameNum[0] = Random.Range(0,3)+3;    // 3~5
        quizGameNum[1] = Random.Range(0,3)+7;    // 7~9
        Debug.Log("quizGameNum[0] : "+quizGameNum[0]);
        Debug.Log("quizGameNum[1] : "+quizGameNum[1]);
	}
	
	void Start () {
        FloorSetting();

        StartCoroutine(QuizDialog_0());
	}
	
    void Update () {

	}
	
	/// <summary>
	/// Must run before any dialogue coroutine, because it fills the brick table and the camera
	/// targets that those coroutines read.
	/// </summary>
	void FloorSetting()
	{
		// Subtracting the base turns the answer into a layout index, e.g. quizGameNum[0] = 4
		// activates gameFloor_0[1].
		gameFloor_0[quizGameNum[0]-3].SetActive(true);
		gameFloor_1[quizGameNum[1]-7].SetActive(true);
		
		// Children are matched by exact name, and any child not named rock_number01 to 06 is
		// ignored. A number missing from this layout leaves its slot empty for the fallback below.
		Transform[] rockBricks=gameFloor_0[quizGameNum[0]-3].GetComponentsInChildren<Transform>();
        foreach (Transform rockBrick in rockBricks)
        {
            if (rockBrick.gameObject.name == "rock_number01")
                GamefloorBrick[0] = rockBrick.gameObject;
            else if (rockBrick.gameObject.name == "rock_number02")
                GamefloorBrick[1] = rockBrick.gameObject;
            else if (rockBrick.gameObject.name == "rock_number03")
                GamefloorBrick[2] = rockBrick.gameObject;
            else if (rockBrick.gameObject.name == "rock_number04")
                GamefloorBrick[3] = rockBrick.gameObject;
            else if (rockBrick.gameObject.name == "rock_number05")
                GamefloorBrick[4] = rockBrick.gameObject;
            else if (rockBrick.gameObject.name == "rock_number06")
                GamefloorBrick[5] = rockBrick.gameObject;
        }
		
        Transform[] rockBricks2=gameFloor_1[quizGameNum[1]-7].GetComponentsInChildren<Transform>();
        foreach (Transform rockBrick in rockBricks2)
        {
            if (rockBrick.gameObject.name == "rock_number07")
                GamefloorBrick[6] = rockBrick.gameObject;
            else if (rockBrick.gameObject.name == "rock_number08")
                GamefloorBrick[7] = rockBrick.gameObject;
            else if (rockBrick.gameObject.name == "rock_number09")
                GamefloorBrick[8] = rockBrick.gameObject;
        }
		
		// Each empty slot takes the separate answer object for that number, e.g. if the active
		// first layout has no rock_number04, slot 3 becomes answer_0[1]. An empty slot for any
		// number other than 3, 4, 5, 7, 8 or 9 only logs an error and stays null.
		for(int i=0;i<10;i++)
		{
			if(GamefloorBrick[i] == null){
				switch(i+1){
					case 3:
					GamefloorBrick[i]=answer_0[0];
					break;
					case 4:
					GamefloorBrick[i]=answer_0[1];
					break;
					case 5:
					GamefloorBrick[i]=answer_0[2];
					break;
					case 7:
					GamefloorBrick[i]=answer_1[0];
					break;
					case 8:
					GamefloorBrick[i]=answer_1[1];
					break;
					case 9:
					GamefloorBrick[i]=answer_1[2];
					break;
					default:
					Debug.LogError("????  quizGameNum[1] : " + quizGameNum[1]);
					break;
				}
			}
		}
		
		// GameObject.Find returns null when no active object has that name, so both camera markers
		// must exist and be active, or the .transform access throws.
		rock_wall = GameObject.Find("rock_wall_02");
		gameCameraPos0=GameObject.Find("cameraTrans0").transform;
		gameCameraPos1=GameObject.Find("cameraTrans1").transform;
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay){
						iTween.MoveTo(v_obj, iTween.Hash("position", v_pos,
							"time", v_time, "delay", v_delay,
							"easeType", iTween.EaseType.linear));
					}
	/// <summary>
	/// Unlike the linear overload, this one eases out, and when the move ends iTween sends v_fName
	/// as a message to v_fTarget.
	/// </summary>
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget){
						iTween.MoveTo(v_obj, iTween.Hash("position", v_pos,
							"time", v_time, "delay", v_delay,
							"easeType", iTween.EaseType.easeOutSine ,
							"oncomplete", v_fName,
							"oncompletetarget", v_fTarget));
	}
	void SetActivateObject(GameObject obj){						
		obj.SetActive(true);
	}
	
	/// <summary>
	/// Each MoveTransform step moves 0.43 on x and is followed by a 2-second wait. The number of
	/// steps before the quiz is quizGameNum[0] - 1: two steps for 3, three for 4 and four for 5.
	/// </summary>
	IEnumerator QuizDialog_0()
	{
        yield return new WaitForSeconds(firstWaitTime);
		s_01_01.SetActive(true);
		MoveTransform(0.43f,walkTime,0f);
		yield return new WaitForSeconds(2.0f);
		s_01_02.SetActive(true);
		MoveTransform(0.43f,walkTime,0f);
		yield return new WaitForSeconds(2.0f);
		switch(quizGameNum[0]){
			case 3:
			StartCoroutine(ShowQuiz(s_03_03));
			break;
			case 4:
			s_01_03.SetActive(true);
			MoveTransform(0.43f,walkTime,0f);
			yield return new WaitForSeconds(2.0f);
			StartCoroutine(ShowQuiz(s_03_04));
			break;
			case 5:
			s_01_03.SetActive(true);
			MoveTransform(0.43f,walkTime,0f);
			yield return new WaitForSeconds(2.0f);
			s_01_04.SetActive(true);
			MoveTransform(0.43f,walkTime,0f);
			yield return new WaitForSeconds(2.0f);
			StartCoroutine(ShowQuiz(s_03_05));
			break;
			default:
			Debug.LogError("????  quizGameNum[0] : " + quizGameNum[0]);
			break;
		}
	}
	
	/// <summary>
	/// Both characters get the same x offset and timing, so they walk side by side. Walk starts the
	/// walk pose now, and SetMoveTransform switches to Idle after time seconds, which matches the
	/// tween only when delay is 0, as in every call here.
	/// </summary>
	void MoveTransform(float dis, float time, float delay)
	{
		Vector3 bootsTargetPos;
		Vector3 pritevioTargetPos;
		bootsTargetPos=new Vector3(m_boots.transform.position.x+dis,
							m_boots.transform.position.y,m_boots.transform.position.z);
		pritevioTargetPos=new Vector3(m_Pritevio.transform.position.x+dis,
							m_Pritevio.transform.position.y,m_Pritevio.transform.position.z);
		
		ITweenMoveTo(m_boots,bootsTargetPos,time,delay);
		ITweenMoveTo(m_Pritevio,pritevioTargetPos,time,delay);
		
		Walk();
		StartCoroutine(SetMoveTransform(time));
	}
	
	IEnumerator SetMoveTransform(float time)
	{
		yield return new WaitForSeconds(time);
		Idle();
	}
	
	/// <summary>
	/// Both animators are put into loop mode at normal speed, each with a different LoopActionType
	/// value.
	/// </summary>
	void Walk()
	{
		Animator m_animator_1 = m_Pritevio.GetComponent<Animator>();	// 도라
		Animator m_animator_0 = m_boots.GetComponent<Animator>();	// 부츠
		m_animator_0.SetBool("NextLoopAction",false);
		m_animator_0.SetBool("LoopAction",true);
		m_animator_0.SetBool("Action",false);
		m_animator_0.SetFloat("LoopActionType",59.0f);
		m_animator_0.speed=1;
		m_animator_1.SetBool("NextLoopAction",false);
		m_animator_1.SetBool("LoopAction",true);
		m_animator_1.SetBool("Action",false);
		m_animator_1.SetFloat("LoopActionType",112.0f);
		m_animator_1.speed=1;
	}
	
	/// <summary>
	/// The boots animator stays in loop mode with type 0, while the other leaves loop mode and
	/// plays ActionType 0.
	/// </summary>
	void Idle()
	{
		Animator m_animator_1 = m_Pritevio.GetComponent<Animator>();	// 도라
		Animator m_animator_0 = m_boots.GetComponent<Animator>();	// 부츠
		m_animator_0.SetBool("NextLoopAction",false);
		m_animator_0.SetBool("LoopAction",true);
		m_animator_0.SetBool("Action",false);
		m_animator_0.SetFloat("LoopActionType",0.0f);
		m_animator_1.SetBool("NextLoopAction",true);
		m_animator_1.SetBool("LoopAction",false);
		m_animator_1.SetBool("Action",true);
		m_animator_1.SetFloat("ActionType",0.0f);
	}
	
	/// <summary>
	/// s_02 shows first and the quiz object follows 8 seconds later. The final 5.5-second wait
	/// holds back nothing, since no code follows it.
	/// </summary>
	IEnumerator ShowQuiz(GameObject obj)
	{
		s_02.SetActive(true);
		yield return new WaitForSeconds(8.0f);
		obj.SetActive(true);
		yield return new WaitForSeconds(5.5f);

	}
	
	/// <summary>
	/// Resetting waitTime before setting b_time makes the countdown start from the full
	/// waitTouchMax.
	/// </summary>
	public void GameEnableClick()
	{
		quizManager.enableClick=true;
		waitTime=waitTouchMax;
		b_time=true;
	}
	
	/// <summary>
	/// The camera and characters move together over 3 seconds, then the walk resumes. Counting the
	/// earlier steps and the one in NextGameAnimation, the characters have taken quizGameNum[1] - 1
	/// steps of 0.43 when the second quiz object appears, e.g. for 3 and 9: 2 + 1 + 3 + 2 = 8.
	/// </summary>
	IEnumerator QuizDialog_1()
	{
		yield return new WaitForSeconds(0.5f);
		Vector3 pos = gameCameraPos1.position;
		ITweenMoveTo(gameCamera,pos,3.0f,0f);
		float wallScaleX = rock_wall.transform.localScale.x;
		// The wall crossing is twice the wall's local x scale, e.g. a scale of 0.5 moves the
		// characters 1.0.
		MoveTransform(wallScaleX*2,3f,0f);
		yield return new WaitForSeconds(3.5f);
		
		switch(quizGameNum[0])
		{
			case 3:
				s_01_04.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
				s_06_05.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
				s_06_06.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
				// Both answers together pick which of the nine s_07 objects appears, e.g. answers
				// 4 and 8 show s_07_05.
				switch(quizGameNum[1])
				{
					case 7:
						s_07_01.SetActive(true);
						yield return new WaitForSeconds(8.0f);
					break;
					case 8:
						s_06_07.SetActive(true);
						MoveTransform(0.43f,walkTime,0f);
						yield return new WaitForSeconds(2.0f);
						s_07_04.SetActive(true);
						yield return new WaitForSeconds(8.0f);
					break;
					case 9:
						s_06_07.SetActive(true);
						MoveTransform(0.43f,walkTime,0f);
						yield return new WaitForSeconds(2.0f);
						s_06_08.SetActive(true);
						MoveTransform(0.43f,walkTime,0f);
						yield return new WaitForSeconds(3.0f);
						s_07_07.SetActive(true);
						yield return new WaitForSeconds(8.0f);
					break;
					default:
					Debug.LogError("????  quizGameNum[1] : " + quizGameNum[1]);
					break;
				}
			break;
			
			case 4:
				s_06_05.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
				s_06_06.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
				switch(quizGameNum[1])
				{
					case 7:
						s_07_02.SetActive(true);
						yield return new WaitForSeconds(8.0f);
					break;
					case 8:
						s_06_07.SetActive(true);
						MoveTransform(0.43f,walkTime,0f);
						yield return new WaitForSeconds(2.0f);
						s_07_05.SetActive(true);
						yield return new WaitForSeconds(8.0f);
					break;
					case 9:
						s_06_07.SetActive(true);
						MoveTransform(0.43f,walkTime,0f);
						yield return new WaitForSeconds(2.0f);
						s_06_08.SetActive(true);
						MoveTransform(0.43f,walkTime,0f);
						yield return new WaitForSeconds(2.0f);
						s_07_08.SetActive(true);
						yield return new WaitForSeconds(8.0f);
					break;
					default:
					Debug.LogError("????  quizGameNum[1] : " + quizGameNum[1]);
					break;
				}
			break;
			
			case 5:
				s_06_06.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
				switch(quizGameNum[1])
				{
					case 7:
						s_07_03.SetActive(true);
						yield return new WaitForSeconds(8.0f);
					break;
					case 8:
						s_06_07.SetActive(true);
						MoveTransform(0.43f,walkTime,0f);
						yield return new WaitForSeconds(2.0f);
						s_07_06.SetActive(true);
						yield return new WaitForSeconds(8.0f);
					break;
					case 9:
						s_06_07.SetActive(true);
						MoveTransform(0.43f,walkTime,0f);
						yield return new WaitForSeconds(2.0f);
						s_06_08.SetActive(true);
						MoveTransform(0.43f,walkTime,0f);
						yield return new WaitForSeconds(2.0f);
						s_07_09.SetActive(true);
						yield return new WaitForSeconds(8.0f);
					break;
					default:
					Debug.LogError("????  quizGameNum[1] : " + quizGameNum[1]);
					break;
				}
			break;
			default:
			Debug.LogError("????  quizGameNum[0] : " + quizGameNum[0]);
			break;
		}
	}
	
	public void ShowQuiz_1()
	{
		StartCoroutine(SetShowQuiz_1());
	}
	
	/// <summary>
	/// Clicks and the idle timer turn on only 3 seconds after s_08 appears.
	/// </summary>
	IEnumerator SetShowQuiz_1()
	{
		s_08.SetActive(true);
		yield return new WaitForSeconds(3f);
		GameEnableClick();
	}
	
	public void GoNextGame()
	{
		StartCoroutine(NextGameAnimation());
	}
	
	/// <summary>
	/// The brick in slot quizGameNum[0] - 1 is the brick for the correct answer, e.g. index 3 for
	/// answer 4, and it must carry an Animation component.
	/// </summary>
	IEnumerator NextGameAnimation()
	{
		yield return new WaitForSeconds(2.0f);
		MoveTransform(0.43f,walkTime,0f);
		yield return new WaitForSeconds(1.5f);
		sound_up.SendMessage("ActionStart");
		
		// Parenting the characters to the brick makes them ride its animation. Their original
		// parents are restored after the 3-second camera move and before the second dialogue
		// starts.
		Transform pritevioParent = m_Pritevio.transform.parent;
        Transform bootsParent = m_boots.transform.parent;
        m_Pritevio.transform.parent = GamefloorBrick[quizGameNum[0] - 1].transform;
		m_boots.transform.parent = GamefloorBrick[quizGameNum[0] - 1].transform;
		GamefloorBrick[quizGameNum[0]-1].GetComponent<Animation>().Play();
		Vector3 pos = gameCameraPos0.position;
		ITweenMoveTo(gameCamera,pos,3.0f,0f);
		yield return new WaitForSeconds(3.0f);
		
		m_Pritevio.transform.parent=pritevioParent;
		m_boots.transform.parent=bootsParent;
		StartCoroutine(QuizDialog_1());
		
	}
	
	public void GoRemainGame()
	{
		StartCoroutine(ProgressRemainGameStory());
	}
	
	/// <summary>
	/// These steps bring the walk to ten steps in total for any answers: 3 for answer 7, 2 for 8
	/// and 1 for 9, plus the closing s_10_10 step, after which s_11 appears.
	/// </summary>
	IEnumerator ProgressRemainGameStory()
	{
		yield return new WaitForSeconds(2.5f);
		switch(quizGameNum[1])
		{
			case 7:
				s_10_07.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
				s_10_08.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
				s_10_09.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
			break;
			case 8:
				s_10_08.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
				s_10_09.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
			break;
			case 9:
				s_10_09.SetActive(true);
				MoveTransform(0.43f,walkTime,0f);
				yield return new WaitForSeconds(2.0f);
			break;
			default:
			Debug.LogError("????  quizGameNum[0] : " + quizGameNum[0]);
			break;
		}
		
		s_10_10.SetActive(true);
		MoveTransform(0.43f,walkTime,0f);
		yield return new WaitForSeconds(2.0f);
		s_11.SetActive(true);
	}
	
	/// <summary>
	/// Takes a 0.3 step instead of the dialogue's 0.43, with the same walk-then-idle timing.
	/// </summary>
	void PassDoor()
	{
		MoveTransform(0.3f,walkTime,0f);
	}
}
