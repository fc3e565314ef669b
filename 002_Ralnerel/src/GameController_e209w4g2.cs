/*
 * Runs a tap-timing runner round. SpawnController sends a spider or a bat and sets currentState,
 * then TriggerDetector colliders call EventTrigger, FailTrigger and RepeatTrigger in turn. Each
 * outcome ends in delayAfterRun, which spawns the next obstacle from the shuffled gameIndex or
 * plays the ending. EventTrigger opens a single-tap window: a tap jumps in state 1 and halts the
 * scrolling background in any other state. Run restores the background speed saved in Start after
 * every halt.
 */
using UnityEngine;
using System;
using System.Collections;

public class GameController_e209w4g2 : MonoBehaviour {

	public GameObject ActionCam;
	public Transform Pos_camOrigin;

	public GameObject Dialog_StartGame;

	public GameObject Pritevio;
	public GameObject Boot;

	public Transform Pos_Jump;
	public Transform Pos_Ground;

	public GameObject RunAction;
	public GameObject StopAction;
	public GameObject FailAction;
	
	/// <summary>
	/// Set by Jump and cleared only by PritevioJump, so touchBegan ignores taps while the character
	/// is in the air.
	/// </summary>
	bool isJump;
	public LoopBackgrounds background;
	float originBGSpeed;

	public GameObject GuideHand;
	private bool isCurrectAction;
	private bool isTouchEnable;
	public SpawnController_e209w4g2 spawnController;

	/// <summary>
	/// Written by SpawnController: 1 for a spider, which needs a jump, and 2 for a bat, which needs
	/// a stop.
	/// </summary>
	public int currentState;

	public Transform Pos_PritevioOrigin;
	public Transform Pos_BootsOrigin;
	public Transform Pos_PritevioAction;
	public Transform Pos_BootsAction;

	public GameObject BackStepAction;

	public GameObject StopIdleAction;

	public int maxGameCount;
	public int clearCount;
	private int curGameCount;
	private int successCount;

	/// <summary>
	/// Obstacle order with one entry per round: 0 makes spawner send a spider and 1 a bat.
	/// </summary>
	private int[] gameIndex;

	public GameObject[] Dialog_Fail;

	public GameObject Eff_CurrectAction;
	public GameObject Eff_CompleteAction;
	private string currentTarget = string.Empty;

	public Transform PritevioEndPos;
	public Transform BootsEndPos;

	public AudioSource Snd_Appear;
	public AudioSource Snd_Fanfare;
	public AudioSource Snd_Jump;
	public AudioSource Snd_Down;
	public AudioSource Snd_Fail;
	public AudioSource Snd_bugRoll;
	public AudioSource Snd_BatFly;

	public GameObject Dialog_End;

	public ParticleSystem eff_crash;

	private void Awake() {
		// Index 0 and odd indexes get a spider, and other even indexes get a bat. For maxGameCount
		// 5 this gives [0, 0, 1, 0, 1], three spiders and two bats, before the shuffle.
		gameIndex = new int[maxGameCount];
		for(int i=0; i<maxGameCount; i++){
			if(i == 0){
				gameIndex[i] = 0;
			}else if(i%2 == 0){
				gameIndex[i] = 1;
			}else if(i%2 !=0 ){
				gameIndex[i] = 0;
			}
		}
		RandomIndexSorting(gameIndex);
	}

	/// <summary>
	/// Shuffles in place: each step swaps element i with a random element at or before it, so any
	/// order of the entries can result.
	/// </summary>
	private void RandomIndexSorting(int[] ary){
		for(int i=0; i<ary.Length; i++){
			// Range excludes its upper bound, so i + 1 lets an element stay in place.
			int randIndex = UnityEngine.Random.Range(0, i+1);
            int temp = ary[i];
            ary[i] = ary[randIndex];
            ary[randIndex] = temp;
		}
	}

