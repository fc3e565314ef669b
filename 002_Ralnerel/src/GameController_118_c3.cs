/*
 * Runs a three-vegetable growing minigame. A click raycast from targetCamera that hits an object
 * tagged MiniGameItem becomes the chosen vegetable. ComparePosition then moves the player's slot
 * to that vegetable's slot, and the previous choice stops raining. Each VegetableController_118_c3
 * calls back by SendMessage (DisableTouch, ShowFx, SuccessGrow, EnableTouch,
 * EnableVegetableEffect, WindTimeShort and the collider toggles), so those method names must stay
 * as they are. While b_time is set, Update runs a hint countdown, plus a fail countdown when the
 * player stands at left, mid or right; the fail countdown pushes the player back to start or on to
 * end, and three successful grows end the game.
 */
using UnityEngine;
using System.Collections;

public class GameController_118_c3 : MonoBehaviour {

	public Camera targetCamera; 
	Ray ray;
	RaycastHit hit;

	public GameObject waitActionItem;
	public GameObject endActionItem;
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	
	public GameObject initPos; 
	public GameObject startPos; 
	public GameObject endPos; 
	
	public GameObject player;
	public GameObject change_effect;
	public GameObject handTouchEff;
	public GameObject handPos;
	
	/// <summary>
	/// Only element 0 is used here: it gets ActionStart on each accepted click, so the array needs
	/// at least one entry.
	/// </summary>
	public GameObject[] gameSound; 
	public GameObject[] Vegetable = new GameObject[3];
	public bool enableTouch;
	public GameObject PlayVegetable;
	
	public float rotateTime = 0.5f;
	public float moveTime = 2f;
	public float failMoveTime = 1f;
	public Vector3 rotateAngle = new Vector3(0, 300, 0);
	float tweenMoveTime;
	
	/// <summary>
	/// Hint period in seconds, which WaitTimeCheck restarts from. At 0 the hint fires on nearly
	/// every frame while b_time is set, because waitTime drops below zero after the first
	/// deltaTime.
	/// </summary>
	public float waitTouchMax = 0;
	public float waitTime= 0f;
	/// <summary>
	/// Fail countdown length. WindTimeShort sets it to 3.5, and WindTimeLong and EndGame set it to
	/// 15; each of them also refills failwaitTime so the new length applies at once.
	/// </summary>
	public float failTouchMax = 0;
	public float failwaitTime = 0f;
	public bool b_time = false;
	
	
	/// <summary>
	/// Values written to the Animator's LoopActionType float by Walk and Idle. Init picks them from
	/// the player's name and leaves them at 0 for any other name.
	/// </summary>
	int walkNum; 
	int idleNum; 
	public GameObject cloudSound;
	public GameObject cloudTrans;
	public GameObject cloud;
	/// <summary>
	/// Offset from the player to cloudTrans, captured in Init and re-added every frame while isWalk
	/// is true so the cloud follows the player.
	/// </summary>
	public Vector3 v3 = Vector3.zero;
	public bool isWalk = false;
	public GameObject leftWind;
	public GameObject rightWind;

	public int successCount = 0;
	/// <summary>
	/// Same numbers as VegetableController_118_c3.Position; ComparePosition converts between the
	/// two through int, so the values must stay in step.
	/// </summary>
	public enum Position
	{
		start = 0,
		left = 1,
		mid =2,
		right =3,
		end =4	};			
	public Position playerPos;

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Resets the round: re-initialises every vegetable and turns its collider back on, puts the
	/// player at initPos in the start slot, and clears the success count.
	/// </summary>
	void Init () {
		handTouchEff.transform.position = handPos.transform.position;
		handTouchEff.SetActive (false);
		for(int i=0; i<Vegetable.Length; i++)
		{
			Vegetable[i].SendMessage("Init");
			Vegetable[i].collider.enabled = true;
		}
		playerPos = Position.start;
		player.transform.parent.gameObject.SetActive (true);
		player.transform.position = initPos.transform.position;
		failwaitTime = failTouchMax;
		
		if(player.name == "PRITEVIO")
		{
			walkNum = 137;
			idleNum = 41;
		}
		else if(player.name == "BOOTS1")
		{
			walkNum = 141;
			idleNum = 20;
		} 
		tweenMoveTime = moveTime;
		successCount = 0;
		if(cloud != null)
		{
			cloud.SetActive (true);
			// v3 is taken before cloudTrans moves, so adding it back to the player's position
			// leaves cloudTrans where it was; the step records the offset used while walking.
			v3.x = cloudTrans.transform.position.x-player.transform.position.x;
			v3.y = cloudTrans.transform.position.y-player.transform.position.y;
			v3.z = cloudTrans.transform.position.z-player.transform.position.z;
			cloudTrans.transform.position = new Vector3(player.transform.position.x+v3.x,
		                                        player.transform.position.y+v3.y,
		                                            player.transform.position.z+v3.z );
			cloud.transform.position = cloudTrans.transform.position;
		}
		isWalk = false;
	}
	
