/*
 * Runs a four-step net-cutting minigame. Each click on a MiniGameItem disables input, flies the
 * scissors to the hit point and, on arrival, starts their cut. When the cut finishes,
 * ScissorsActionEnd arrives by message, advances gameState, hides the next net piece with its
 * sound and effect, and sends the scissors back to trans_scissorsOrigin. Arrival there calls
 * StartCheckEndGame, which re-enables input or, after four cuts, plays the ending. The scissors'
 * Animator and TweenPosition are switched so that at most one is enabled at a time.
 */
using UnityEngine;
using System.Collections;

public class GameController_133_c3_2 : MonoBehaviour {
	
	public Camera cam;
	
	// Touch Start
	private Ray ray;
	private RaycastHit hit;	
	
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject 	waitActionItem;
	
	public float waitDelayTime;
	private float limitTime;
	
	//  Touch End
	
	// Drag Start
	private bool bDragStart;
	private bool bActionStart;
	
	public GameObject drawSound;
	
	public GameObject guide;
	
	public GameObject scissors;
	public Transform trans_scissorsOrigin;
	
	public GameObject[] deleteSound;
	public GameObject[] net = new GameObject[4];
	
	public GameObject[] cutEff;
	
	private int gameState;
	private int MaxGameNum;
	
	public GameObject endEff;
	
	private GameObject target;
	
	private Vector3 hitPos;
	
	public GameObject whale;
	
	public float scissorsMoveTime = 1f;	
	
	// Drag End
	
	#region UNITY_FUNC
	void Start()
	{
		Init();
	}
	#endregion
	
	#region PRIVATE_FUNC
	void Init()
	{
		limitTime = waitDelayTime;
		
		if( startActionItem != null )
		{
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		
		bActionStart = false;
		gameState = 0;
		// Number of cuts needed, matching the four net entries hidden in ScissorsActionEnd.
		MaxGameNum= 4;
		
		ScissorsNonAction();
	}
	
	void ActionStart()
	{
		bActionStart = true;
		guide.SetActive(true);
		
		// Turns on the scissors' TweenPosition, with their Animator off, while waiting for a
		// click.
		ScissorsTween();
	}
	
	void Update() 
	{		
		if( !bActionStart )
			return;
		
		// Touch Check
		if( Input.GetMouseButtonDown(0) ) 
		{
			//Touch Start
			limitTime = waitDelayTime;
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit)) 
			{	
				if( Time.timeScale == 0 ) return;
				
				if( hit.transform.gameObject.tag == "MiniGameItem" )
				{
					target = hit.transform.gameObject;
					hitPos = hit.point;
					guide.SetActive(false);
					drawSound.SendMessage("ActionStart");
					ObjectTouch(hit.transform.gameObject);
				}
			}
		}	
		
		// Counts only while input is enabled, because Update returns early otherwise.
		limitTime -= Time.deltaTime;
		if( limitTime < 0  )
		{
			limitTime = waitDelayTime;
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			guide.SetActive(true);
		}
	}
	
	
	// Clear Edit Start
	void StartCheckEndGame()
	{	
		StartCoroutine("CheckEndGame");
	}
	
	IEnumerator CheckEndGame()
	{
		// With MaxGameNum 4, the fourth ScissorsActionEnd makes gameState 4 and ends the game;
		// lower counts re-arm input through ActionStart.
		if( gameState - MaxGameNum >= 0 )
		{
			yield return new WaitForSeconds (0f);
			
			bActionStart = false;
			
			endEff.SetActive(true);
			whale.GetComponent<Animator>().enabled = true;

			endActionItem.SendMessage("ActionStart");
		}
		else
		{
			yield return new WaitForSeconds (0f);
			
			ActionStart();
		}
	}
	// Clear Edit End
	
	// Touch Start
	void EnableTouch()
	{
		bActionStart = true;
	}
	
	void ObjectTouch(GameObject obj)
	{
		// Input stays off for the whole cut cycle until CheckEndGame calls ActionStart.
		bActionStart = false;
		limitTime = waitDelayTime;
		
		ScissorsNonAction();
		
		// iTween calls ScissorsAction on this object when the scissors reach the hit point.
		ITweenMoveTo(scissors, hitPos, scissorsMoveTime, 0f, "ScissorsAction", gameObject);
	}
	
	public void ITweenMoveTo (GameObject v_obj, Vector3 v_pos, float v_time, float v_delay) 
	{
		iTween.MoveTo( v_obj,	iTween.Hash( "position",  v_pos, 
						 "time", 	  v_time, 
						 "delay",	  v_delay, 
						 "easeType",   iTween.EaseType.linear ));
	}
	
	public void ITweenMoveTo (GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget ) 
	{
		iTween.MoveTo( v_obj,	iTween.Hash( "position", v_pos, 
						 "time",     v_time, 
						 "delay",    v_delay, 
						 "easeType", iTween.EaseType.easeOutSine,
						 "oncomplete", v_fName, 
						 "oncompletetarget", v_fTarget ));
	}
	
	private void ShowCleanFx()
	{
		// Range(0,2) returns 0 or 1, so only the first two cutEff templates are used.
		int effIndex = Random.Range(0,2);
		GameObject _eff = Instantiate(cutEff[effIndex]) as GameObject;
		_eff.transform.parent = cutEff[effIndex].transform.parent;
		_eff.SetActive(true);
		_eff.transform.position = hitPos;
	}
	
	private void ScissorsAction()
	{
		// Starts the cut on the scissors; ScissorsController_133_c3 sends ScissorsActionEnd back
		// after its ActionTime.
		scissors.SendMessage("ActionStart");
		scissors.GetComponent<Animator>().enabled = true;
		scissors.GetComponent<TweenPosition>().enabled = false; 
	}
	
	private void ScissorsTween()
	{
		scissors.GetComponent<Animator>().enabled = false;
		scissors.GetComponent<TweenPosition>().enabled = true;
	}

	private void ScissorsNonAction()
	{
		scissors.GetComponent<Animator>().enabled = false;
		scissors.GetComponent<TweenPosition>().enabled = false; 
	}
	
	private void ScissorsActionEnd()
	{		
		// gameState 1 to 4 selects net[gameState-1] and deleteSound[gameState-1]; other values
		// hide nothing.
		gameState=gameState+1;
		bActionStart = false;

		switch( gameState )
		{
		case 1:
			ShowCleanFx();
			net[0].SetActive(false);
			deleteSound[0].SendMessage("ActionStart");
			break;
		case 2:
			ShowCleanFx();
			net[1].SetActive(false);
			deleteSound[1].SendMessage("ActionStart");
			break;
		case 3:
			ShowCleanFx();
			net[2].SetActive(false);
			deleteSound[2].SendMessage("ActionStart");
			break;
		case 4:
			ShowCleanFx();
			net[3].SetActive(false);
			deleteSound[3].SendMessage("ActionStart");
			break;

		}

		ScissorsNonAction();

		// Arrival back at the origin calls StartCheckEndGame on this object.
		ITweenMoveTo(scissors, trans_scissorsOrigin.position, scissorsMoveTime, 0f, "StartCheckEndGame", gameObject);
	}
	#endregion
}