	void Start () {
		originBGSpeed = background.speed;
	}

	private void StartCamAction(){
		StartCoroutine("Scheduler_CamAction");
	}

	private void StartFailAction(){
		StartCoroutine(Scheduler_StartFailAction());
	}

	IEnumerator Scheduler_CamAction(){
		Snd_Appear.Play();
		iTween.MoveTo(ActionCam, iTween.Hash("position", Pos_camOrigin, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(ActionCam, iTween.Hash("rotation", Pos_camOrigin, "time", 1f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(2f);
		Dialog_StartGame.SetActive(true);
	}

	/// <summary>
	/// Halts the background and knocks both characters back to the action points over 0.5 s. They
	/// idle for 1 s and run back to their origins over 1 s, then 0.5 s later the coroutine hands on
	/// to delayAfterRun. The background stays at speed 0 until Run is called there.
	/// </summary>
	IEnumerator Scheduler_StartFailAction(){
		Stop();
		BackStepAction.SetActive(true);

		iTween.MoveTo(Pritevio, iTween.Hash("position", Pos_PritevioAction, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(Pritevio, iTween.Hash("rotation", Pos_PritevioAction, "time", 0.5f, "easetype", iTween.EaseType.linear));

		iTween.MoveTo(Boot, iTween.Hash("position", Pos_BootsAction, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(Boot, iTween.Hash("rotation", Pos_BootsAction, "time", 0.5f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(0.5f);
		StopIdleAction.SetActive(true);

		yield return new WaitForSeconds(1f);
		RunAction.SetActive(true);

		iTween.MoveTo(Pritevio, iTween.Hash("position", Pos_PritevioOrigin, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(Pritevio, iTween.Hash("rotation", Pos_PritevioOrigin, "time", 1f, "easetype", iTween.EaseType.linear));

		iTween.MoveTo(Boot, iTween.Hash("position", Pos_BootsOrigin, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(Boot, iTween.Hash("rotation", Pos_BootsOrigin, "time", 1f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(1f);
		StopIdleAction.SetActive(true);

		yield return new WaitForSeconds(0.5f);
		StartCoroutine(delayAfterRun());
	}

	void Update () {
		// Only the first touch that began or ended this frame is handled; the break skips the
		// rest.
		if(Input.touchCount > 0){
			for(int i=0; i<Input.touchCount; i++){
				Touch t = Input.GetTouch(i);
				if(t.phase == TouchPhase.Began){
					touchBegan(t.position);
					break;
				}else if(t.phase == TouchPhase.Ended){
					touchRelease(t.position);
					break;
				}
			}
		}
	}

	private void touchBegan(Vector3 position){
		// isTouchEnable is cleared at once, so each trigger window accepts a single tap even after
		// the jump ends.
		if(!isJump && isTouchEnable){
			isCurrectAction = true;
			isTouchEnable = false;
			if(currentState == 1){ //Jump
				Jump();
				Snd_Jump.Play();
			}else{ //Down
				Down();
				Snd_Down.Play();
			}
		}
	}

	private void touchRelease(Vector3 position){
	}

	private void Jump(){
		Debug.Log("Jump!!");
		isJump = true;
		StartCoroutine("PritevioJump");
		StartCoroutine("BootJump");
	}

	/// <summary>
	/// Rises to Pos_Jump in 0.3 s, stays up until 0.5 s, then falls to Pos_Ground in 0.3 s, about
	/// 0.8 s in all. iTween.Stop first drops any tween still running on the character.
	/// </summary>
	IEnumerator PritevioJump(){
		iTween.Stop(Pritevio);
		iTween.MoveTo(Pritevio, iTween.Hash("y", Pos_Jump.position.y, "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none ));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(Pritevio, iTween.Hash("y", Pos_Ground.position.y, "time", 0.3f, "delay", 0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none ));
		yield return new WaitForSeconds(0.3f);
		
		// isJump clears only after the 0.3 s landing, so a new jump cannot start while Pritevio is
		// still in the air.
		isJump = false;
	}

	IEnumerator BootJump(){
		iTween.Stop(Boot);
		iTween.MoveTo(Boot, iTween.Hash("y", Pos_Jump.position.y, "time", 0.3f, "delay", 0f, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none ));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(Boot, iTween.Hash("y", Pos_Ground.position.y, "time", 0.3f, "delay", 0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none ));
		yield return new WaitForSeconds(0.1f);
	}

	private void Down(){
		StopAction.SetActive(true);
		Stop();
	}

	private void Run(){
		RunAction.SetActive(true);
		background.speed = originBGSpeed;
	}

	private void FailStop(){
		FailAction.SetActive(true);
		Stop();
	}

	private void Stop(){
		background.speed = 0f;
	}

	public void EventTrigger(GameObject collObj){
		Debug.Log("EventTrigger");
		GuideHand.SetActive(true);
		isTouchEnable = true;
	}

	public void FailTrigger(GameObject collObj){
		Debug.Log("FailTrigger");
		GuideHand.SetActive(false);
		isTouchEnable = false;

		// isCurrectAction stays true from the tap until RepeatTrigger clears it, so a tapped round
		// skips this block. A missed spider runs the full knock-back sequence, while a missed bat
		// only halts the background.
		if(!isCurrectAction){
			if(currentState == 1){
				Dialog_Fail[0].SetActive(true);
				StartFailAction();
				eff_crash.Play();
			}else{
				Dialog_Fail[1].SetActive(true);
				FailStop();
				eff_crash.Play();
			}
			Snd_Fail.Play();
		}
		currentTarget = string.Empty;
	}

	public void RepeatTrigger(GameObject collObj){
		Debug.Log("RepatTrigger");
		Snd_BatFly.Stop();
		Snd_bugRoll.Stop();
		if(isCurrectAction){
			successCount +=1;
			GameObject eff = Instantiate(Eff_CurrectAction) as GameObject;
			eff.transform.position = Eff_CurrectAction.transform.position;
			eff.SetActive(true);
		}

		// A bat round always goes on. A spider round goes on here only after a correct jump,
		// because a missed jump reaches delayAfterRun through the knock-back sequence instead.
		if(currentState == 2){ //Dodge
			StartCoroutine(delayAfterRun());
		}else if(currentState == 1 && isCurrectAction){
			StartCoroutine(delayAfterRun());
		}
		
		isTouchEnable = false;
		isCurrectAction = false;
	}

	/// <summary>
	/// curGameCount rises before the wait, so the first call reads gameIndex[1].
	/// </summary>
	private IEnumerator delayAfterRun(){
		curGameCount +=1;
		yield return new WaitForSeconds(0.5f);
		// Play continues while both limits hold. With clearCount 3 and maxGameCount 5, the round
		// ends after the third success or at the fifth count, whichever comes first. The second
		// test also keeps the gameIndex read in range.
		if(successCount < clearCount && curGameCount < maxGameCount){
			spawnController.spawner(gameIndex[curGameCount]);
			Run();
		}else{
			Debug.Log("Complete");
			background.speed = 0f;
			RunAction.SetActive(true);
			// Both characters travel at a fixed speed of 3 units per second rather than for a
			// fixed time, so longer distances take longer.
			iTween.MoveTo(Boot, iTween.Hash("position", BootsEndPos, "speed", 3f, "delay", 0f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none ));
			iTween.MoveTo(Pritevio, iTween.Hash("position", PritevioEndPos, "speed", 3f, "delay", 0f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none ));
			GameObject cloneEff = Instantiate(Eff_CompleteAction) as GameObject;
			cloneEff.transform.position = Eff_CompleteAction.transform.position;
			cloneEff.SetActive(true);
			Snd_Fanfare.Play();

			Dialog_End.SetActive(true);
		}
	}
}