	/// <summary>
	/// Reopens input after a move or a grow: both countdowns restart from full and the player
	/// returns to the idle loop.
	/// </summary>
	void EnableTouch () {
		
		Debug.Log ("EnableTouch::::::: " + successCount );
		enableTouch = true;
		b_time = true;
		waitTime = waitTouchMax;
		failwaitTime = failTouchMax;
		Idle ();
	}
	void ShowGuide () {
		handTouchEff.SetActive (true);
	}
	
	/// <summary>
	/// Closes input and stops both countdowns, and clears the hand hint and the edge highlight of
	/// unfinished vegetables.
	/// </summary>
	void DisableTouch()
	{
		enableTouch = false;
		b_time = false;
		waitTime = waitTouchMax;
		failwaitTime = failTouchMax;
		handTouchEff.SetActive (false);
		DisableVegetableEffect();
		
	}
	/// <summary>
	/// Finished vegetables (isSuccess) are skipped here and in DisableVegetableEffect, so their
	/// edge is left as it is.
	/// </summary>
	void EnableVegetableEffect()
	{
		for(int i=0; i<Vegetable.Length;i++)
		{
			if(Vegetable[i].GetComponent<VegetableController_118_c3>().isSuccess == false)
			{
				Vegetable[i].GetComponent<VegetableController_118_c3>().enableEdge.SetActive (true);
			}
			
		}		
	}
	void DisableVegetableEffect()
	{
		for(int i=0; i<Vegetable.Length;i++)
		{
			if(Vegetable[i].GetComponent<VegetableController_118_c3>().isSuccess == false)
			{
				Vegetable[i].GetComponent<VegetableController_118_c3>().enableEdge.SetActive (false);
			}
		}
		handTouchEff.SetActive (false);
	}
	
	void Update () {
		
		// A click counts only while enableTouch is set; the timeScale check after the raycast
		// drops clicks while the game is paused.
		if(Input.GetMouseButtonDown(0) && enableTouch)
		{
			 ray = targetCamera.ScreenPointToRay (Input.mousePosition);
			 if (Physics.Raycast(ray, out hit))
			{
				if(Time.timeScale == 0)
					return;
				
				if(hit.transform.gameObject.tag == "MiniGameItem")
				{
					ClickVegetable(hit.transform.gameObject);
				}
				
			}
		}
		
		if(b_time)
		{
			// The fail countdown runs only while the player stands at a vegetable slot; at start
			// or end only the hint countdown runs.
			if(playerPos == Position.left || playerPos == Position.mid || playerPos == Position.right)
			{
				FailTimeCheck ();
			}
			WaitTimeCheck ();
		}
		
		if(isWalk)
		{
			cloudTrans.transform.position = new Vector3(player.transform.position.x+v3.x,
		                                player.transform.position.y+v3.y,
		                                    player.transform.position.z+v3.z );
			cloud.transform.position = cloudTrans.transform.position;		
		}
	}
	
	/// <summary>
	/// Fires waitActionItem's ActionStart once per waitTouchMax seconds until b_time is cleared;
	/// with waitTouchMax 5 that is at about 5 s, 10 s and so on.
	/// </summary>
	void WaitTimeCheck ()
	{
		waitTime-=Time.deltaTime;
		if( waitTime < 0 )
		{
			waitTime = waitTouchMax;
			waitActionItem.SendMessage ("ActionStart");
		}
				
	}
	
	
	void FailTimeCheck()
	{
		failwaitTime -= Time.deltaTime;
		if( failwaitTime < 0)
		{
			failwaitTime = failTouchMax;
			FailGame ();
		}
	}
	
