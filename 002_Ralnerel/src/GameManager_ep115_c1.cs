/*
 * Runs a chain of quiz rounds indexed by m_gameStep, where each step has a quiz door and a
 * mini-game object. StartGame shows the current mini-game. When the round is solved, AddGameStep
 * hides it, switches to the running camera, advances the step and starts the map scroll through
 * mapController. When the scroll ends, DoorAppear slides the next door in, GoNext resets the map
 * and cameras after a pause, and OnMeetDoorDialogue shows a random line before StartGame runs
 * again. Character start positions and y angles are stored in Start so they can be restored
 * between rounds.
 */
using UnityEngine;
using System.Collections;

public class GameManager_ep115_c1 : MonoBehaviour {

	public GameObject m_pritevio;
	public GameObject m_tico;
	public GameObject m_boots;

	public int m_gameStep;

	public MapController_ep115_c1 mapController;

	public GameObject prologueCamera;
	public GameObject gameCamera;
	public GameObject runCamera;

	public GameObject[] a_quizDoor;
	/// <summary>
	/// Start sets every element to null, so values assigned in the Inspector don't survive.
	/// </summary>
	public GameObject[] followStar = new GameObject[9];

	public GameObject[] dialogue_meetDoor;

	public GameObject[] miniGame;
	public GameObject starParent;
	public Transform characterGroup;

	public GameObject s_donotTouch;
	/// <summary>
	/// QuizGameManager counts this down each frame while b_time is set, resets it to waitTime and
	/// shows s_donotTouch when it drops below zero.
	/// </summary>
	public float waitTouchMax;
	public float waitTime;
	public bool b_time = false;

	public Transform originTrans_Pritevio;
	public Transform originTrans_Boots;
	public Transform originTrans_Tico;
	private Vector3 originPos_Pritevio;
	private Vector3 originPos_Boots;
	private Vector3 originPos_Tico;
	private float originRotY_Pritevio;
	private float originRotY_Boots;
	private float originRotY_Tico;


	public CameraShake_ep115_c1 cameraShake;

	public Transform[] quizDoor_RandTrans = new Transform[3];
	private Vector3[] randPos = new Vector3[3];
	public Transform quizDoor_AppearTrans;
	private Vector3 appearPos;


	public GameObject s_stopRunning;
	public GameObject smallTarget;

	public GameObject[] s_hurray = new GameObject[2];

	void Start () {

		for(int i = 0;i < followStar.Length;i++){
			followStar[i] = null;
		}

		// The shake first targets the prologue camera; GoNext moves it to the game camera.
		cameraShake.obj_Target = prologueCamera.GetComponentInChildren<Camera>().gameObject;
		// These keep references to the live transforms, not copies.
		originTrans_Tico = m_tico.transform;
		originTrans_Pritevio = m_pritevio.transform;
		originTrans_Boots = m_boots.transform;
		originPos_Tico = m_tico.transform.position;
		originPos_Pritevio = m_pritevio.transform.position;
		originPos_Boots = m_boots.transform.position;
		// The starting y angles in degrees are copied so the characters can turn back to the front.
		originRotY_Pritevio = m_pritevio.transform.eulerAngles.y;
		originRotY_Boots = m_boots.transform.eulerAngles.y;
		originRotY_Tico = m_tico.transform.eulerAngles.y;

		// quizDoor_RandTrans needs at least three entries here.
		for(int i=0;i<randPos.Length;i++){
			randPos[i] = quizDoor_RandTrans[i].localPosition;
		}

		appearPos = quizDoor_AppearTrans.localPosition;

		// Doors are placed before the first mini-game starts.
		SetDoorRandPos();
		StartGame();
	}

	void Update () {
	
	}

	public void AddGameStep(){
		Debug.Log("AddGameStep");
		runCamera.SetActive(true);
		prologueCamera.SetActive(false);
		gameCamera.SetActive(false);
		// m_gameStep must still point to the finished step here, so its door and mini-game are
		// hidden before the index moves on.
		a_quizDoor[m_gameStep].SetActive(false);
		miniGame[m_gameStep].SetActive(false);
		characterGroup.position = Vector3.zero;
		m_gameStep ++;
		// StartRunning then works with the new step and activates its door.
		StartRunning();
	}

	public void SetPosition(GameObject v_obj, GameObject v_transObj)
	{
		v_obj.transform.position = v_transObj.transform.position;
	}

	public void SetDoorRandPos(){
		// Door 0 keeps its position, while doors 1 to 8 each take one of the three spots at random
		// (Random.Range with ints gives 0 to 2), and spots can repeat. a_quizDoor needs at least
		// nine entries.
		for(int i=1;i<9;i++){
			int r_rand = Random.Range(0,3);
			a_quizDoor[i].transform.position = randPos[r_rand];
		}
	}

