/*
 * Runs a tap minigame with background music. Init fires the start item, and once ActionStart
 * enables input, Update raycasts each click and passes objects tagged MiniGameItem to ObjectTouch.
 * The first touch starts the song, and every touch counts toward a whale skin change. The whale
 * replies with GameEndCheck, which turns off looping and sets isGameEnd, so Update waits for the
 * music to finish before running the end sequence. An idle countdown, reset by every click,
 * replays the wait item and guide when it runs out.
 */
using UnityEngine;
using System.Collections;

public class GameController_133_c3 : MonoBehaviour {
	
	public Camera cam;
	
	// Touch Start
	private Ray ray;
	private RaycastHit hit;	
	
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject 	waitActionItem;
	/// <summary>
	/// Holds the inspector's wait item so Update can restore waitActionItem after ObjectTouch
	/// clears it for the song.
	/// </summary>
	private GameObject 	waitItem;
	
	public float waitDelayTime;
	private float limitTime;
	
	//  Touch End
	
	// Drag Start
	private bool bDragStart;
	private bool bActionStart;
	
	public GameObject drawSound;
	
	public GameObject guide;
	
	private int gameState;
	private int MaxGameNum;
	
	public GameObject endEff;
	
	private GameObject target;
	public GameObject whale;
	
	public GameObject[] waterEff;
	
	private Vector3 hitPos;
	
	// Drag End
	
	// Music Game
	public bool isSongStart;
	private bool isGameEnd;
	
	public GameObject bgmSound;	
	
	public GameObject songData;
	
	public GameObject songDataSystem;

	public int MaxchangeSkinCount;
	private int touchCount;

	public GameObject gameCol;
	
	#region UNITY_FUNC
	void Start()
	{
		Init();
	}
	#endregion
	
	#region PRIVATE_FUNC
	void Init()
	{
		waitItem = waitActionItem;
		limitTime = waitDelayTime;

		if( startActionItem != null )
		{
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		
		gameState = 0;
		MaxGameNum= 2;
		
		isSongStart = false;
		isGameEnd 	= false;

		// touchCount counts down from this, and the change fires only when it drops below zero;
		// with MaxchangeSkinCount 2 the whale changes on touches 3, 6, 9 and so on.
		touchCount = MaxchangeSkinCount;
	}

	void ActionStart()
	{
		bActionStart = true;
		guide.SetActive(true);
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
				// A paused game ignores the hit, though the idle timer was already reset above.
				if( Time.timeScale == 0 ) return;
				
				if( hit.transform.gameObject.tag == "MiniGameItem" )
				{
					target = hit.transform.gameObject;
					hitPos = hit.point;
					guide.SetActive(false);
					ObjectTouch(hit.transform.gameObject);
				}
			}
		}	
	
		limitTime -= Time.deltaTime;
		if( limitTime < 0  )
		{
			limitTime = waitDelayTime;
			// Null while a song plays, because ObjectTouch clears it, so no prompt interrupts the
			// music.
			if( waitActionItem != null )
			{
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				guide.SetActive(true);
			}
			
		}

		//// SONG ////
		if( isSongStart == true )
		{
			// The song ended by itself, so the idle prompt comes back and the song system stops,
			// letting the next touch start it again.
			if( bgmSound.audio.isPlaying == false )
			{
				waitActionItem = waitItem;
				isSongStart = false;

				songDataSystem.SendMessage("StopPlaying", SendMessageOptions.DontRequireReceiver);

				bgmSound.SetActive(false);
			}
		}


		//// SONG end ////
		if(isGameEnd == true )
		{
			// GameEndCheck turned looping off, so this waits for the current play-through to end
			// before closing the game.
			if ( bgmSound.audio.isPlaying == false )
			{
				songData.SetActive(false);
				bgmSound.SetActive(false);
				
				gameCol.collider.enabled = false;
				isSongStart = false;

				StartCheckEndGame();
			}
		}	
	}
	
	// Clear Edit Start
	void StartCheckEndGame()
	{	
		StartCoroutine("CheckEndGame");
	}
	
	IEnumerator CheckEndGame()
	{
		
		// Cleared before the first yield, so Update returns early from the next frame and does not
		// start this coroutine again.
		bActionStart = false;
		
		yield return new WaitForSeconds (1f);
		
		endEff.SetActive(true);
		
		yield return new WaitForSeconds (0.8f);
		
		endActionItem.SendMessage("ActionStart");
		
		
	}
	// Clear Edit End
	
	
	// Touch Start
	void EnableTouch()
	{
		bActionStart = true;
	}
	
	void ObjectTouch(GameObject obj)
	{
		// Only the first touch of a song starts it; later touches just count and show effects.
		if(!isSongStart){
			waitActionItem = null;

			isSongStart = true;

			songData.SetActive(true);
			songDataSystem.SendMessage("Init", SendMessageOptions.DontRequireReceiver);

			bgmSound.SetActive(true);
		}
		if(!isGameEnd){
			touchCount--;
			if(touchCount<0)
			{
				touchCount = MaxchangeSkinCount;
				whale.SendMessage("SetSkinChange");
			}	
		}
		
		ShowCleanFx ();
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
		// Eased move; iTween calls the method named v_fName on v_fTarget on arrival.
		iTween.MoveTo( v_obj,	iTween.Hash( "position", v_pos, 
						 					     "time",     v_time, 
					 						     "delay",    v_delay, 
						 					     "easeType", iTween.EaseType.easeOutSine,
						 					     "oncomplete", v_fName, 
						 					     "oncompletetarget", v_fTarget ));
	}
	
	private void ShowCleanFx()
	{
		// Integer Random.Range excludes the upper bound, so any waterEff entry can be picked; the
		// clone shares the template's parent and appears at the last hit point.
		int index = Random.Range(0,waterEff.Length);
		GameObject _eff = Instantiate(waterEff[index]) as GameObject;
		_eff.transform.parent = waterEff[index].transform.parent;
		_eff.SetActive(true);
		_eff.transform.position = hitPos;
	}
	
	
	void GameEndCheck()
	{
		Debug.Log("GameCon - GameEndCheck");

		bgmSound.audio.loop = false;
		isGameEnd = true;
	}
	#endregion
}
