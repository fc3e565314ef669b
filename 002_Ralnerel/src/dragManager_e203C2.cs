/*
 * Runs a press-and-release throwing game: a press on a "Respawn"-tagged object nudges it back, and
 * the release point picks a waypoint path that a new copy of movebar follows through iTween.
 * Update runs input while bStart is set and an idle countdown while bTime is set. Each throw goes
 * through InputListener2, BarAction, CompleteAction and NextTurn in that order. colNum, bSuccess
 * and hitDownObj carry the throw's state between these steps, and NextTurn resets them.
 */
using UnityEngine;
using System.Collections;

public class dragManager_e203C2 : MonoBehaviour {
	
	public Camera cam;
	private Ray ray;
	private RaycastHit hit;

	private bool bSuccess;
	public bool bStart;

	//タッチのスタート
	private bool bTime = false;
    //タッチの可否
	private bool bclick;
    //制限時間
	private float limitTime;

	public GameObject movebar;
	public GameObject[] successCol;
	public GameObject[] failCol;
	public GameObject[] objEnterPath;
	/// <summary>
	/// Index into objEnterPath for the current throw; -1 means no target has been chosen yet.
	/// </summary>
	private int colNum = -1;

	/// <summary>
	/// One flag per successCol entry, set once that target has been scored.
	/// </summary>
	private bool[] bSuccessCheck;
	private int successCnt = 0;
	private Vector3 hitOriginPos;
	private Vector3 objOriginPos;
	private Transform effTrans; 

	//待つのハンド
	public GameObject[] waitHandEff;
    //待つダイアログ
	public GameObject touchDialog;
    //失敗時のダイアログ
	public GameObject[] failDialog;
    //待つ時のダイアログ
	public GameObject[] waitDialog;
	private GameObject hitDownObj;
	private GameObject hitUpObj;
    //ゴール座標の親
	public GameObject completeScene;
	//puthスピード
	public float waitTime = 5f;
	public float pathTime = 0.5f;
	public float deactiveTime = 0.3f;
	public float pullScale = 0.1f;
    //サウンド
	public AudioSource successSE;
	public AudioSource throwSE;
	public LookAtMoveDirection_231 directMgr;	

	private GameObject clone;

	void Start () {
		limitTime = waitTime;
		objOriginPos = movebar.transform.position;
		bSuccessCheck = new bool[successCol.Length];
        //移動するぼうきクローン
		MakeClone();
	}
    //入力あればヒットメソッド呼ぶ
	void Update () {
		if(bStart){
			InputListener2();
		}
		
		if(bTime){
			TimeCheck();
		}
	}
	void MakeClone(){
		clone = (GameObject)Instantiate(movebar, objOriginPos, Quaternion.Euler (303.7f, 90, 180));
		if(clone != null){ 
			clone.SetActive(true);
		}
	}
	void InputListener2(){
		if(SHGameBase.GetTouch(cam, out ray)){
			// A counted press clears bclick, so later presses are ignored until ClickEnable or
			// ClickDisable sets it again.
			if(bclick && Physics.Raycast(ray, out hit, 100) && hit.transform.gameObject.tag == "Respawn"){
				bclick = false;
				bTime = false;
				hitDownObj = hit.transform.gameObject;
				
                hitOriginPos = hitDownObj.transform.position;
				// Moves the pressed object by pullScale along -x; hitOriginPos lets the release
				// put it back.
				hitDownObj.transform.position =  new Vector3(hitDownObj.transform.position.x - pullScale, hitDownObj.transform.position.y, hitDownObj.transform.position.z);		
				hitDownObj.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				//タッチダイアログON
				touchDialog.SetActive(true);
				limitTime = waitTime;
				for(int i = 0; i < waitHandEff.Length; i++){
					waitHandEff[i].SetActive(false);
				}
			}
		}
		if(SHGameBase.GetTouchRelease(cam, out ray) && hitDownObj != null){
			hitDownObj.SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
			hitDownObj.transform.position = hitOriginPos;
			if(Physics.Raycast(ray, out hit, 100)){
				hitUpObj = hit.transform.gameObject;
				// Success targets map to colNum 0 to n-1, where n is successCol.Length. A target
				// already scored maps to i + n, so it takes a failure path. Example: with n = 3,
				// hitting successCol[1] a second time gives colNum 4.
				for(int i = 0; i < successCol.Length; i++){	
					if(successCol[i] == hitUpObj){
						colNum = i;
						if(!bSuccessCheck[colNum]){
							bSuccess = true;
						}else{
							colNum = i + successCol.Length;
						}
					}
				}
				for(int i = 0; i < failCol.Length; i++){
					if(failCol[i] == hitUpObj){
						colNum = i + successCol.Length;
					}
				}
				// A release over no target uses path 7, so objEnterPath needs at least eight
				// entries.
				if(colNum != -1){
					BarAction();
				}else{
					colNum = 7;
					BarAction();
				}	
				ClickDisable();
			}
		}
    }

