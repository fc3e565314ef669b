/*
 * Runs the round-based stacking game. Each round clones the postBox template, a tap drives the
 * push stick, and the box reports back through SuccessProcess or FailProcess, which start the next
 * round via MakePostBox. Only successes raise gamePlayCnt; once it equals gamePlayNum, MakePostBox
 * sends the boots box to the stick and EndGame deactivates this object. Touch is disabled on each
 * tap and re-enabled when the stick returns, and enabling it also starts the 10-second idle timer
 * for a wait scene. CartStackTop is shared with the boxes, which read it to judge a landing and
 * replace it after stacking.
 */
using UnityEngine;

public class PostBoxGetGameCon_226_C3 : MonoBehaviour {
	
	public GameObject postBox;
	public GameObject bootsPostBox;
	public GameObject cart;
	public GameObject conveyorBelt;
    public GameObject pushStick;
	public GameObject touchBottom;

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
	public AudioSource touchSound;
	public AudioSource conveyorBeltSound;
	
	public Camera cam;

	/// <summary>
	/// Holds the cart in the tutorial, then the most recently stacked box.
	/// </summary>
	private GameObject cartStackTop;
	private GameObject postBoxClone;
	private GameObject touchInduceEffClone;

	private bool isTouchEnable;
	
	/// <summary>
	/// The tutorial success counts, so the default of 6 means five more successes after the
	/// tutorial.
	/// </summary>
	public int gamePlayNum = 6;
	private int gamePlayCnt;
	
	private bool  isTutorial = true;
	private float pushStickMoveByZ = -1.2f;
	private float pushStickMoveTime = 0.25f;
	private float pushStickWaitTime = 0.15f;
	private float cartMoveTime = 0.3f;
	/// <summary>
	/// float.MaxValue disarms the idle check, since MaxValue + 10 never falls below Time.time.
	/// </summary>
	private float checkTime = float.MaxValue;
	
	private float cartMovePosX;
	private Vector3 cartOriginPos;
	
	public GameObject CartStackTop {
		get {
			return cartStackTop;
		}
		set {
			cartStackTop = value;
		}
	}
	
	public float CartMovePosX {
		get {
			return cartMovePosX;
		}
	}
	
	// Use this for initialization
	void Start () {
		cartOriginPos = cart.transform.parent.position;
		tutorialStartScene.SetActive (true);
		MakePostBox ();
	}
	
	// Update is called once per frame
	void Update () {
		// A tap counts only while touch is enabled. Disabling it at once blocks repeat taps until
		// the stick is back.
		if (Input.GetMouseButtonDown (0) && isTouchEnable){
			touchSound.Play();
			StopWaitScene ();
            SetIsTouchDisable();
            PushPostBox();
		}
		PlayWaitScene ();
	}

    void MakePostBox() {
        // Reached after the last success. Touch stays off because SetIsTouchEnable also refuses
        // once the count is full.
        if (gamePlayCnt == gamePlayNum) {
            SetIsTouchDisable();
            bootsPostBox.SetActive(true);
            iTween.MoveTo(bootsPostBox, iTween.Hash("x", pushStick.transform.position.x, "time", 2f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "EndGame", "oncompletetarget", this.gameObject));
            endScene.SetActive(true);
		    return;
	    }
        
        // Outside the tutorial the box is carried by the belt force in its own collision handling,
        // so no tween is started here.
        TurnOnConveyorBelt();
        postBoxClone = Instantiate(postBox, postBox.transform.position, postBox.transform.rotation) as GameObject;
		postBoxClone.SetActive (true);

		if(isTutorial) {
            // The first box of a run must land on the cart itself.
            cartStackTop = cart;
            postBoxClone.GetComponent<PostBoxCon_226_C3>().IsTutorial = true;
			iTween.MoveTo(postBoxClone, iTween.Hash("x", pushStick.transform.position.x, "speed", 3f,
		      		"easetype", iTween.EaseType.easeInSine, "oncomplete", "TutorialGameStart", "oncompletetarget", this.gameObject ));
		}
    }
	
	void PushPostBox(){
        // The stick moves 1.2 toward -z in 0.25 s, starting at once because the first delay is
        // multiplied by zero. After 0.4 s (0.25 move plus 0.15 wait) it returns in 0.125 s and
        // re-enables touch.
        iTween.MoveBy(pushStick, iTween.Hash("z", pushStickMoveByZ, "time", pushStickMoveTime, "delay", (pushStickMoveTime + pushStickWaitTime) * 0, "easetype", iTween.EaseType.easeInSine, "space", Space.World));
        iTween.MoveBy(pushStick, iTween.Hash("z", -pushStickMoveByZ, "time", pushStickMoveTime / 2f, "delay", (pushStickMoveTime + pushStickWaitTime) * 1, "easetype", iTween.EaseType.easeInSine, "space", Space.World, "oncomplete", "SetIsTouchEnable", "oncompletetarget", this.gameObject));
	}
	
	void GameStart(){
		startScene.SetActive (true);
		MakePostBox ();
	}
	
	void TutorialGameStart(){
		TurnOffConveyorBelt ();
        SetIsTouchEnable();
	}
	
	void SuccessProcess(){
		successSound.Play ();
		// Failures never raise the count, so a run needs gamePlayNum successes.
		gamePlayCnt ++;
        if (isTutorial) {
			// No new box is made in this branch; the tutorial end scene is shown instead.
			isTutorial = false;
			tutorialEndScene.SetActive(true);
		}
		else {
			successScenes [Random.Range (0, successScenes.Length)].SetActive (true);
			MakePostBox ();
		}
	}
	
	void FailProcess(){
		failSound.Play ();
		failScenes [Random.Range (0, failScenes.Length)].SetActive (true);
		MakePostBox ();
	}
	
	void PlayWaitScene () {
		// Fires once, 10 s after touch was enabled without a tap, then disarms itself.
		if(checkTime + 10 < Time.time) {
			checkTime = float.MaxValue;
			waitScenes [Random.Range (0, waitScenes.Length)].SetActive (true);
		}
	}
	
	void StopWaitScene () {
		foreach(GameObject scene in waitScenes) {
			if(scene.activeSelf) {
				scene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
				// Only the first active wait scene is ended, and the audio of each of its step
				// actors is stopped.
				foreach(CutsceneStep step in scene.GetComponent<CutsceneMgr>().steps) {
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
		// The guard keeps at most one guide effect alive at a time.
		if ( touchInduceEffClone == null ) {
			touchInduceEffClone = Instantiate (touchInduceEff, touchInduceEff.transform.position, touchInduceEff.transform.rotation) as GameObject;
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
        // Once the count is full, touch stays disabled and no guide is shown.
        if (gamePlayCnt != gamePlayNum)
        {
            isTouchEnable = true;
            SetCheckTimeNow();
			SetTouchInduceEff ();
		}
	}
	
	void SetIsTouchDisable () {
		isTouchEnable = false;
        SetCheckTimeFloatMax();
		OffTouchInduceEff ();
	}

	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	void SetCheckTimeFloatMax()
	{
		checkTime = float.MaxValue;
	}

	void EndGame()
	{
        TurnOffConveyorBelt();
        gameObject.SetActive(false);
	}
}
