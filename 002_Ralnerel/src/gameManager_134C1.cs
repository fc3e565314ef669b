/*
 * Runs a tap-the-flyer minigame. Every crowTime seconds while bMoveCrow is true, three clones of
 * allObjs' children are spawned at distinct crowPos points and tweened along x, and each clone is
 * destroyed when its tween ends. Tapping a "CollisionBox" or "MiniGameItem" object pauses spawning
 * and all tweens, plays its animation and shows a star. SuccessCheck then either finishes after
 * six successes or resumes play through ReStart. The flying map links each live clone to the child
 * it was copied from.
 */
using UnityEngine;
using System.Collections.Generic;

public class gameManager_134C1 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	private Vector3 hitObjPos;
	public bool bMoveCrow;
	private float limitTime;
	private float limitTime2;
	private float xValue;
	private int successCnt;
	private GameObject hitObj;
	
	public Camera cam;
	public bool bStart;
	public bool bTime;
	public GameObject pritevio;
	public Transform[] crowPos;
	public GameObject[] wrongObj;
	public GameObject allObjs;
	public GameObject selectObj;
	public GameObject[] objs;
	public GameObject star;
	public GameObject starScene;
	public GameObject waitAction;
	public GameObject completeAction;
	public GameObject handEff;
	public AudioSource clickSE;
	public AudioSource wingSE;
	
	public float max = -7;
	public float min = -12;
	
	private int[] randomPosNum = new int[3];
	/// <summary>
	/// randomCrowRightNum needs a slot for every objs entry (nine here), and randomCrowWrongNum one
	/// for every wrongObj entry (three).
	/// </summary>
	private int[] randomCrowRightNum = new int[9];
	private int[] randomCrowWrongNum = new int[3];
	/// <summary>
	/// Tween durations in seconds, chosen per clone slot through randomCrowWrongNum, so its values
	/// must stay below 3.
	/// </summary>
	public float[] mTime = new float[]{7.0f, 8.0f, 6.0f};
	private GameObject[] clone = new GameObject[3];
	private Dictionary<GameObject, GameObject> flying = new Dictionary<GameObject, GameObject>();
	private bool bClick = true;

	public float waitTime = 5.0f;
	public float crowTime = 1.0f;
	public float crowSpeed = 0.01f;
	
	void Start () {
		limitTime = waitTime;
		limitTime2 = 0.0f;
		SetRandomCrowRigntNum();
		SetRandomCrowWrongNum();
	}
	
	void Update () {
		if(bStart && bClick) {
			ClickCheck();
		}
		
		if(bTime) {
			TimeCheck();
		}
		
		if(bMoveCrow) {
			SetCrowPos();
		}
	}
	
	/// <summary>
	/// Draws distinct indices: if a draw equals an earlier entry, i steps back and the slot is
	/// redrawn. This ends only if the pool is at least as large as the array, so crowPos needs
	/// three or more points. For example, draws 2, 2, 0, 4 yield 2, 0, 4.
	/// </summary>
	private void SetRandomPosNum() {
		for(int i=0; i<randomPosNum.Length; i++) {
			randomPosNum[i] = Random.Range(0, crowPos.Length);
			for(int j=0; j<i; j++)
				if(randomPosNum[i] == randomPosNum[j]) {
					i--;
					break;
				}
		}
	}
	
	/// <summary>
	/// Uses the same distinct-draw method, one slot per objs entry; with n entries this gives a
	/// random ordering of 0..n-1.
	/// </summary>
	private void SetRandomCrowRigntNum() {
		for(int i=0; i<objs.Length; i++) {
			randomCrowRightNum[i] = Random.Range(0, objs.Length);
			for(int j=0; j<i; j++)
				if(randomCrowRightNum[i] == randomCrowRightNum[j]) {
					i--;
					break;
				}
		}
	}
	
	/// <summary>
	/// Runs only in Start, so each clone slot keeps the same tween duration in every wave. Slots
	/// beyond wrongObj.Length stay 0.
	/// </summary>
	private void SetRandomCrowWrongNum() {
		for(int i=0; i<wrongObj.Length; i++) {
			randomCrowWrongNum[i] = Random.Range(0, wrongObj.Length);
			for(int j=0; j<i; j++)
				if(randomCrowWrongNum[i] == randomCrowWrongNum[j]) {
					i--;
					break;
				}
		}
	}
	
	private void CreateObj() {
		// Rebuilt each wave from allObjs' current children, so a template destroyed after a tap
		// drops out of later waves.
		objs = new GameObject[allObjs.transform.childCount];
		
		for(int i=0; i<allObjs.transform.childCount; i++) {
			objs[i] = allObjs.transform.GetChild(i).gameObject;
		}
	}

	private void SetCrowPos() {
		limitTime2 -= Time.deltaTime;
		
		// limitTime2 starts at 0, so the first wave spawns on the first frame bMoveCrow is true.
		if(limitTime2 < 0) {
			limitTime2 = crowTime;
			SetRandomPosNum();
			CreateObj();
			SetRandomCrowRigntNum();
			
			for(int i=0; i<clone.Length; i++) {
				wingSE.Play();
				
				clone[i] = Instantiate(objs[randomCrowRightNum[i]], 
										crowPos[randomPosNum[i]].position,
										Quaternion.Euler(0, 270, 0)) as GameObject;
				if( clone[i] != null) {
					clone[i].SetActive(true);
					flying[clone[i]] = objs[randomCrowRightNum[i]];
				}
				
				// Clones at spawn points 0 and 1 face 270° and fly toward min. The others are
				// turned to 90° and fly toward max. The finished clone is passed back to
				// DisableClone.
				if(randomPosNum[i] == 0 || randomPosNum[i] == 1) {
					iTween.MoveTo(clone[i], iTween.Hash("x", min
							, "time", mTime[randomCrowWrongNum[i]]
							, "easeType", iTween.EaseType.linear
							, "oncomplete", "DisableClone"
							, "oncompletetarget", gameObject
							, "oncompleteparams", clone[i]));
				}
				else {
					clone[i].transform.rotation = Quaternion.Euler(0, 90, 0);
					iTween.MoveTo(clone[i], iTween.Hash("x", max
							, "time", mTime[randomCrowWrongNum[i]]
							, "easeType", iTween.EaseType.linear
							, "oncomplete", "DisableClone"
							, "oncompletetarget", gameObject
							, "oncompleteparams", clone[i]));
				}
			}
			
			bMoveCrow = true;
		}
	}
	
	/// <summary>
	/// iTween calls this with the clone when its tween ends; the clone is removed from flying
	/// before it is destroyed.
	/// </summary>
	private void DisableClone(GameObject obj) {
		flying.Remove(obj);
		Destroy(obj, 0);
	}
	
	private void MoveCrow() {
	}

	private void ClickCheck() {
		// bClick is cleared on a hit, which blocks further taps until ReStart.
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100f)) {
			if(hit.transform.gameObject.tag == "CollisionBox") {	
				bClick = false;
				wingSE.Pause();
				clickSE.Play();
				bTime = false;
				bMoveCrow = false;
				limitTime = waitTime;
				handEff.SetActive(false);
				
				hitObj = hit.transform.gameObject;
				hitObjPos = hitObj.transform.position;
				
				hitObj.collider.enabled = false;
				
				// When the tapped object is a clone's first child, that clone's source template is
				// destroyed, so it stops appearing in later waves.
				foreach(KeyValuePair<GameObject, GameObject> f in flying) {
				    if(hitObj == f.Key.transform.GetChild(0).gameObject) {
						if(f.Value != null) {
				  			Destroy(f.Value, 0);
						}
				    }
				}
				
				hitObj.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				// All flights pause while the tapped object animates; ReStart or the final success
				// resumes them.
				foreach(GameObject c in flying.Keys) {
					iTween.Pause(c);
				}
				
				Animator animator = hitObj.GetComponent(typeof(Animator)) as Animator;
				star.transform.position = hitObjPos;
				star.transform.position = star.transform.position + new Vector3(0,0.2f, -0.3f);
				star.SetActive(true);
				starScene.SetActive(true);
				
				animator.SetBool("Action", true);
				animator.SetFloat("LoopActionType", 0f);
				
				bStart = false;
			}
			
			else if(hit.transform.gameObject.tag == "MiniGameItem") {
				// This path matches the "CollisionBox" one except that wingSE keeps playing and no
				// template is destroyed.
				bClick = false;
				clickSE.Play();
				bTime = false;
				bMoveCrow = false;
				limitTime = waitTime;
				handEff.SetActive(false);
				
				hitObj = hit.transform.gameObject;
				hitObjPos = hitObj.transform.position;
				
				hitObj.collider.enabled = false;
				
				hitObj.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				foreach(GameObject c in flying.Keys) {
					iTween.Pause(c);
				}
				
				Animator animator = hitObj.GetComponent(typeof(Animator)) as Animator;
				star.transform.position = hitObjPos;
				star.transform.position = star.transform.position + new Vector3(0,0.2f, -0.3f);
				star.SetActive(true);
				starScene.SetActive(true);
				
				animator.SetBool("Action", true);
				animator.SetFloat("LoopActionType", 0f);
				
				bStart = false;
			}
		}
	}

	private void SuccessCheck() {
		
		successCnt++;
		
		// On the sixth success the flights resume, but taps and the idle hint stay off.
		if(successCnt == 6) {
			foreach(GameObject c in flying.Keys) {
				iTween.Resume(c);
			}
			
			completeAction.SetActive(true);
			
			bStart = false;
			bTime = false;
		}
		else {
			StartCoroutine("ReStart");
		}
	}
	
	private void TimeCheck() {
		limitTime -= Time.deltaTime;
		
		// After waitTime seconds without a tap, the hand hint shows and waitAction receives
		// ActionStart. A tap resets the countdown.
		if(bTime && limitTime < 0) {
			limitTime = waitTime;
			handEff.SetActive(true);
			waitAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Restores every flag a tap cleared and resumes the flights and wing sound.
	/// </summary>
	private void ReStart() {
		wingSE.Play();
		
		foreach(GameObject c in flying.Keys) {
			iTween.Resume(c);
		}
		
		bMoveCrow = true;
		bClick = true;
		bStart = true;
		bTime = true;
	}
	
	private void ClickEnable() {
		bStart = true;
		bTime = true;
		bMoveCrow = true;
		handEff.SetActive(true);
	}
	
	private void ClickDisable() {
		bStart = false;
		bTime = false;
	}
	
	private void MoveDisable() {
		bMoveCrow = false;
	}
}
