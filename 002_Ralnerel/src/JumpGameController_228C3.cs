/*
 * Runs a tap-to-jump runner whose background stays frozen until StartGame; a three-stage tutorial
 * then pauses the scene and a spawned obstacle until the player acts. Update reads the mouse: a
 * tap starts PritevioJump and BootJump together. Once the game has started, or during the mud
 * stage, holding longer than 0.5 seconds switches to StartFlying, and releasing while flying
 * glides both characters back to the ground. Animators are steered through the LoopActionType
 * float and the LoopAction bool. Shared flags isJump, isFlying, isTouchStart, isTutorialActionKey
 * and isJumpBlock decide which input is accepted at any moment.
 */
using UnityEngine;
using System.Collections;

public class JumpGameController_228C3 : MonoBehaviour {

	public Animator GameDroa;
	public Animator GameBoot;
	public LoopBackgrounds background;


	public ObstructionCreator_228C3 obstructionCreator;
	private int gameCount=0;

	public AudioSource Snd_Jump;
	public AudioSource  Snd_JetBoos;

	/// <summary>
	/// Time.time at the press, used to measure how long the button has been held.
	/// </summary>
	float pressStartTime;
	float sinceTime;

	/// <summary>
	/// The inspector speed is saved in Start so pausing can set the speed to 0 and resuming can
	/// restore it.
	/// </summary>
	float originBgSpeed;

	/// <summary>
	/// Set only at the end of the tutorial. It enables landing on release and keeps taps from
	/// clearing isTutorialActionKey.
	/// </summary>
	bool isGameStart;
	/// <summary>
	/// Input gate for taps. During the tutorial, a coroutine waits for it to drop back to false as
	/// the sign that the player did the required action.
	/// </summary>
	bool isTutorialActionKey;
	bool isMudTutorial;	// mud speed 여부


	private bool isJump;
	private bool isFlying;

	private bool isTouchStart;
	
	public ParticleSystem[] PritevioBoostEff;
	public ParticleSystem[] BootBoostEff;

	public GameObject[] Guides;

	public int clearCount;

	public GameObject ActionCame;
	public Transform ZoomInPos;
	public Transform ZoomOutPos;

	public GameObject GuideHand;

	/// <summary>
	/// When true, Update ignores all input, including releases. ClearAction and ZoomIn set it, and
	/// only Guide_HandActive clears it.
	/// </summary>
	bool isJumpBlock;

	public Transform EndingPos;
	void Start () {
		originBgSpeed = background.speed;
		background.speed = 0;
	}

	void StartGame () {
		StartRun();
		background.speed = originBgSpeed;
		tutorialStart ();
	}

	void tutorialStart() {
		StartCoroutine ("tutorialScheduler");
	}

	/// <summary>
	/// Each stage spawns an obstacle and waits until it is near, then freezes the characters, the
	/// background and that obstacle's tween, and shows a guide. It later waits for the player
	/// before resuming. The obstacle's collider child is turned off so it can't register a hit
	/// during the tutorial.
	/// </summary>
	IEnumerator tutorialScheduler(){
		yield return new WaitForSeconds (0f);
		GameObject obs_Log = obstructionCreator.SpawnObstruction (1);
		obs_Log.transform.FindChild ("Collider_Log").gameObject.SetActive (false);
		yield return new WaitForSeconds (2.6f);
		StopAction ();
		background.speed = 0;
		iTween.Pause (obs_Log);
		Guides [0].SetActive (true);
		yield return new WaitForSeconds (7f);
		isTutorialActionKey = true;
		// Polls every frame. Stage one ends on a plain tap, because Update clears the flag
		// directly.
		do {
			yield return null;
		} while(isTutorialActionKey);
		background.speed = originBgSpeed;
		iTween.Resume (obs_Log);
		StartRun ();

		yield return new WaitForSeconds (2f);
		GameObject obs_Mud = obstructionCreator.SpawnObstruction (0);
		obs_Mud.transform.FindChild ("Collier_Mud").gameObject.SetActive (false);
		yield return new WaitForSeconds (2f);
		StopAction ();
		background.speed = 0;
		iTween.Pause (obs_Mud);
		Guides [1].SetActive (true);
		yield return new WaitForSeconds (8.5f);

		// With isMudTutorial set, a tap starts press timing instead of clearing the flag, so this
		// stage ends only when a hold reaches StartFlying.
		isMudTutorial = true;
		isTutorialActionKey = true;
		do {
			yield return null;
		} while(isTutorialActionKey);
		background.speed = originBgSpeed;
		iTween.Resume (obs_Mud);
		yield return new WaitForSeconds (5f);

		Guides [2].SetActive (true);
		StopAction ();
		background.speed = 0;
		yield return new WaitForSeconds (4f);
		// After the third guide and a 4 second pause, normal play begins and the obstruction
		// creator starts spawning on its own.
		isGameStart = true;
		isTutorialActionKey = true;
		StartRun ();
		background.speed=originBgSpeed;
		obstructionCreator.GameStart();
	}


