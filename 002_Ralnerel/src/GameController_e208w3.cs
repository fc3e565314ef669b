/*
 * Routes game phases and touches to three kinds of ball. GameSpawn records the current kind and
 * clones each template of that kind, one every 0.3 s, into a parallel slot array. While
 * isTouchAble is set, Update raycasts the first beginning touch into the scene and sends
 * ActionStart to the ball it hits. overTime sends ActionStart to every clone of the current kind
 * that is still live, then clears the kind. The Preview and Game messages only toggle isTouchAble,
 * which gates Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameController_e208w3 : MonoBehaviour {
	public Camera touchCam;
	public Transform[] Pos_Spawn;
	public GameObject[] Catch_ball;
	public GameObject[] Hit_Ball;
	public GameObject[] Throw_Ball;
	
	/// <summary>
	/// Each array is index-parallel to its template array: slot i holds the live clone of template
	/// i, or null.
	/// </summary>
	public GameObject[] temp_CatchBall;
	public GameObject[] temp_HitBall;
	public GameObject[] temp_ThrowBall;
	private string currentGameName;
	private static Dictionary<string, int> boj;
	private static Dictionary<string, int> bok;
	private static Dictionary<string, int> bol;
	
	bool isTouchAble = true;
	// Use this for initialization
	void Start () {
		// The slot arrays are sized here, so GameSpawn and overTime depend on Start having run
		// first.
		temp_CatchBall = new GameObject[Catch_ball.Length];
		temp_HitBall = new GameObject[Hit_Ball.Length];
		temp_ThrowBall = new GameObject[Throw_Ball.Length];
	}
	void PreviewSpawn(string BallName){
		
	}
	void PreviewStart(){
		isTouchAble = true;
	}
	void PreviewEnd(){
		isTouchAble = false;
	}
	void GameSpawn(string BallName){
		currentGameName = BallName;
		StartCoroutine(Scheduler_Spawn(BallName));
	}
	/// <summary>
	/// For each slot, the coroutine destroys the previous clone, waits 0.3 s, then clones the
	/// template and copies its name, parent and position. With three templates, the clones appear
	/// at 0.3, 0.6 and 0.9 s.
	/// </summary>
	IEnumerator Scheduler_Spawn(string BallName){
		switch(BallName){
		case "Catch":
			for(int i=0; i<Catch_ball.Length; i++){
				if(temp_CatchBall[i] != null){
					Destroy (temp_CatchBall[i]);
					temp_CatchBall[i] = null;
				}
				
				yield return new WaitForSeconds(0.3f);
				temp_CatchBall[i] = Instantiate(Catch_ball[i]) as GameObject;
				// Instantiate appends "(Clone)" to the name, and touchBegan switches on the name,
				// so the template name must be restored.
				temp_CatchBall[i].name = Catch_ball[i].name;
				temp_CatchBall[i].transform.parent = Catch_ball[i].transform.parent;
				temp_CatchBall[i].transform.position = Catch_ball[i].transform.position;
				// Activating the clone here makes it live even if the template itself is kept
				// inactive.
				temp_CatchBall[i].SetActive(true);
			}
			break;
		case "Hit":
			for(int i=0; i<Hit_Ball.Length; i++){
				if(temp_HitBall[i] != null){
					Destroy (temp_HitBall[i]);
					temp_HitBall[i] = null;
				}
				yield return new WaitForSeconds(0.3f);
				temp_HitBall[i] = Instantiate(Hit_Ball[i]) as GameObject;
				temp_HitBall[i].name = Hit_Ball[i].name;
				temp_HitBall[i].transform.parent = Hit_Ball[i].transform.parent;
				temp_HitBall[i].transform.position = Hit_Ball[i].transform.position;
				temp_HitBall[i].SetActive(true);
			}
			break;
		case "Throw":
			for(int i=0; i<Throw_Ball.Length; i++){
				if(temp_ThrowBall[i] != null){
					Destroy (temp_ThrowBall[i]);
					temp_ThrowBall[i] = null;
				}
				yield return new WaitForSeconds(0.3f);
				temp_ThrowBall[i] = Instantiate(Throw_Ball[i]) as GameObject;
				temp_ThrowBall[i].name = Throw_Ball[i].name;
				temp_ThrowBall[i].transform.parent = Throw_Ball[i].transform.parent;
				temp_ThrowBall[i].transform.position = Throw_Ball[i].transform.position;
				temp_ThrowBall[i].SetActive(true);
			}
			break;
		}
	}
	void overTime(){
		StartCoroutine(Scheduler_overTime());
	}
	/// <summary>
	/// Null slots are skipped without waiting, and each live clone adds a 0.3 s step. Clearing
	/// currentGameName afterwards makes a repeated overTime match no case and do nothing.
	/// </summary>
	IEnumerator Scheduler_overTime(){
		switch(currentGameName){
		case "Catch":
			for(int i=0; i< temp_CatchBall.Length; i++){
				if(temp_CatchBall[i] != null){
					yield return new WaitForSeconds(0.3f);
					// A clone that has already finished and destroyed itself compares equal to
					// null above and is not sent anything.
					temp_CatchBall[i].GetComponent<CatchBall_e208w3> ().SendMessage("ActionStart");
					temp_CatchBall[i] = null;
				}
			}
			currentGameName = String.Empty;
			break;
		case "Hit":
			for(int i=0; i< temp_HitBall.Length; i++){
				if(temp_HitBall[i] != null){
					yield return new WaitForSeconds(0.3f);
					temp_HitBall[i].GetComponent<HitBall_e208w3>().SendMessage("ActionStart");
					temp_HitBall[i] = null;
				}
			}
			currentGameName = String.Empty;
			break;
		case "Throw":
			for(int i=0; i< temp_ThrowBall.Length; i++){
				if(temp_ThrowBall[i] != null){
					yield return new WaitForSeconds(0.3f);
					temp_ThrowBall[i].GetComponent<ThrowBall_e208w3>().SendMessage("ActionStart");
					temp_ThrowBall[i] = null;
				}
			}
			currentGameName = String.Empty;
			break;
		}
	}
	void GameStart(){
		isTouchAble = true;
	}
	void GameLock(){
		isTouchAble = false;
	}
	
	void GameEnd(){
		isTouchAble = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		// While a phase is locked, every touch is ignored.
		if(isTouchAble == false){
			return;
		}
		if(Input.touchCount>0){
			// Only the first touch in the Began or Ended phase is handled each frame, because
			// either branch breaks out of the loop.
			for(int i=0;i<Input.touchCount;i++){
				Touch touch = Input.GetTouch(i);
				
				if(touch.phase == TouchPhase.Began){
					touchBegan(touch.position);
					break;
				}else if(touch.phase == TouchPhase.Ended){
					touchRelease(touch.position);
					break;
				}
			}
		}
		
	}
	
	void touchBegan(Vector3 position){
		GameObject touchObject = GetTouchObject(position);
		if(touchObject != null){
			// The collider is disabled first so that a second tap cannot hit the same ball and
			// restart its sequence.
			touchObject.collider.enabled = false;
			switch(touchObject.name){
			case "Catch":
				CatchBall_e208w3 CatchObject = touchObject.GetComponent<CatchBall_e208w3>();
				CatchObject.SendMessage("ActionStart");
				break;
			// Hit balls are matched by the name "Hiting", so Hit templates must carry that exact
			// name, which their clones copy.
			case "Hiting":
				HitBall_e208w3 HitObject = touchObject.GetComponent<HitBall_e208w3>();
				HitObject.SendMessage("ActionStart");
				break;
			case "Throw":
				ThrowBall_e208w3 ThrowObject = touchObject.GetComponent<ThrowBall_e208w3>();
				ThrowObject.SendMessage("ActionStart");
				break;
			}
		}
	}
	
	void touchRelease(Vector3 position){
		
	}
	
	GameObject GetTouchObject(Vector3 position){
		RaycastHit hit;
		GameObject returnObject = null;
		
		Ray ray = touchCam.ScreenPointToRay(position);
		
		// The distance is not limited. Only a collider tagged TouchAble counts, and because the
		// nearest hit decides, an untagged collider in front blocks a tagged one behind it.
		if(Physics.Raycast(ray.origin,ray.direction*10,out hit) && hit.collider.gameObject.tag.Equals("TouchAble")){
			returnObject = hit.collider.gameObject;
		}
		
		return returnObject;
	}
}
