/*
 * Runs an older game loop with several push sticks and a cart the player drives. Each round picks
 * a random stick other than the last, clones a box and tweens it to that stick. A raycast tap on
 * one of touchBottoms moves the cart under that button and lights its turnOnButton for 2 s. In the
 * tutorial only the button matching the chosen stick is accepted, and it fires the stick;
 * afterwards the stick fires by itself when the box arrives, so the cart must already be under it.
 * The box reports through SuccessProcess or FailProcess, and every second success the cart drives
 * off, drops its packages and returns before the next round. pushStickRanIndex is the shared
 * choice read by the tap handler, the guide effect and the button coroutine.
 */
using UnityEngine;
using System.Collections;

public class PostBoxGetGameCon_226_C3_old : MonoBehaviour {
	
	public GameObject postBox;
	public GameObject cart;
	public GameObject conveyorBelt;
	public GameObject[] pushSticks;
	public GameObject[] touchBottoms;
	public GameObject[] turnOnButtons;

	//Scenes
	public GameObject   tutorialStartScene;
	public GameObject   tutorialEndScene;
	public GameObject   startScene;
	public GameObject[] waitScenes;
	public GameObject[] failScenes;
	public GameObject[] successScenes;	
	public GameObject   endScene;

	public GameObject touchInduceEff;
	public Transform  cartShowUpPos;
	public Transform  cartReleasePackagesPos;
	public Transform[] touchInduceEffPositions;
	
	//Sounds
	public AudioSource successSound;
	public AudioSource failSound;
	public AudioSource[] pushSounds;
	public AudioSource touchSound;
	public AudioSource cartMoveSound;
	public AudioSource conveyorBeltSound;
	
	public Camera cam;

	private GameObject postBoxClone;
	/// <summary>
	/// Holds the last object hit by a tap; TurnOnOffButton reads it after its wait.
	/// </summary>
	private GameObject hitObj;
	private GameObject touchInduceEffClone;
	private Ray ray;
	private RaycastHit hit;

	private bool isTouchEnable;
	
	public int gamePlayNum = 6;
	private int gamePlayCnt;
	
	private bool isTutorial = true;
	/// <summary>
	/// Both start at int.MaxValue so the first random pick is always accepted.
	/// </summary>
	private int pushStickRanIndex = int.MaxValue;
	private int pushStickRanLastIndex = int.MaxValue;
	/// <summary>
	/// One stick stroke is 0.9 toward -z in 0.5 s, a 0.3 s wait, then the return in 0.25 s.
	/// </summary>
	private float pushStickMoveByZ = -0.9f;
	private float pushStickMoveTime = 0.5f;
	private float pushStickWaitTime = 0.3f;
	private float cartMoveTime = 0.3f;
	private float checkTime = float.MaxValue;
	
	private float cartMovePosX;
	private Vector3 cartOriginPos;
	
	public float CartMovePosX {
		get {
			return cartMovePosX;
		}
	}
	
