/*
 * Runs an eight-round drag-and-drop game: each round the player drags onto one of the targets in
 * targetTUV and must drop on the one matching that round's letter in ordersTUV. Start picks the
 * letter sequence, marks each ball with its letter and opens the Start dialog. From then on,
 * Update waits for the current DialogData object to turn inactive and moves the scene on: Ui, then
 * Talk and Question in the first two rounds or FastQuestion later, then Wait while CheckInput
 * follows the drag. A correct drop shows success and the next Ui screen; a wrong one shows a
 * failure pair and returns to Wait.
 */
using UnityEngine;
using System.Collections;

public class GameController_e105_w4_2 : MonoBehaviour {



	/// <summary>
	/// The values index DialogData. Letter groups are offset by 0–2, and each FailMsg sits three
	/// places after its FailAct.
	/// </summary>
	public enum SCENE_TYPE {

		Start = 0,
		Ui01,//1
		Ui02,
		Ui03,
		Ui04,
		Ui05,
		Ui06,
		Ui07,
		Ui08,

		Talk01,//9
		Talk02,
		Talk03,
		
		Question01,//12
		Question02,
		Question03,
		
		Wait01,//15
		Wait02,
		Wait03,

		SuccessAct01,
		SuccessAct02,
		SuccessAct03,
		
		SuccessMsg01,//21
		SuccessMsg02,
		SuccessMsg03,
		
		FailAct01,//24
		FailAct02,
		FailAct03,

		FailMsg01,
		FailMsg02,
		FailMsg03,
		
		FastQuestion01,//30
		FastQuestion02,
		FastQuestion03,
		
		GameEnd,//33
		TheEnd,
		Clear,
		Non
		
	}




	public SCENE_TYPE sceneType = SCENE_TYPE.Non;







	/// <summary>
	/// Letter 0–2 for each round, indexed by SuccessCount; the length matches SUCCESS_MAX.
	/// </summary>
	private int[] ordersTUV = new int[8];



	private const float NEXT_WAITTIME = 10.0f;

	public const int SUCCESS_MAX = 8;

	public GameObject[] DialogData;

	public Camera cam;

	/// <summary>
	/// One ball per round, marked by SetBalls. Balls[SuccessCount] is hidden when its round starts.
	/// </summary>
	public GameObject[] Balls;

	public GameObject targetBall;

	/// <summary>
	/// Letter marks 0–2 on targetBall; only the current round's letter is shown.
	/// </summary>
	public GameObject[] targetBall_TUV;

	public GameObject[] targetTUV;


	public GameObject effectDrag;

	private float waitTime;


	private bool isStart_WaitTime;






	public bool isInputUser = false;
	public int SuccessCount = 0;

	private RaycastHit hit;

	private bool isActiveStart = false;

	/// <summary>
	/// Pose saved in Start; targetBall is put back to it at the start of every round.
	/// </summary>
	private Vector3 posOrgBall;
	private Quaternion rotationOrgBall;


	void Start()
	{
		isInputUser = false;
		isStart_WaitTime = true;
		isActiveStart = true;
		SuccessCount = 0;

		isMove = false;

		posOrgBall = targetBall.transform.position;
		rotationOrgBall = targetBall.transform.rotation;

		targetBall.SetActive(false);




		RandomTUV();







	}
	
	
	void Update () {



		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {

			isStart_WaitTime = false;
			return;
		}





		switch(sceneType)
		{
		case SCENE_TYPE.Start:
		{

			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				// For example, SuccessCount 0 opens Ui01.
				ActiveDialog(SCENE_TYPE.Ui01 + SuccessCount);
				
			}


		}
			break;

		case SCENE_TYPE.Ui01:
		case SCENE_TYPE.Ui02:
		case SCENE_TYPE.Ui03:
		case SCENE_TYPE.Ui04:
		case SCENE_TYPE.Ui05:
		case SCENE_TYPE.Ui06:
		case SCENE_TYPE.Ui07:
		case SCENE_TYPE.Ui08:
		{
			
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;


				// Rounds 1–2 go through Talk and Question, while later rounds open FastQuestion
				// directly, e.g. SuccessCount 2 with letter 2 gives FastQuestion03.
				if(SuccessCount < 2)
				{
					ActiveDialog(SCENE_TYPE.Talk01 + ordersTUV[SuccessCount]);
				}
				else
				{
					ActiveDialog(SCENE_TYPE.FastQuestion01 + ordersTUV[SuccessCount]);
				}




				for(int i= 0; i <  3; i++)
				{
					if(ordersTUV[SuccessCount] == i)
					{
						targetBall_TUV[i].SetActive(true);
					}
					else
					{
						targetBall_TUV[i].gameObject.SetActive(false);
					}
				}
				// The round's ball is hidden while targetBall, reset and showing the same letter,
				// takes its place.
				Balls[SuccessCount].SetActive(false);

				targetBall.transform.position = posOrgBall;
				targetBall.transform.rotation = rotationOrgBall;
				targetBall.SetActive(true);



			}


		}
			break;