	IEnumerator GoNext(){

		yield return new WaitForSeconds(1.5f);
		mapController.SetNextMap();
		gameCamera.SetActive(true);
		StarParentShow(false);
		runCamera.SetActive(false);
		cameraShake.obj_Target = gameCamera.GetComponentInChildren<Camera>().gameObject;
		
		// The dialogue starts the next mini-game 1.5 seconds later.
		StartCoroutine("OnMeetDoorDialogue");
	}

	public void StarParentShow(bool show)
	{
		// This only checks that some BoxCollider exists below starParent, then enables or disables
		// every BoxCollider in it, including starParent's own. SuccessStep shows them and GoNext
		// hides them.
		if(starParent.GetComponentInChildren<BoxCollider>()){
			if(show){
				Transform[] allchildren = starParent.GetComponentsInChildren<Transform>();
				foreach(Transform child in allchildren){
					if(child.gameObject.GetComponent<BoxCollider>())
						child.gameObject.GetComponent<BoxCollider>().enabled = true;
				}
			}
			else{
				Transform[] allchildren = starParent.GetComponentsInChildren<Transform>();
				foreach(Transform child in allchildren){
					if(child.gameObject.GetComponent<BoxCollider>())
						child.gameObject.GetComponent<BoxCollider>().enabled = false;
				}
			}
		}else{
			Debug.Log("no collider");
		}
	}

	public void GoNextGame(){
		StartCoroutine("GoNext");
	}

	public void DoorAppear(){
		s_stopRunning.SetActive(true);
		// The current step's door slides to appearPos over 0.5 s, and on completion it calls
		// GoNextGame on this object.
		iTween.MoveTo(a_quizDoor[m_gameStep],iTween.Hash("position",appearPos,
		                                                 "time",0.5f,
		                                                 "delay", 0f,
		                                                 "easeType", iTween.EaseType.easeOutSine,
		                                                 "oncomplete","GoNextGame",
		                                                 "oncompletetarget",this.gameObject));
	}

	IEnumerator OnMeetDoorDialogue(){
		// dialogue_meetDoor needs at least three entries, because the index runs from 0 to 2.
		dialogue_meetDoor[Random.Range(0,3)].SetActive(true);
		yield return new WaitForSeconds(1.5f);
		StartGame();
	}

	public void StartGame(){
		miniGame[m_gameStep].SetActive(true);
		miniGame[m_gameStep].GetComponent<QuizGameManager_ep115_c1>().InitQuizGame();
		// On step 1 the game camera position is saved. MapController.SetNextMap restores it from
		// step 2 on, undoing the drift the camera picks up while the map scrolls.
		if(m_gameStep == 1)
		{
			mapController.v_camera_Pos = gameCamera.transform.position;
		}
	}

	public void StartRunning(){
		a_quizDoor[m_gameStep].SetActive(true);
		SetCharacter_To_OriginPos();
		StartCoroutine(E_StartRunning());		
	}

	IEnumerator E_StartRunning(){
		// isMoving turns on 0.1 s after the door is activated and the characters are reset.
		yield return new WaitForSeconds(0.1f);
		mapController.isMoving = true;
	}

	/// <summary>
	/// Only positions are restored; SetCharacter_TurnFront handles the rotations.
	/// </summary>
	public void SetCharacter_To_OriginPos()
	{
		m_pritevio.transform.position = originPos_Pritevio;
		m_boots.transform.position = originPos_Boots;
		m_tico.transform.position = originPos_Tico;
	}

	public void SetCharacter_TurnBack()
	{
		// Fixed y angles in degrees turn the three characters round over 0.1 s.
		iTween.RotateTo(m_pritevio,iTween.Hash("y",3f,
		                                   "easeType",iTween.EaseType.linear,
		                                   "delay",0f,"time",0.1f));
		iTween.RotateTo(m_boots,iTween.Hash("y",-9f,
		                                    "easeType",iTween.EaseType.linear,
		                                    "delay",0f,"time",0.1f));
		iTween.RotateTo(m_tico,iTween.Hash("y",0f,
		                                   "easeType",iTween.EaseType.linear,
		                                   "delay",0f,"time",0.1f));
	}

	public void SetCharacter_TurnFront()
	{
		// Turns each character back to the y angle in degrees that it had at the start.
		iTween.RotateTo(m_pritevio,iTween.Hash("y",originRotY_Pritevio,
		                                   "easeType",iTween.EaseType.linear,
		                                   "delay",0f,"time",0.1f));
		iTween.RotateTo(m_boots,iTween.Hash("y",originRotY_Boots,
		                                    "easeType",iTween.EaseType.linear,
		                                    "delay",0f,"time",0.1f));
		iTween.RotateTo(m_tico,iTween.Hash("y",originRotY_Tico,
		                                   "easeType",iTween.EaseType.linear,
		                                   "delay",0f,"time",0.1f));
	}

	public void EndGame()
	{
		Debug.Log("Todo : The game end event");
	}

	public void SayHurray(){
		s_hurray[Random.Range(0,2)].SetActive(true);
	}
}