	void Update () {

		// No input is read while blocked, so a release during a block never triggers a landing.
		if(isJumpBlock){
			return;
		}


		// isJump blocks a new jump until PritevioJump's 0.8 seconds finish, so taps can't stack jumps.
		if(Input.GetMouseButtonDown(0)&&!isJump&&isTutorialActionKey){
			StartRun();
			StartCoroutine ("PritevioJump");
			StartCoroutine ("BootJump");
			if (GuideHand.activeSelf) {
				GuideHand.SetActive (false);
			}


			if (isGameStart) {
				pressStartTime=Time.time;
				isTouchStart=true;
			}else if(isMudTutorial){
				pressStartTime=Time.time;
				isTouchStart=true;
			}else{
				// Only in the first tutorial stage does a single tap end the wait.
				isTutorialActionKey=false;
			}

		}else if(Input.GetMouseButtonUp(0)){
			if(isFlying && isGameStart){
				StopCoroutine("StartFlying");
				iTween.Stop(GameDroa.gameObject);
				iTween.RotateTo (GameDroa.gameObject, iTween.Hash ("x", 0, "time", 0.2f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
				// The landing y of 0.05406058 differs from PritevioJump's 0.04437626; initState runs
				// at the end to clear isJump and stop the boost effects.
				iTween.MoveTo( GameDroa.gameObject, iTween.Hash("x", 0,"y",0.05406058f, "time", 0.3f, "delay", 0.2f, "easeType", iTween.EaseType.easeInBack,"looptype", iTween.LoopType.none,"oncomplete", "initState", "oncompletetarget", gameObject));

				iTween.Stop(GameBoot.gameObject);
				iTween.RotateTo (GameBoot.gameObject, iTween.Hash ("x", 0, "time", 0.2f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
				iTween.MoveTo( GameBoot.gameObject, iTween.Hash("x", -0.2053394,"y", 0.05406058f,  "time", 0.3f, "delay", 0.2f, "easeType", iTween.EaseType.easeInBack,"looptype", iTween.LoopType.none,"oncomplete", "initState", "oncompletetarget", gameObject));
				isFlying = false;
				isTouchStart = false;
				Snd_JetBoos.Stop();
			}else{
				isTouchStart = false;
			}
		}
		// Example: pressed at 10.00 s, by 10.52 s sinceTime is 0.52, which is over 0.5, so flight
		// begins. PritevioJump is stopped before its last step, so isJump stays true until the
		// flight ends.
		if (isTouchStart) {
			sinceTime=Time.time-pressStartTime;
			if(sinceTime>0.5f){
				isTouchStart=false;
				isFlying=true;
				sinceTime=0;
				StopCoroutine("PritevioJump");
				iTween.Stop(GameDroa.gameObject);
				StartCoroutine ("StartFlying");
				GameDroa.SetBool("LoopAction", false);				
				GameDroa.SetFloat("LoopActionType",5);
				GameDroa.SetBool("LoopAction",true);
				GameBoot.SetBool("LoopAction",false);				
				GameBoot.SetFloat("LoopActionType",4);
				GameBoot.SetBool("LoopAction",true);
			}
		}
	}

	/// <summary>
	/// Runs as the oncomplete of both landing tweens in Update, so it is reached once per
	/// character.
	/// </summary>
	void initState() {
		isJump = false;
		PritevioBoostEff[0].Stop();
		PritevioBoostEff[1].Stop();
		BootBoostEff[0].Stop();
		BootBoostEff[1].Stop();
		StartRun();
	}
	/// <summary>
	/// Both characters return to their running loop and the driver turns upright over 0.5 seconds.
	/// </summary>
	void StartRun(){
		iTween.RotateTo (GameDroa.gameObject, iTween.Hash ("x", 0, "time", 0.5f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));

		GameDroa.SetFloat("LoopActionType",87);
		GameDroa.SetBool("LoopAction",true);

		GameBoot.SetFloat("LoopActionType",60);
		GameBoot.SetBool("LoopAction",true);	
	
	}

	/// <summary>
	/// Timeline: tilt for 0.1 s, rise 0.4 for 0.2 s, then a 4 s glide to the ground starting 0.5 s
	/// later (ending about 4.8 s in). Effects and sound stop at 3.3 s. The characters level out
	/// over the next 0.3 s after a 0.5 s pause, and the flags clear at about 4.1 s.
	/// </summary>
	IEnumerator StartFlying(){
		if (!isGameStart) {
			// Reaching flight is what ends the mud tutorial's wait.
			isTutorialActionKey = false;
		}
		Snd_JetBoos.Play();
		PritevioBoostEff[0].Play();
		PritevioBoostEff[1].Play();
		BootBoostEff[0].Play();
		BootBoostEff[1].Play();
		iTween.RotateTo (GameDroa.gameObject, iTween.Hash ("x", 25, "time", 0.1f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
		iTween.RotateTo (GameBoot.gameObject, iTween.Hash ("x", 15, "time", 0.1f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo( GameDroa.gameObject, iTween.Hash("y", GameDroa.gameObject.transform.position.y+0.4f,   "time", 0.2f, "delay", 0f, "easeType", iTween.EaseType.linear,"looptype", iTween.LoopType.none));
		iTween.MoveTo( GameBoot.gameObject, iTween.Hash("y", GameBoot.gameObject.transform.position.y+0.4f,   "time", 0.2f, "delay", 0f, "easeType", iTween.EaseType.linear,"looptype", iTween.LoopType.none));

		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo( GameDroa.gameObject, iTween.Hash("x", 0,"y",0.05406058, "time", 4f, "delay", 0.5f, "easeType", iTween.EaseType.linear,"looptype", iTween.LoopType.none));
		iTween.MoveTo( GameBoot.gameObject, iTween.Hash("x", -0.2053394,"y",0.05406058,  "time", 4f, "delay", 0.5f, "easeType", iTween.EaseType.linear,"looptype", iTween.LoopType.none));

		yield return new WaitForSeconds (3f);
		PritevioBoostEff[0].Stop();
		PritevioBoostEff[1].Stop();
		BootBoostEff[0].Stop();
		BootBoostEff[1].Stop();
		Snd_JetBoos.Stop();
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (GameDroa.gameObject, iTween.Hash ("x", 0, "time", 0.3f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
		iTween.RotateTo (GameBoot.gameObject, iTween.Hash ("x", 0, "time", 0.3f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
		yield return new WaitForSeconds (0.3f);
		isJump = false;
		isFlying = false;
		StartRun();
	}

	/// <summary>
	/// The arc rises to y 0.75 over 0.3 s and starts falling at 0.4 s. isJump clears at 0.8 s,
	/// which is the earliest another jump can start.
	/// </summary>
	IEnumerator PritevioJump() {
		isJump=true;
		Snd_Jump.Play();
		iTween.Stop(GameDroa.gameObject);
		iTween.MoveTo( GameDroa.gameObject, iTween.Hash("x", 0.004862823f,"y",0.75f, "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad,"looptype", iTween.LoopType.none));
		yield return new WaitForSeconds (0.4f);
		iTween.MoveTo( GameDroa.gameObject, iTween.Hash("x", 0.004862823f,"y",0.04437626f, "time", 0.3f, "delay", 0f, "easeType", iTween.EaseType.easeInQuad,"looptype", iTween.LoopType.none));
		yield return new WaitForSeconds (0.1f);
		
		yield return new WaitForSeconds (0.3f);
		isJump=false;

		// In the mud tutorial, before play starts, the characters drop back to the idle pose after
		// each jump.
		if(!isGameStart&&isMudTutorial){
			StopAction();
		}
	}
	/// <summary>
	/// Follows the same arc 0.1 s later and lands at y 0. It never touches isJump, so only
	/// PritevioJump controls when the next jump is allowed.
	/// </summary>
	IEnumerator BootJump() {
		iTween.Stop(GameBoot.gameObject);
		iTween.MoveTo( GameBoot.gameObject, iTween.Hash("x", -0.2053394f ,"y" ,0.75f, "time", 0.3f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutQuad,"looptype", iTween.LoopType.none));
		yield return new WaitForSeconds (0.4f);
		iTween.MoveTo( GameBoot.gameObject, iTween.Hash("x", -0.2053394f,"y",0, "time", 0.3f, "delay", 0f, "easeType", iTween.EaseType.easeInQuad,"looptype", iTween.LoopType.none));
		yield return new WaitForSeconds (0.1f);
	}

	/// <summary>
	/// LoopActionType 0 is used wherever the scene is frozen or cleared.
	/// </summary>
	void StopAction(){
		GameDroa.SetFloat("LoopActionType",0);
		GameDroa.SetBool("LoopAction",true);
		GameBoot.SetFloat("LoopActionType",0);
		GameBoot.SetBool("LoopAction",true);

	}


	/// <summary>
	/// Blocks input and stops any flight. If flying, both characters glide down with StopAction as
	/// each tween's oncomplete; StopAction also runs immediately in every case.
	/// </summary>
	void ClearAction(){
		isJumpBlock=true;
		StopCoroutine("StartFlying");
		if(isFlying){
			iTween.Stop(GameDroa.gameObject);
			iTween.RotateTo (GameDroa.gameObject, iTween.Hash ("x", 0, "time", 0.2f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
			iTween.MoveTo( GameDroa.gameObject, iTween.Hash("x", 0,"y",0.05406058f, "time", 0.3f, "delay", 0.2f, "easeType", iTween.EaseType.easeInBack,"looptype", iTween.LoopType.none,"oncomplete", "StopAction", "oncompletetarget", gameObject));

			iTween.Stop(GameBoot.gameObject);
			iTween.RotateTo (GameBoot.gameObject, iTween.Hash ("x", 0, "time", 0.2f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
			iTween.MoveTo( GameBoot.gameObject, iTween.Hash("x", -0.2053394,"y", 0.05406058f,  "time", 0.3f, "delay", 0.2f, "easeType", iTween.EaseType.easeInBack,"looptype", iTween.LoopType.none,"oncomplete", "StopAction", "oncompletetarget", gameObject));
			isFlying = false;
			isTouchStart = false;
			Snd_JetBoos.Stop();
			PritevioBoostEff[0].Stop();
			PritevioBoostEff[1].Stop();
			BootBoostEff[0].Stop();
			BootBoostEff[1].Stop();
			StopAction();
		}
		StopAction();

	}

	/// <summary>
	/// Pushes both characters back for 0.5 s; a second tween delayed by 0.5 s returns them to their
	/// running x over 1.5 s.
	/// </summary>
	public void CrashAction(){
		StartRun();
		isJump=false;
		iTween.Stop(GameDroa.gameObject);
		iTween.RotateTo (GameDroa.gameObject, iTween.Hash ("x", 0, "time", 0.2f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
		iTween.MoveTo( GameDroa.gameObject, iTween.Hash("x", -0.3053394,"y",0.05406058f, "time", 0.5f, "delay", 0f, "easeType", iTween.EaseType.easeOutBack,"looptype", iTween.LoopType.none));
		iTween.MoveTo( GameDroa.gameObject, iTween.Hash("x", 0,"y",0.05406058f, "time", 1.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeInBack,"looptype", iTween.LoopType.none));
	
		iTween.Stop(GameBoot.gameObject);
		iTween.RotateTo (GameBoot.gameObject, iTween.Hash ("x", 0, "time", 0.2f, "delay", 0f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
		iTween.MoveTo( GameBoot.gameObject, iTween.Hash("x", -0.5053394,"y",0.05406058f, "time", 0.5f, "delay", 0f, "easeType", iTween.EaseType.easeOutBack,"looptype", iTween.LoopType.none));
		iTween.MoveTo( GameBoot.gameObject, iTween.Hash("x", -0.2053394,"y",0.05406058f, "time", 1.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeInBack,"looptype", iTween.LoopType.none));
	}

	/// <summary>
	/// Input stays blocked from the zoom-in until ZoomOut's 1.5 second move completes and
	/// Guide_HandActive runs.
	/// </summary>
	void ZoomIn(){
		isJumpBlock=true;
		iTween.MoveTo(ActionCame,iTween.Hash("position",ZoomInPos,"time",0.5f,"delay",0f,"easeType",iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.none));

	}
	void ZoomOut(){
		iTween.MoveTo(ActionCame,iTween.Hash("position",ZoomOutPos,"time",1.5f,"delay",0f,"easeType",iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.none,"oncomplete","Guide_HandActive","oncompletetarget",gameObject));
	}

	/// <summary>
	/// The hand shown here is hidden again on the next accepted tap.
	/// </summary>
	void Guide_HandActive(){
		GuideHand.SetActive (true);
		isJumpBlock=false;

	}


	/// <summary>
	/// Both characters run to EndingPos's x over 2.5 seconds at a constant rate.
	/// </summary>
	void EndingAction(){
		StartRun();
		iTween.MoveTo(GameDroa.gameObject,iTween.Hash("x",EndingPos.position.x,"time",2.5f,"delay",0f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(GameBoot.gameObject,iTween.Hash("x",EndingPos.position.x,"time",2.5f,"delay",0f,"easeType",iTween.EaseType.linear));

	}
}