	void CollisionCheck(GameObject colObj){
		hitDownObj.rigidbody.isKinematic = false;
		hitDownObj.rigidbody.useGravity = true;
		colObj.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void BarAction(){
		if(bSuccess){
			for(int i = 0; i < successCol.Length; i++){
				successCol[i].collider.enabled = false;
				failCol[i].collider.enabled = false;
			}
		}
		// Waypoints are the children of the chosen objEnterPath entry, with the first swapped for
		// the clone's transform so the move starts where the copy sits. iTween then calls
		// CompleteAction on this object when the move ends.
		Transform[] variable = new Transform[objEnterPath[colNum].transform.childCount];
		for (int i=0; i<variable.Length; i++) {
			variable[i] = objEnterPath[colNum].transform.GetChild(i);
		}
		variable[0] = clone.transform;
		iTween.MoveTo(clone, iTween.Hash("path", variable, "time", pathTime, "easeType", iTween.EaseType.easeOutQuad, "oncomplete", "CompleteAction", "oncompletetarget",gameObject)); 
		throwSE.Play();
		effTrans = variable[variable.Length - 1];
	}

	IEnumerator CompleteAction(){
		if(bSuccess){
			successSE.Play();
			bSuccessCheck[colNum] = true;
			successCnt ++;
			GameObject.FindWithTag("UFO").SetActive(false);
		}else{
			// A miss shows the dust effect at the last waypoint and a random fail dialog, then
			// hides both the effect and the clone after deactiveTime seconds.
			GameObject eff = clone.transform.Find("wooden_bar_review_e203_throw/eff_broom_dust").gameObject;
			eff.transform.position = effTrans.position;
			eff.SetActive(true);
			failDialog[Random.Range(0, failDialog.Length)].SetActive(true);
			yield return new WaitForSeconds(deactiveTime);
			clone.transform.Find("wooden_bar_review_e203_throw/eff_broom_dust").gameObject.SetActive(false);
			clone.SetActive(false);
		}
		NextTurn();
	}

	void NextTurn(){
		// The game ends once every success target has been scored. Otherwise only a success
		// re-enables input here; after a miss, bStart stays false as ClickDisable left it.
		if(successCnt == successCol.Length){
			completeScene.SetActive(true);
		}else{
			if(bSuccess){
				ClickEnable();
			}
			bSuccess = false;
			hitDownObj = null;
			colNum = -1;
			for(int i = 0; i < successCol.Length; i++){
				successCol[i].collider.enabled = true;
				failCol[i].collider.enabled = true;
			}
			MakeClone();
		}
	}

	void LookAtInit(){
		directMgr.isLookAtMoveDirection = true;
	}

	void TimeCheck(){
		limitTime -= Time.deltaTime;
		// Fires each time the countdown passes zero and restarts it, so the hands and a random
		// wait dialog reappear every waitTime seconds without a press.
		if(bTime && limitTime < 0){
			limitTime = waitTime;
			for(int i = 0; i < waitHandEff.Length; i++){
				waitHandEff[i].SetActive(true);
			}
			
			waitDialog[Random.Range(0, waitDialog.Length)].SetActive(true);
		}
	}
    void ClickEnable()
    {
        bStart = true;
        bclick = true;
        bTime = true;
    }
	void ClickDisable(){
		bStart = false;
		bclick = true;
		bTime = false;
	}
}
