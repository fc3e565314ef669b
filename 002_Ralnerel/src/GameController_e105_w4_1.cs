/*
 * Runs a find-the-letter game in rounds: each round, one of four ghosts wears the requested letter
 * Q, R or S, and the player must click that ghost. ActiveDialog switches on objects in DialogData,
 * indexed by SCENE_TYPE value, and records sceneType. Update waits for the current dialog object
 * to turn inactive and then moves to the next scene. A round shows Talk, then Rotate, then
 * Question, after which CheckInput reads clicks; each success makes RandomGhost build the next
 * round, until SUCCESS_MAX successes end the game. FixedUpdate shows the question dialog again
 * after ten seconds.
 */
using UnityEngine;
using System.Collections;

public class GameController_e105_w4_1 : MonoBehaviour {



	/// <summary>
	/// The numeric values index DialogData, so that array needs one object per entry in this order.
	/// The Talk, Question and Fail groups are offset by letter index 0–2, and SuccessAct by ghost
	/// index 0–3.
	/// </summary>
	public enum SCENE_TYPE {
		Talk01,//0
		Talk02,
		Talk03,
		
		Question01,//3
		Question02,
		Question03,
		
		SuccessAct01,//6
		SuccessAct02,
		SuccessAct03,
		SuccessAct04,
		
		SuccessMsg01,//10
		SuccessMsg02,
		SuccessMsg03,
		
		Fail01,//13
		Fail02,
		Fail03,
		
		Rotate,//16
		Wait,
		
		GameEnd,//18
		TheEnd,
		Clear,
		Non

	}




		public SCENE_TYPE sceneType = SCENE_TYPE.Non;




	/// <summary>
	/// Letter for each of the five rounds, indexed by SuccessCount. The first three entries are
	/// fixed, and RandomQRS fills the last two.
	/// </summary>
	private string[] ordersQRS = {"Q", "R", "S", string.Empty, string.Empty};

	/// <summary>
	/// Ghost that carries the requested letter this round, 0–3.
	/// </summary>
	private int ghostIndex =-1;
	/// <summary>
	/// Requested letter, 0=Q, 1=R, 2=S. The starting value -1 tells RandomGhost there is no
	/// previous QRS object to hide.
	/// </summary>
	private int qrsIndex = -1;

	private const float NEXT_WAITTIME = 10.0f;

	/// <summary>
	/// SuccessCount indexes ordersQRS, so this must not exceed that array's length.
	/// </summary>
	public const int SUCCESS_MAX = 5;

	public GameObject[] DialogData;

	public Camera cam;

	public GameObject[] Ghosts;
	/// <summary>
	/// Letter objects of each ghost, one per letter index. SetGhostChildren reads each of these
	/// arrays up to GhostChildren01.Length.
	/// </summary>
	public GameObject[] GhostChildren01;
	public GameObject[] GhostChildren02;
	public GameObject[] GhostChildren03;
	public GameObject[] GhostChildren04;

	public GameObject[] effectGhostsTouch;

	public GameObject[] QRS;


	/// <summary>
	/// Counts up only while isStart_WaitTime is true, and every ActiveDialog call resets it to
	/// zero.
	/// </summary>
	private float waitTime;


	private bool isStart_WaitTime;




	public bool isInputUser = false;
	public int SuccessCount = 0;

	private RaycastHit hit;

	/// <summary>
	/// False while a scene's dialog is waiting to close. Update sets it true when it reacts, so
	/// each scene's transition runs only once.
	/// </summary>
	private bool isActiveStart = false;

	void Start()
	{
		isInputUser = false;
		isStart_WaitTime = true;
		isActiveStart = true;
		SuccessCount = 0;

	

		RandomQRS();
	}


	/// <summary>
	/// Letter index that each ghost shows, one entry per Ghosts element.
	/// </summary>
	private int[] ghostsQRS;

	private GameObject[,] ghostChildren;


