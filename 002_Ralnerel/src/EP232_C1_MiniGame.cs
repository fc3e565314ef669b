/*
 * Handles a one-tap choice mini game: StartGame shows every question object with its touch effect
 * and enables input, and Update raycasts a tap through UICamera and compares the hit object's name
 * with each question. A match with AnswerObj's name plays the clear sound, shows that choice's
 * clear effect and opens NextCutScene. Any other match plays a random fail sound and leaves input
 * on for another try. Eff_Touch and Eff_Clear are indexed in parallel with QuestionObjs.
 */
using UnityEngine;

public class EP232_C1_MiniGame : MonoBehaviour {

	public GameObject[] QuestionObjs;
	public GameObject AnswerObj;
	public GameObject NextCutScene;
	public GameObject[] Eff_Touch;
	public GameObject[] Eff_Clear;
	public GameObject SE_Start;
	public GameObject CS_ClearSound;
	public GameObject SE_Clear;
	public GameObject[] CS_FailSound;
	public GameObject[] SE_Fail;


	public int nChoiceNum;
	public Camera UICamera;

	private GameObject HitObj;

	bool isTouchEnable;
	bool isDrag;
	
	Vector3 scrSpace;
	Vector3 offset;
	Vector3 LastPosition;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		//클릭되었을 때
		if(isTouchEnable)	{	
			if(Input.GetMouseButtonDown(0)) {		
				Ray ray = UICamera.ScreenPointToRay( Input.mousePosition );
				HitObj = null;
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit, Mathf.Infinity)) {
					Debug.Log("Raycast");
					for(int i=0; i<QuestionObjs.Length; i++){
						if(hit.collider.gameObject.name == QuestionObjs[i].name){
							Debug.Log("HitObj");
							nChoiceNum = i;
							if(hit.collider.gameObject.name == AnswerObj.name) {
								Debug.Log("clear");
								Eff_Clear[i].SetActive(true);
								ClearGame();
							}
							else {
								Debug.Log("fail");
								FailChoice();
							}
							
							if(Eff_Touch.Length > 0&& Eff_Touch[i] != null)
								Eff_Touch[i].SetActive(false);
							break;
						}
					}
				}
			}
		}
	}

	public void StartGame() {
		isTouchEnable = true;
		for(int i=0; i<QuestionObjs.Length; i++){
			QuestionObjs[i].SetActive(true);
			Eff_Touch[i].SetActive(true);
		}
		Play_SE_Start();
	}

	public void ClearGame() {
		// A plain clear sound takes priority; the cut-scene sound object is only activated when no
		// SE_Clear is set.
		if(SE_Clear != null)
		{
			SE_Clear.audio.Play();
		}
		else if(CS_ClearSound !=null)
		{
			CS_ClearSound.SetActive(true);
		}

		for(int i=0; i<Eff_Touch.Length; i++){
			Eff_Touch[i].SetActive(false);
		}
		isTouchEnable = false;
		NextCutScene.SetActive(true);
	}

	public void Play_SE_Start()
	{
		if(SE_Start != null)
		SE_Start.audio.Play();
	}

	public void FailChoice()
	{
		if(SE_Fail.Length>0)
		Play_SE_Fail();
		else if(CS_FailSound.Length>0)
		Play_CS_FailSound();
	}
	public void Play_SE_Fail()
	{
		// Random.Range with integers excludes the upper bound, so every index from 0 to Length - 1
		// can be picked.
		int nRandom = Random.Range(0,SE_Fail.Length);
			SE_Fail[nRandom].audio.Play();
	}
	public void Play_CS_FailSound()
	{
		int nRandom = Random.Range(0,CS_FailSound.Length);
			CS_FailSound[nRandom].SetActive(true);
	}

}