		case SCENE_TYPE.Talk01:
		case SCENE_TYPE.Talk02:
		case SCENE_TYPE.Talk03:
		{
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Question01 + ordersTUV[SuccessCount], 1.3f);


			}

		}
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:
		{



			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				isInputUser = true;
				
				// The scene switches to Wait without showing the Wait dialog. isActiveStart stays
				// true, so the Wait case only runs after ActiveDialog shows that dialog, through
				// the timer or after a failure.
				sceneType = SCENE_TYPE.Wait01 + ordersTUV[SuccessCount];
				



			}			
		}
			break;

		case SCENE_TYPE.FastQuestion01:
		case SCENE_TYPE.FastQuestion02:
		case SCENE_TYPE.FastQuestion03:
		{
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				isInputUser = true;
				
				sceneType = SCENE_TYPE.Wait01 + ordersTUV[SuccessCount];
	
			}		

		}
			break;

		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
		case SCENE_TYPE.Wait03:
		{
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				isInputUser = true;

			}
		}
			break;

		case SCENE_TYPE.FailAct01:
		case SCENE_TYPE.FailAct02:
		case SCENE_TYPE.FailAct03:
		{
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;


				// Closing this Wait dialog then re-enables input through the Wait case.
				ActiveDialog(SCENE_TYPE.Wait01 + ordersTUV[SuccessCount]);


			}

		}
			break;
		case SCENE_TYPE.SuccessAct01:
		case SCENE_TYPE.SuccessAct02:
		case SCENE_TYPE.SuccessAct03:
		{
		


			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				Debug.Log("Success~~~~~~~ scene=" + sceneType);
				isActiveStart = true;

			
				// For example, a third success makes SuccessCount 3 and opens Ui04. The eighth
				// makes it 8 and shows GameEnd.
				if((++SuccessCount) < SUCCESS_MAX)
				{


					ActiveDialog(SCENE_TYPE.Ui01 + SuccessCount);



				}
				else
				{
					ActiveDialog(SCENE_TYPE.GameEnd);

				}
				
			}


		}
			break;


		}



		
		// A drag spans many frames, so CheckInput runs every frame while input is on.
		if (isInputUser) {
			CheckInput ();
		}

	}


	void FixedUpdate()
	{

		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {

			isStart_WaitTime = false;
			return;
		}





		if (isStart_WaitTime) {

			//===================== for next waiting time 

			waitTime += Time.fixedDeltaTime;		
			// After ten seconds in a Wait scene, the Wait dialog is shown again.
			if(waitTime >= NEXT_WAITTIME)
			{

				
				switch(sceneType)
				{
				case SCENE_TYPE.Wait01:
				case SCENE_TYPE.Wait02:
				case SCENE_TYPE.Wait03:
				{
					ActiveDialog(sceneType);
				}
					break;
					
					
					
					
				}
				
				
				waitTime = 0.0f;
				
				
			}
		}
	}

	private bool isMove = false;
	private GameObject effectUsedDrag;



	private void CheckInput()
	{


		// isMove allows only one drag effect at a time.
		if (isMove == false && Input.GetMouseButtonDown (0)) {
			effectUsedDrag = Instantiate(effectDrag) as GameObject;
			effectUsedDrag.SetActive(true);
			isMove = true;
		}





		if (isMove == true && Input.GetMouseButtonUp (0)) {





			// The drop is judged by a ray from the pointer position at release.
			Ray ray = cam.ScreenPointToRay( Input.mousePosition );
			
			if( Physics.Raycast(ray, out hit) )
			{
				
				if(Time.timeScale == 0)
				{
					return;
				}
				
				if(hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					

					// Any tagged hit ends input for now; a success or failure scene follows by
					// object identity.
					isInputUser = false;


					Debug.Log("CheckInput :: hit GameObject = " + hit.transform.gameObject);



					if(hit.transform.gameObject == targetTUV[ordersTUV[SuccessCount]])
					{
						
						ActiveDialog(SCENE_TYPE.SuccessAct01 + ordersTUV[SuccessCount]);
						
					}
					else
					{
						
						
						
						
						// A wrong target chooses FailAct by its own index, e.g. dropping on
						// targetTUV[0] when letter 2 is needed gives FailAct01.
						for(int i= 0; i <  targetTUV.Length; i++)
						{
							
							if(hit.transform.gameObject == targetTUV[i])
							{
								
								ActiveDialog(SCENE_TYPE.FailAct01+ i);

							}
						}
						
						
					}



				}
			}


			// Ending the drag here means the follow step below is skipped for this frame.
			effectUsedDrag.SetActive(false);
			DestroyObject(effectUsedDrag);
			isMove = false;

		


		}



		if (isMove == true) {
			Vector3 mp = Input.mousePosition;
			// ScreenToWorldPoint takes its z as the distance from the camera, so this keeps the
			// effect on its own z plane while the camera faces along the world z axis.
			Vector3 wp = cam.ScreenToWorldPoint(new Vector3(mp.x, mp.y, effectUsedDrag.transform.position.z - cam.transform.position.z));
			
			effectUsedDrag.transform.position = wp;
		}

	}






	private void RandomTUV()
	{
		
		bool isKeepDo = false;


		Debug.Log("RandomTUV start.............");


		for (int i = 0; i < ordersTUV.Length; i++) {
			
			
			
			isKeepDo = false;
			do {
				// Each entry is redrawn until it differs from the one before it, so consecutive
				// rounds never ask for the same letter, e.g. 0,2,1,2.
				ordersTUV[i] = Random.Range(0, 3);
				if(i == 0 || ordersTUV[i] != ordersTUV[i-1])
				{
					isKeepDo = true;
				}
				
			} while(!isKeepDo);
			
			
			
		}
		
		PrintDebug("RandomTUV :: orderTUV = ", ordersTUV);
		

	



		// SetBalls reads ordersTUV, so it must run after the sequence is drawn.
		SetBalls();









		ActiveDialog(SCENE_TYPE.Start);

		
		
	}



	private void SetBalls()
	{


		for(int i = 0; i < Balls.Length; i++)
		{
			for(int k = 0; k < 3; k++)
			{
				if(ordersTUV[i] == k)
				{
					// Under each ball's first child, child 1+k shows letter k; child 0 is not
					// touched.
					Balls[i].transform.GetChild(0).GetChild(1 + k).gameObject.SetActive(true);
				}
				else
				{
					Balls[i].transform.GetChild(0).GetChild(1 + k).gameObject.SetActive(false);
				}

			}
		}
	}
	
	
	private void PrintDebug(string title, string[] objs)
	{
		string log = title;
		
		
		
		for(int i = 0; i < objs.Length; i++)
			log += string.Format("[{0}]={1}", i, objs[i]);
		
		
		Debug.Log(log);
	}
	
	
	private void PrintDebug(string title, int[] objs)
	{
		string log = title;
		
		
		
		for(int i = 0; i < objs.Length; i++)
			log += string.Format("[{0}]={1}", i, objs[i]);
		
		
		Debug.Log(log);
	}
	
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
		
		
	}
	
	
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		
		
		Debug.Log("ActiveDialog type=" + type);
		// Every call restarts the ten-second count used by FixedUpdate.
		isStart_WaitTime = false;
		waitTime = 0.0f;
		
	
		
		switch(type)
		{
		case SCENE_TYPE.Start:
		case SCENE_TYPE.Ui01:
		case SCENE_TYPE.Ui02:
		case SCENE_TYPE.Ui03:
		case SCENE_TYPE.Ui04:
		case SCENE_TYPE.Ui05:
		case SCENE_TYPE.Ui06:
		case SCENE_TYPE.Ui07:
		case SCENE_TYPE.Ui08:
		{
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			
			
		}
			break;
		case SCENE_TYPE.Talk01:
		case SCENE_TYPE.Talk02:
		case SCENE_TYPE.Talk03:
		{
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			
			
		}
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:

		case SCENE_TYPE.FastQuestion01:
		case SCENE_TYPE.FastQuestion02:
		case SCENE_TYPE.FastQuestion03:
		{
			
			
			
			
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
		}
			break;
		case SCENE_TYPE.SuccessAct01:
		case SCENE_TYPE.SuccessAct02:
		case SCENE_TYPE.SuccessAct03:
		{
			
			

			DialogData[(int)type].SetActive(true);
			// The exclusive bound gives 21–23, a random SuccessMsg shown with the act.
			DialogData[Random.Range(21, 24)].SetActive(true);

			for(int i = 0; i < targetTUV.Length; i++)
			{
				targetTUV[i].GetComponent<Animation>().Stop();
			}
			
			isActiveStart = false;
			sceneType = type;
		}
			break;

		case SCENE_TYPE.FailAct01:
		case SCENE_TYPE.FailAct02:
		case SCENE_TYPE.FailAct03:
		{
			DialogData[(int)type].SetActive(true);
			// Adding 3 gives the message for the same letter, e.g. FailAct02 (25) also shows
			// FailMsg02 (28).
			DialogData[(int)type+3].SetActive(true);

			isActiveStart = false;
			sceneType = type;
			
			
		}
			break;
		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
		case SCENE_TYPE.Wait03:
		{
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			
			
		}
			break;

			
		case SCENE_TYPE.GameEnd:
		{
			DialogData[(int)type].SetActive(true);
			
			sceneType = type;
			Debug.Log("Game End~~~~~~~~~~~~~~~");
		}
			break;
		// TheEnd shows nothing and does not change sceneType.
		case SCENE_TYPE.TheEnd:
		{
		}
			break;
		case SCENE_TYPE.Non:
		{
			
		}
			break;
			
		}
		
		isStart_WaitTime = true;
		
	}


}