	void Update () {



		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {

			isStart_WaitTime = false;
			return;
		}





		switch(sceneType)
		{
		case SCENE_TYPE.Talk01:
		case SCENE_TYPE.Talk02:
		case SCENE_TYPE.Talk03:
		{
			// Rotate becomes sceneType at once and has no transition of its own, so the scene
			// stays there until the delayed question arrives.
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Rotate);

				// Adding the letter index picks that letter's question, e.g. qrsIndex 2 gives
				// Question03 one second later.
				ActiveDialog(SCENE_TYPE.Question01 + qrsIndex, 1.0f);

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

			}			
		}
			break;
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
		{
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;

				
				// The scene returns to the question without showing its dialog again.
				// isActiveStart stays true, and a wrong click did not clear isInputUser, so clicks
				// are still read.
				sceneType = SCENE_TYPE.Question01 + qrsIndex;
				




				
			}
		}
			break;
		case SCENE_TYPE.SuccessAct01:
		case SCENE_TYPE.SuccessAct02:
		case SCENE_TYPE.SuccessAct03:
		case SCENE_TYPE.SuccessAct04:
		{
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				Debug.Log("Success~~~~~~~ scene=" + sceneType);
				isActiveStart = true;

			
				// Pre-increment: the fourth success makes SuccessCount 4, which is below 5, so a
				// new round uses ordersQRS[4]. The fifth success makes it 5 and shows GameEnd.
				if((++SuccessCount) < SUCCESS_MAX)
				{
					RandomGhost(1.0f);

				}
				else
				{
					ActiveDialog(SCENE_TYPE.GameEnd);

				}






				
			}
		}
			break;


		case SCENE_TYPE.Rotate:
		case SCENE_TYPE.Wait:
		{



				
		}
			break;


		}



		
		if (isInputUser) {
			CheckInput ();
		}

	}


	void FixedUpdate()
	{

		if (sceneType == SCENE_TYPE.GameEnd) {

			isStart_WaitTime = false;
			return;
		}





		if (isStart_WaitTime) {

			//===================== for next waiting time 

			waitTime += Time.fixedDeltaTime;		
			// Reactivating the question dialog also clears isActiveStart through ActiveDialog, so
			// input is enabled again when that dialog closes.
			if(waitTime >= NEXT_WAITTIME)
			{

				
				switch(sceneType)
				{
				case SCENE_TYPE.Question01:
				case SCENE_TYPE.Question02:
				case SCENE_TYPE.Question03:
				{
					ActiveDialog(sceneType);
				}
					break;



		

				}

				
				waitTime = 0.0f;

				
			}
		}
	}



	private void CheckInput()
	{
		if( Input.GetMouseButtonDown(0) )
		{
			
			
			Ray ray = cam.ScreenPointToRay( Input.mousePosition );
			
			if( Physics.Raycast(ray, out hit) )
			{
				
				if(Time.timeScale == 0)
				{
					return;
				}

				if(hit.transform.gameObject.CompareTag("TargetPoint"))
				{

				
					// The tagged collider sits under a ghost, so the parent object decides which
					// ghost was hit.
					if(hit.transform.parent.gameObject == Ghosts[ghostIndex])
					{

						isInputUser = false;

						// For example, ghost 3 gives SuccessAct04.
						ActiveDialog(SCENE_TYPE.SuccessAct01 + ghostIndex);



						effectTouch = Instantiate(effectGhostsTouch[ghostIndex]) as GameObject;
						effectTouch.SetActive(true);


					}
					else
					{




						// The Fail dialog follows the letter the clicked ghost shows, e.g. a ghost
						// showing R (1) gives Fail02.
						for(int i= 0; i <  Ghosts.Length; i++)
						{

							if(hit.transform.parent.gameObject == Ghosts[i])
							{
							
								ActiveDialog(SCENE_TYPE.Fail01 + ghostsQRS[i]);
								Ghosts[i].GetComponent<Animation>().Play("ghost_rotate_03");

								effectTouch = Instantiate(effectGhostsTouch[i]) as GameObject;
								effectTouch.SetActive(true);
							}
						}


					}




				
				}




			}
		}
	}


	private GameObject effectTouch;






	private void RandomQRS()
	{

		bool isKeepDo = false;
		// The loop starts at 3 so that Q, R and S stay fixed. Each later entry copies one of the
		// first three and is redrawn until it differs from the entry before it, e.g. S at index 2
		// forces index 3 to be Q or R.
		for (int i = 3; i < ordersQRS.Length; i++) {


			
			isKeepDo = false;
			do {


					ordersQRS[i] = ordersQRS[Random.Range(0, 3)];
					if(ordersQRS[i] != ordersQRS[i-1])
					{
						isKeepDo = true;
					}
          
			} while(!isKeepDo);



		}

		PrintDebug("RandomORS :: orderQRS = ", ordersQRS);

		// This array must exist before RandomGhost writes into it.
		ghostsQRS = new int[Ghosts.Length];
		RandomGhost();

		
	}

	private void RandomGhost(float delay)
	{
		StartCoroutine(RandomGhost_Delay(delay));

	}
	
	private IEnumerator RandomGhost_Delay(float delay)
	{
		

		yield return new WaitForSeconds(delay);
		
		RandomGhost();
		
		
	}


	private void RandomGhost()
	{
		
		
		// The upper bound is exclusive, giving 0–3, which matches four ghosts.
		ghostIndex = Random.Range(0, 4);


		if (qrsIndex >= 0 && QRS[qrsIndex].activeSelf) {
			QRS[qrsIndex].SetActive(false);
		}
		



		// A value other than Q, R or S leaves qrsIndex unchanged.
		switch (ordersQRS[SuccessCount]) {

		case "Q":
			qrsIndex = 0;
			break;
		case "R":
			qrsIndex = 1;
			break;
		case "S":
			qrsIndex = 2;
			break;


		}






		bool isKeepDo = false;
		// Only the ghost at ghostIndex gets qrsIndex. Every other ghost is redrawn until it
		// differs from the target letter and from the previous ghost. Example: with target R (1),
		// ghost 0 becomes Q or S, and if ghost 0 is S, ghost 1 must be Q.
		for (int i = 0; i < ghostsQRS.Length; i++) {
			if(i == ghostIndex)
			{
				ghostsQRS[i] = qrsIndex;
				continue;
			}

			isKeepDo = false;
			do {
				
				
				ghostsQRS[i] = Random.Range(0, 3);
				if(i == 0 && ghostsQRS[i] != qrsIndex)
				{
					isKeepDo = true;
				}
				else if(i > 0 && ghostsQRS[i] != qrsIndex && ghostsQRS[i] != ghostsQRS[i-1])
				{
					isKeepDo = true;
				}
			} while(!isKeepDo);
		}





		
		PrintDebug("RandomGhost ::  ghotsQRS = ", ghostsQRS);

		SetGhostChildren();

		// On each ghost, only the child whose index equals that ghost's letter stays active.
		for (int i = 0; i < Ghosts.Length; i++) {
			for(int k = 0; k < GhostChildren01.Length; k++)
			{
				if(k == ghostsQRS[i])
				{
					ghostChildren[i,k].SetActive(true);
				}
				else
				{
					ghostChildren[i,k].SetActive(false);
				}
			}
			
		}


		
		Debug.Log("RandomGhost :: successCount=" + SuccessCount +
		          " GhostIndex=" + ghostIndex + 
		          " QRSIndex=" + qrsIndex);


		// The Talk index equals qrsIndex, so this opens the talk for the round's letter.
		ActiveDialog(SCENE_TYPE.Talk01 + qrsIndex, 0.1f);


		
		
	}






	private void SetGhostChildren()
	{

		// One row per ghost. The switch fills only rows 0–3.
		ghostChildren = new GameObject[Ghosts.Length, GhostChildren01.Length];




		for (int i = 0; i < Ghosts.Length; i++) {
			for(int k = 0; k < GhostChildren01.Length; k++)
			{

				switch(i)
				{
				case 0:
					ghostChildren[i,k] = GhostChildren01[k];
					break;
				case 1:
					ghostChildren[i,k] = GhostChildren02[k];
					break;
				case 2:
					ghostChildren[i,k] = GhostChildren03[k];
					break;
				case 3:
					ghostChildren[i,k] = GhostChildren04[k];
					break;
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
		// The timer stops during the switch and restarts at the end, so any dialog call starts a
		// fresh ten-second count.
		isStart_WaitTime = false;
		waitTime = 0.0f;




		switch(type)
		{
		case SCENE_TYPE.Talk01:
		case SCENE_TYPE.Talk02:
		case SCENE_TYPE.Talk03:
		{
			// QRS shares indexes 0–2 with the Talk entries.
			QRS[(int)type].SetActive(true);
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;


		}
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:
		{




			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
		}
			break;
		case SCENE_TYPE.SuccessAct01:
		case SCENE_TYPE.SuccessAct02:
		case SCENE_TYPE.SuccessAct03:
		case SCENE_TYPE.SuccessAct04:
		{
		
			

			DialogData[(int)type].SetActive(true);
			// The integer upper bound is exclusive, so one of SuccessMsg01–03 (10–12) is shown
			// with the act.
			DialogData[Random.Range(10, 13)].SetActive(true);


			isActiveStart = false;
			sceneType = type;
		}
			break;
		case SCENE_TYPE.SuccessMsg01:
		case SCENE_TYPE.SuccessMsg02:
		case SCENE_TYPE.SuccessMsg03:
		{
			// SuccessMsg, Wait and TheEnd only show their object and leave sceneType unchanged.
			DialogData[(int)type].SetActive(true);
		}
			break;
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
		{
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			
		}
			break;
		case SCENE_TYPE.Rotate:
		{
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
		}
			break;
		case SCENE_TYPE.Wait:
		{
			DialogData[(int)type].SetActive(true);
		}
			break;

		
		case SCENE_TYPE.GameEnd:
		{
			DialogData[(int)type].SetActive(true);

			// Once sceneType is GameEnd, Update and FixedUpdate return early, so the timer set at
			// the end has no effect.
			sceneType = type;
			Debug.Log("Game End~~~~~~~~~~~~~~~");
		}
			break;
		case SCENE_TYPE.TheEnd:
		{
			DialogData[(int)type].SetActive(true);	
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