	// Use this for initialization
	void Start () {
		// The cart's parent is what moves, and it comes back to this position after unloading.
		cartOriginPos = cart.transform.parent.position;
		tutorialStartScene.SetActive (true);
		MakePostBox ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && isTouchEnable){
			ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				// Any raycast hit restarts the idle timer, even one that misses every button.
				SetCheckTimeNow();
				StopWaitScene ();
				hitObj = hit.transform.gameObject;
				for(int i =0; i<touchBottoms.Length; i++){
					if (hitObj == touchBottoms [i]) {
						// Stops any cart tween and removes it at once so a new tap can take over;
						// the MoveTo after it then finds no iTween and runs.
						iTween.Stop(cart.transform.parent.gameObject);
						foreach (iTween tween in cart.transform.parent.gameObject.GetComponents<iTween>()) {
							DestroyImmediate(tween);
						}
						if(isTutorial){
							// In the tutorial, only the button matching the chosen stick does
							// anything.
							if(hitObj == touchBottoms[pushStickRanIndex]){
								touchSound.Play();
                        
                                SetIsTouchDisable();
                                PushPostBox(pushStickRanIndex);
                                OffTouchInduceEff();
			                    // The earlier button coroutine is stopped and every button hidden,
			                    // so only the newly tapped one is lit.
			                    StopCoroutine("TurnOnOffButton");
                                for(int j = 0; j< turnOnButtons.Length; j++){
	                                turnOnButtons[j].SetActive(false);
                                }
                                StartCoroutine("TurnOnOffButton", i);
								// The cart's target x is the tapped button's x. The box script
								// reads it back through CartMovePosX to place itself.
								cartMovePosX = hitObj.transform.position.x;
								if(cart.transform.parent.gameObject.GetComponent<iTween>() == null) {
									iTween.MoveTo(cart.transform.parent.gameObject, iTween.Hash("x", cartMovePosX,"time",cartMoveTime,
								                                                            "easetype", iTween.EaseType.easeInSine));
								}
							}
						}else{
							touchSound.Play();
							OffTouchInduceEff();
							StopCoroutine("TurnOnOffButton");
							for(int j = 0; j< turnOnButtons.Length; j++){
								turnOnButtons[j].SetActive(false);
							}
							StartCoroutine("TurnOnOffButton", i);
							cartMovePosX = hitObj.transform.position.x;
							if(cart.transform.parent.gameObject.GetComponent<iTween>() == null){
								iTween.MoveTo(cart.transform.parent.gameObject, iTween.Hash("x", cartMovePosX,"time",cartMoveTime,
								                                                            "easetype", iTween.EaseType.easeInSine));
							}
						}
						break;
					}
				} 
			}	
		}
		PlayWaitScene ();
	}
	
	void MakePostBox() {
		// After the last success the end scene shows and this object deactivates, which also stops
		// its Update.
		if (gamePlayCnt == gamePlayNum) {
			endScene.SetActive(true);
			gameObject.SetActive(false);
			return;
		}
		TurnOnConveyorBelt ();
		postBoxClone = Instantiate (postBox, postBox.transform.position, postBox.transform.rotation) as GameObject;
		postBoxClone.SetActive (true);
		
		// Re-rolls until the index differs from the last round's, so the same stick never comes
		// twice in a row.
		while(true) {
			pushStickRanIndex = Random.Range(0, pushSticks.Length);
			if(pushStickRanIndex != pushStickRanLastIndex) {
				break;
			}
		}
		
		if(isTutorial) {
			iTween.MoveTo(postBoxClone, iTween.Hash("x", pushSticks[pushStickRanIndex].transform.position.x, "speed", 3f,
			                                        "easetype", iTween.EaseType.easeInSine, "oncomplete", "TutorialGameStart", "oncompletetarget", this.gameObject ));
		}
		else{
			// Outside the tutorial, touch opens while the box travels, giving the player time to
			// move the cart before PushPostBox fires on arrival.
			SetTouchInduceEff();
			SetIsTouchEnable ();
			iTween.MoveTo (postBoxClone, iTween.Hash ("x", pushSticks [pushStickRanIndex].transform.position.x, "speed", 3f,
			                                          "easetype", iTween.EaseType.easeInSine, "oncomplete", "PushPostBox", "oncompletetarget", this.gameObject, "oncompleteparams", pushStickRanIndex ));
		}
		// Remembered so the next round avoids this stick.
		pushStickRanLastIndex = pushStickRanIndex;
	}
	
	void PushPostBox(int index){
		TurnOffConveyorBelt ();
		// The first stroke starts at once and plays push sound 0. The return starts 0.8 s later
		// (0.5 move plus 0.3 wait) and lasts 0.25 s.
		iTween.MoveBy (pushSticks[index],iTween.Hash("z" , pushStickMoveByZ,"time",pushStickMoveTime,"delay", (pushStickMoveTime+pushStickWaitTime) * 0, 
		                                           "easetype", iTween.EaseType.easeInSine, "space", Space.World,"onstart", "PlayPushSound", "onstartparams", 0, "onstarttarget", this.gameObject));
		iTween.MoveBy (pushSticks[index],iTween.Hash("z" , -pushStickMoveByZ,"time",pushStickMoveTime/2, "delay", (pushStickMoveTime+pushStickWaitTime)*1, 
		                                           "easetype", iTween.EaseType.easeInSine, "space", Space.World));
	}
	
	void GameStart(){
		startScene.SetActive (true);
		SetIsTouchEnable ();
		MakePostBox ();
	}
	
	void TutorialGameStart(){
		TurnOffConveyorBelt ();
		SetTouchInduceEff();
		SetIsTouchEnable ();
	}
	
	void SuccessProcess(){
		successSound.Play ();
		gamePlayCnt ++;
		// An odd count ends the tutorial (count 1) or starts the next box. An even count, such as
		// 2, 4 or 6, first sends the cart to unload.
		if (gamePlayCnt % 2 == 1) {
			if(isTutorial) {
				isTutorial = false;
				tutorialEndScene.SetActive(true);
			}
			else {
				successScenes [Random.Range (0, successScenes.Length)].SetActive (true);
				MakePostBox ();
			}
		}
		else {
			successScenes [Random.Range (0, successScenes.Length)].SetActive (true);
			// The unload tween takes 0.3 s and calls ReleasePackages. The return tween waits 0.4
			// s, so it starts after the unload ends, and calls MakePostBox on arrival.
			iTween.MoveTo (cart.transform.parent.gameObject, iTween.Hash ("position", cartReleasePackagesPos.position, "time", cartMoveTime, "delay", 0f,
			                                                              "easetype", iTween.EaseType.easeInSine, "onstart", "PlayCartSound", "onstarttarget", this.gameObject, "oncomplete", "ReleasePackages", "oncompletetarget", this.gameObject));
			iTween.MoveTo (cart.transform.parent.gameObject, iTween.Hash ("position", cartOriginPos, "time", cartMoveTime, "delay", cartMoveTime * 1 + 0.1f,
			                                                              "easetype", iTween.EaseType.easeInSine, "onstart", "PlayCartSound", "onstarttarget", this.gameObject, "oncomplete", "MakePostBox", "oncompletetarget", this.gameObject));
		}
	}
	
	void FailProcess(){
		failSound.Play ();
		// The guide is removed first so SetTouchInduceEff in the next round can place a new one at
		// the new stick.
		OffTouchInduceEff ();
		failScenes [Random.Range (0, failScenes.Length)].SetActive (true);
		MakePostBox ();
	}
	
	IEnumerator TurnOnOffButton(int i){
		turnOnButtons [i].SetActive (true);
		yield return new WaitForSeconds(2f);
		turnOnButtons [i].SetActive (false);
		// The guide reappears only if rounds remain and the last tap was not on the chosen button,
		// so a wrong tap is followed by the hint again.
		if (gamePlayCnt != gamePlayNum && (hitObj != touchBottoms [pushStickRanIndex]) && i != pushStickRanIndex) {
			SetTouchInduceEff();
		}
	}
	
	void ReleasePackages() {
		for(int i=0; i < cart.transform.childCount; i++){
			// Destroy takes effect at the end of the frame, so the children stay in place while
			// the loop walks childCount.
			Destroy(cart.transform.GetChild(i).gameObject);
		}
		// The cart jumps to the show-up point here; the second tween in SuccessProcess then
		// carries it to its origin.
		cart.transform.parent.position = cartShowUpPos.position;
	}
	
	/// <summary>
	/// Called from the stroke's onstart with index 0.
	/// </summary>
	void PlayPushSound(int i){
		pushSounds [i].Play ();
	}
	void PlayCartSound(){
		cartMoveSound.Play ();
	}
	
	void PlayWaitScene () {
		if(checkTime + 10 < Time.time) {
			checkTime = float.MaxValue;
			waitScenes [Random.Range (0, waitScenes.Length)].SetActive (true);
		}
	}
	
	void StopWaitScene () {
		foreach(GameObject obj in waitScenes) {
			if(obj.activeSelf) {
				obj.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
				foreach(CutsceneStep step in obj.GetComponent<CutsceneMgr>().steps) {
					step.actor.audio.Stop();
				}
				break;
			}
		}
	}
	
	void TurnOnConveyorBelt () {
		conveyorBelt.animation.Play ();
		conveyorBeltSound.Play ();
	}
	void TurnOffConveyorBelt () {
		conveyorBelt.animation.Stop ();
		conveyorBeltSound.Stop ();
	}
	
	void SetTouchInduceEff () {
		if ( touchInduceEffClone == null ) {
			// The guide sits at the entry for the chosen stick, so touchInduceEffPositions needs
			// an entry for every stick index.
			touchInduceEffClone = Instantiate (touchInduceEff, touchInduceEffPositions[pushStickRanIndex].position, touchInduceEff.transform.rotation) as GameObject;
			touchInduceEffClone.SetActive(true);
		}
	}
	void OffTouchInduceEff () {
		if (touchInduceEffClone != null) {
			Destroy(touchInduceEffClone);
		}
		touchInduceEffClone = null;
	}
	
	void SetIsTouchEnable () {
		// Enabling touch also restarts the idle timer; callers place the guide effect themselves.
		isTouchEnable = true;
		SetCheckTimeNow();
	}
	
	void SetIsTouchDisable () {
		isTouchEnable = false;
		SetCheckTimeFloatMax();
	}


	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	void SetCheckTimeFloatMax()
	{
		checkTime = float.MaxValue;
	}
}