	void FailGame()
	{
		failActionItem.SendMessage ("ActionStart");
		ShowFailGame ();
		WindTimeLong ();
	}
	
	
	/// <summary>
	/// Pushes the player off a vegetable slot: left goes back to start, right goes on to end, and
	/// mid picks one of the two, since Random.Range(0,2) on ints returns 0 or 1. The matching wind
	/// shows for 2 seconds. From start or end nothing moves, so Walk and failPos are skipped.
	/// </summary>
	void ShowFailGame()
	{
		GameObject failPos = null;
		switch (playerPos) {
		case Position.start:
			failPos = null;
			playerPos = Position.start;
			break;
		case Position.left:
			failPos = startPos;
			playerPos = Position.start;
			leftWind.SetActive (true);
			StartCoroutine (DisactiveWind(leftWind));
			break;
		case Position.mid:
			int random = Random.Range(0,2);
			if(random == 0)
			{
				failPos = startPos;
				playerPos = Position.start;
				leftWind.SetActive (true);
				StartCoroutine (DisactiveWind(leftWind));
			}
			else
			{
				failPos = endPos;
				playerPos = Position.end;
				rightWind.SetActive (true);
				StartCoroutine (DisactiveWind(rightWind));

			}			
			break;
		case Position.right:
			failPos = endPos;
			playerPos = Position.end;
			rightWind.SetActive (true);
			StartCoroutine (DisactiveWind(rightWind));
			break;
		case Position.end:
			failPos = null;
			playerPos = Position.end;
			break;
		default:
			Debug.LogError ("ShowFailGame!!!!!!playerPos : default ~~~~!!!!!");
			failPos = null;
			break;
		}
		
		if(failPos == null)
		{
			return;
		}
		else
		{
			Walk ();
			failPos.SetActive(true);
		}
	}
	
	IEnumerator DisactiveWind (GameObject wind)
	{
		yield return new WaitForSeconds (2.0f);
		wind.SetActive (false);
	}
	
	/// <summary>
	/// Runs after the third success: input is closed and the fail length is set long before
	/// endActionItem starts.
	/// </summary>
	void EndGame()
	{
		Debug.Log ("Game1 end");
		DisableTouch ();
		failTouchMax = 15f;
		failwaitTime = failTouchMax;
		endActionItem.SendMessage ("ActionStart");
	}
	
	void EndGamePos ()
	{
		playerPos = Position.start;
		player.transform.parent.gameObject.SetActive (true);
		player.transform.position = initPos.transform.position;
	}

	void ShowFx (GameObject veget) 
	{
		GameObject eff = Instantiate (change_effect) as GameObject;
		eff.transform.parent = change_effect.transform.parent;
		
		eff.SetActive(true);
		eff.transform.position = veget.transform.position;
	}
	
	/// <summary>
	/// Clicking the vegetable already chosen does nothing. ComparePosition must run before
	/// PlayVegetable is replaced, because it reads the current playerPos. The old vegetable's rain
	/// is switched off, which also resets its rain timer.
	/// </summary>
	void ClickVegetable( GameObject hitObj ) 
	{
		if(PlayVegetable == hitObj)
			return;
	
		DisableTouch ();
		ComparePosition (hitObj, true);
		if(PlayVegetable)
		{
			PlayVegetable.SendMessage ("SetRainning", false);
		}
		PlayVegetable = hitObj;
		gameSound[0].SendMessage("ActionStart");
		Debug.Log ("hit : " + PlayVegetable);
		hitObj.SendMessage ("ShowchooseEff");
		Walk ();
		PlayVegetable.GetComponent<VegetableController_118_c3>().playerPosition.SetActive(true);
	}
	
	/// <summary>
	/// Sets the turn direction and walk time from the slot distance, then moves playerPos to the
	/// vegetable's slot. Example: with the player at start (0) and the vegetable at right (3), pos
	/// &gt; curPos gives rotateAngle (0,-60,0) and tweenMoveTime 3 × moveTime = 6 with the default
	/// 2. On the same slot, rotateAngle is kept and tweenMoveTime is 0.
	/// </summary>
	void ComparePosition (GameObject hitObj, bool success)
	{
		int pos = (int)hitObj.GetComponent<VegetableController_118_c3>().vegetablePos;
		int curPos = (int)playerPos;
		
		if( pos > curPos ) 
		{
			rotateAngle = new Vector3(0, -60, 0);	
		}
		else if( pos < curPos )
		{
			rotateAngle = new Vector3(0, 60, 0);
		}
		
		if(success)
		{
			tweenMoveTime = Mathf.Abs(pos-curPos) * moveTime;
		}			
		else
		{
			tweenMoveTime = Mathf.Abs(pos-curPos) * failMoveTime;
		}		
			
		curPos = pos;
		playerPos = (Position)curPos;
	}

	/// <summary>
	/// Switches the Animator to the walk loop and sets isWalk so Update keeps the cloud on the
	/// player.
	/// </summary>
	void Walk()
	{
		Animator playerAnimate = player.GetComponent<Animator> ();
		playerAnimate.SetBool ("NextLoopAction", false);
		playerAnimate.SetBool ("LoopAction", true);
		playerAnimate.SetBool ("Action", false);
		
		playerAnimate.SetFloat ("LoopActionType", walkNum);
		playerAnimate.speed = 1.0f;
		isWalk = true;
	}
	void Idle()
	{
		Animator playerAnimate = player.GetComponent<Animator> ();
		playerAnimate.SetBool ("NextLoopAction", false);
		playerAnimate.SetBool ("LoopAction", true);
		playerAnimate.SetBool ("Action", false);
		playerAnimate.SetFloat ("LoopActionType", idleNum);
		isWalk = false;
	}
	
	void MovePlayer()
	{
	}
	
	/// <summary>
	/// Linear iTween move. The overload below also names an oncomplete message sent to v_fTarget,
	/// so a method of that name must exist on the target.
	/// </summary>
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay,"easeType", iTween.EaseType.linear));
	}
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay,"easeType", iTween.EaseType.linear, "oncomplete", v_fName, "oncompletetarget", v_fTarget));
	}
	
	public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay)
	{
		iTween.RotateTo(v_obj, iTween.Hash("x", v_angle.x, "y", v_angle.y, "z", v_angle.z, "easeType", iTween.EaseType.linear, "time", v_time, "delay", v_delay));
	}
	
	public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.RotateTo(v_obj, iTween.Hash("x", v_angle.x, "y", v_angle.y, "z", v_angle.z, "easeType", iTween.EaseType.linear, "time", v_time, "delay", v_delay, "oncomplete", v_fName, "oncompletetarget", v_fTarget));
	}
	
	
	/// <summary>
	/// Turns the player to y -25 over half of rotateTime, idles, and starts rain on PlayVegetable,
	/// which must already have been set by ClickVegetable.
	/// </summary>
	void StartGrowing() {
		ITweenRotate(player, new Vector3(0, -25, 0), rotateTime / 2, 0f);
		Idle ();
		PlayVegetable.SendMessage ("SetRainning", true);
		Debug.Log ("StartGrowing!!!!!!!!!!!!!");
	}
	
	void TurnOrigin() {
		ITweenRotate(player, new Vector3(0, -25, 0), rotateTime / 2, 0f);
		Idle ();
		EnableTouch();	
	}
	
	
	/// <summary>
	/// PlayVegetable is cleared so any vegetable can be picked next, and the third call ends the
	/// game.
	/// </summary>
	void SuccessGrow()
	{
		successActionItem.SendMessage ("ActionStart");
		PlayVegetable = null;
		successCount++;
		Debug.Log ("SuccessGrow!! " + successCount);
		if(successCount >= 3)
		{
			EndGame();
		}
	}
	
	
	/// <summary>
	/// The fail countdown drops to 3.5 seconds and the cloud sound object is shown.
	/// </summary>
	void WindTimeShort()
	{
		cloudSound.SetActive (true);
		
		failTouchMax = 3.5f;
		failwaitTime = failTouchMax;
	}
	
	
	void WindTimeLong()
	{
		failTouchMax = 15f;
		failwaitTime = failTouchMax;
	}
	
	/// <summary>
	/// Turns off every vegetable's collider, finished or not; EnableVegetableCollider brings back
	/// only the unfinished ones.
	/// </summary>
	void DisableVegetableCollider()
	{
		for(int i=0; i<Vegetable.Length;++i)
		{
			Vegetable[i].collider.enabled = false;
		}
	}
	void EnableVegetableCollider()
	{
		for(int i=0; i<Vegetable.Length;++i)
		{
			if(Vegetable[i].GetComponent<VegetableController_118_c3>().isSuccess == false)
			{	Vegetable[i].collider.enabled = true;	}
		}
	}
}
