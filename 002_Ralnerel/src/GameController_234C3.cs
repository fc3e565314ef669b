/*
 * Drives a snowball throwing game. ReloadScheduler animates a fairy blowing a new ball into
 * DummySnowBall and ends in TriggerOn, which opens input. Pressing the Trigger object starts
 * draging, which aims LookPoint from the Left, Right or Mid object under the pointer. Releasing
 * over one of those shoots through shootingMachine and closes input with TriggerOff. During a
 * game, an idle timer restarts after each reload or cancelled drag; when it expires, it shows an
 * interrupt object and locks touch until the next reload. TutorialScheduler plays one scripted
 * throw using the same helpers.
 */
using UnityEngine;
using System.Collections;

public class GameController_234C3 : MonoBehaviour {
	public Transform[] StaticLookPoint;
	public GameObject LookPoint;
	public ShootingMachine shootingMachine;
	public Camera targetCam;
	
	public GameObject target;
	public GameObject Trigger;
	/// <summary>
	/// True only from TriggerOn until the next TriggerOff; pressing, dragging and shooting all
	/// require it.
	/// </summary>
	bool triggerKey;
	public int GameCount;
	
	/// <summary>
	/// Cleared when an interrupt fires; only TriggerOn sets it back.
	/// </summary>
	bool isTouchEnable = true;
	
	public GameObject[] Dialog_SnowHoo;
	public GameObject DummySnowBall;
	bool SnowBallSpinTrigger;
	public ParticleEmitter[] Eff_breath;
	public GameObject[] Obj_Witchs;
	public GameObject[] Obj_SnowFairy;
	public Transform[] Pos_Witchs;
	public Transform[] Pos_SnowFairy;
	public Transform[] Pos_WitchsOrigin;
	public Transform[] Pos_SnowFairyOrigin;
	
	public GameObject[] Action_Hit;
	public ParticleSystem Eff_Fog;
	
	/// <summary>
	/// Idle timer state: stime grows only while this is false.
	/// </summary>
	bool isStop = true;
	
	public GameObject Guide_Hand;
	public GameObject TutorialGuide_Hand;
	public GameObject Dialog_Start;
	public GameObject Dialog_Tutorial;
	public GameObject Dialog_TutorialEnd;
	
	public bool isTutorial;
	
	public bool isGameStart;
	
	public GameObject[] Interrupt_Left;
	public GameObject[] Interrupt_Right;
	
	public GameObject TouchGuide_Eff;
	
	/// <summary>
	/// Side of the ball in the current round, opposite the witch's side; retry, the spin direction
	/// and the interrupt side all read it.
	/// </summary>
	int retryIndex;
	
	float stime;
	public float waitTime;
	
	public int hitCount;
	
	public AudioSource Snd_flying;
	public AudioSource Snd_TouchSnowBall;
	public AudioSource Snd_Shoot;
	public AudioSource Snd_WitchSpawn;
	public AudioSource Snd_Hoo;
	public AudioSource Snd_completeSnowBall;
	
	public GameObject Left_Beam;
	public GameObject Right_Beam;
	public ParticleSystem MagicBall;
	public AudioSource Snd_Bame;
	public AudioSource Snd_Boom;
	
	public ParticleSystem[] ChargeMagic;
	public AudioSource Snd_ChargeMagic;
	
	public GameObject[] DragGuide;
	GameObject currentCloneGuide;
	
	/// <summary>
	/// Side opposite the last reloaded ball, used to pick the DragGuide prefab; the local temp in
	/// PlayGameScheduler is a separate variable.
	/// </summary>
	int temp;
	
	
	void timerStart(){
		stime = 0;
		isStop = false;
	}
	
	void timerStop(){
		isStop = true;
		stime = 0;
	}
	
	// Use this for initialization
	void Start () {
		Dialog_Start.SetActive(true);
	}
	
	void tutorial(){
		
		isTutorial = true;
		StartCoroutine(TutorialScheduler());
	}
	
	/// <summary>
	/// Scripted throw: reload on side 0 and bring witch 1 in. The hand appears at 4 s, the ball
	/// enlarges at 4.8 s, it is fired at 6 s, and the tutorial dialog shows at 7 s.
	/// </summary>
	IEnumerator TutorialScheduler(){
		Reload (0);
		iTween.MoveTo(Obj_Witchs[1],iTween.Hash("position",Pos_Witchs[1],"time",0.8f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(4f);
		
		TutorialGuide_Hand.SetActive(true);
		yield return new WaitForSeconds(0.8f);
		
		Snd_TouchSnowBall.Play();
		iTween.ScaleTo(DummySnowBall	,iTween.Hash("scale",new Vector3(0.9f,0.9f,0.9f),"time",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		
		yield return new WaitForSeconds(1.2f);
		
		Snd_Shoot.Play();
		Snd_flying.Play();
		Shoot();
		
		DummySnowBall.SetActive(false);
		
		yield return new WaitForSeconds(1f);

		Dialog_Tutorial.SetActive(true);
		TutorialGuide_Hand.SetActive(false);
		
		yield return new WaitForSeconds(5.5f);
	}
	
	void GameStart(){
		isGameStart = true;
		PlayGame();
	}
	
	/// <summary>
	/// Starts a round: clears the tutorial flag and draws the first idle delay between 1.5 and 8
	/// seconds.
	/// </summary>
	public void PlayGame(){
		isTutorial = false;
		waitTime = Random.Range(1.5f, 8f);
		StartCoroutine("PlayGameScheduler");
	}
	
	IEnumerator PlayGameScheduler(){
		
		// This gives 0 or 1; the witch enters from that side and the ball is built on the other.
		// Example: rndIndex 0 brings witch 0 in and calls Reload(1), so retryIndex becomes 1.
		int rndIndex = Random.Range(0,2);
		int temp;
		if(rndIndex==0){ //리트라이시 방향 변경
			temp = 1;
		}else{
			temp = 0;
		}
		retryIndex = temp;
		
		Snd_WitchSpawn.Play();
		iTween.MoveTo(Obj_Witchs[rndIndex],iTween.Hash("position",Pos_Witchs[rndIndex],"time",0.8f,"easetype",iTween.EaseType.linear));
		
		yield return new WaitForSeconds(1f);
		
		Reload (temp);
	}
	
	IEnumerator GameSettting(){
		yield return 0;
	}
	
	public void failWithc(int type){
		
	}
	
	/// <summary>
	/// Rebuilds the ball on the side chosen for this round.
	/// </summary>
	public void retry(){
		Reload (retryIndex);
	}
	
	/// <summary>
	/// The trigger is closed and the ball hidden before the beam plays, so the held ball cannot be
	/// shot during it.
	/// </summary>
	void interrupt(string direct){
		TriggerOff();
		DummySnowBall.SetActive(false);
		StartCoroutine(Scheduler_interrupt(direct));
	}
	
	IEnumerator Scheduler_interrupt(string direct){
		
		// The beam shows for 0.4 s and the magic ball stops 0.7 s after the start; any other
		// direction string does nothing.
		if(direct.Equals("Left")){
			
			Snd_Bame.Play();
			Snd_ChargeMagic.Stop();
			ChargeMagic[0].Stop(true);
			Left_Beam.SetActive(true);
			MagicBall.Play();
			yield return new WaitForSeconds(0.2f);
			Snd_Boom.Play();
			yield return new WaitForSeconds(0.2f);
			Left_Beam.SetActive(false);
			yield return new WaitForSeconds(0.3f);
			MagicBall.Stop();
			
		}else if(direct.Equals("Right")){
			Right_Beam.SetActive(true);
			
			Snd_Bame.Play();
			Snd_ChargeMagic.Stop();
			ChargeMagic[1].Stop(true);
			MagicBall.Play();
			yield return new WaitForSeconds(0.2f);
			Snd_Boom.Play();
			yield return new WaitForSeconds(0.2f);
			Right_Beam.SetActive(false);
			yield return new WaitForSeconds(0.3f);
			MagicBall.Stop();
			
		}
	}
	/// <summary>
	/// True while the ball is held, which makes Update wobble it on a random axis each frame.
	/// </summary>
	bool isTouchReaction = false;
	
	void Update(){
		
		// The spin turns at 800 degrees per second, in a direction that follows retryIndex.
		if(SnowBallSpinTrigger){
			
			if(retryIndex==0){
				DummySnowBall.transform.Rotate(Vector3.down 	, Time.deltaTime * 800 	, Space.Self );
			}else{
				DummySnowBall.transform.Rotate(Vector3.up 		, Time.deltaTime * 800 	, Space.Self );
			}
		}
		
		
		if(isTouchReaction){
			Vector3 wobbleAxis;
			
			wobbleAxis.x = Random.Range(-300,300);
			wobbleAxis.y = Random.Range(-300,300);
			wobbleAxis.z = Random.Range(-300,300);
			
			DummySnowBall.transform.Rotate( wobbleAxis 			, Time.deltaTime * 50 	, Space.Self );
		}
		
		// Before GameStart only the spin and wobble run, so the tutorial still shows them while
		// the rest of Update stays idle.
		if(!isGameStart){
			return;
		}
		
		if(!isStop){

			stime += Time.deltaTime;
			// When the idle delay runs out, a new delay is drawn and one of two interrupt objects
			// is shown: left when retryIndex is 1, otherwise right. Touch then stays locked until
			// the next TriggerOn.
			if(stime>=waitTime){
				waitTime = Random.Range(1.5f, 8f);
				int rndIndex = Random.Range(0, 2);
				if(retryIndex == 1){
					Interrupt_Left[rndIndex].SetActive(true);
				}else{
					Interrupt_Right[rndIndex].SetActive(true);
				}
				
				isTouchEnable = false;
				isStop = true;
				stime = 0;
			}
		}
		
		if(!isTouchEnable){
			return;
		}
		
		
		// While no ball is ready, tapping LeftSnow or RightSnow restarts the build on that side.
		if(Input.GetMouseButtonUp(0)){ //대상 스노우 볼 변경
			GameObject touched = GetTouchObject();
			if(touched!=null && !triggerKey){
				
				if(touched.name.Equals("LeftSnow")){
					Reload (0);
				}else if(touched.name.Equals("RightSnow")){
					Reload (1);
				}
				
			}
			
			
		}
		
		if(!triggerKey){
			return;
		}
		
		// A press on the Trigger object starts the drag coroutine, stops the idle timer, removes
		// the drag guide and enlarges the ball to 0.9.
		if(Input.GetMouseButtonDown(0)){ //첫 터치 감지
			target = null;
			GameObject touched = GetTouchObject();
			if(touched!=null && touched.name.Equals("Trigger")){
				isTutorial = false;
				StartCoroutine("draging");
				isTouchReaction = true;
				timerStop(); //회전 정지 및 리셋
				Snd_TouchSnowBall.Play();
				currentCloneGuide.SetActive(false);
				Destroy(currentCloneGuide);
				currentCloneGuide = null;
				iTween.ScaleTo(DummySnowBall	,iTween.Hash("scale",new Vector3(0.9f,0.9f,0.9f),"time",0.5f,"easetype",iTween.EaseType.easeOutElastic));
			}
			
			// The hand guide is hidden on the first press and the field nulled, so ReloadScheduler
			// never shows it again.
			if(Guide_Hand != null){
				Guide_Hand.SetActive(false);
				Guide_Hand	= null;
			}
			touched = null;
			
		}
		
		
		
		// On release, a tap on LeftSnow or RightSnow rebuilds on that side. Otherwise, a drag that
		// ended on an object other than Trigger shoots the ball. A drag that ended on Trigger or
		// on nothing shrinks the ball back to 0.8, brings the guide back and restarts the idle
		// timer.
		if(Input.GetMouseButtonUp(0)){
			GameObject touched = GetTouchObject();
			
			if(touched!=null ){
				
				if(touched.name.Equals("LeftSnow")){
					TriggerOff();
					timerStop();
					Reload (0);
				}else if(touched.name.Equals("RightSnow")){
					TriggerOff();
					timerStop();
					Reload (1);
				}
			}else{
			}
			
			
			if(!triggerKey){
				// A rebuild has started; the ball is not ready.
			}else if(target != null && !target.name.Equals("Trigger")){
				
				timerStop();
				Shoot();
				Snd_Shoot.Play();
				Snd_flying.Play();
				DummySnowBall.SetActive(false);
			}else{
				iTween.ScaleTo(DummySnowBall, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 0.8f), "time", 0.2f, "easetype", iTween.EaseType.easeOutSine));
				if(currentCloneGuide == null){
					currentCloneGuide = Instantiate(DragGuide[temp]) as GameObject;
					currentCloneGuide.transform.position = DragGuide[temp].transform.position;
					currentCloneGuide.SetActive(true);
				}
				timerStart();
				
			}
			target = null;
			isTouchReaction = false;
		}
	}
	
	/// <summary>
	/// Runs while the button is held, setting target to the object under the pointer each frame and
	/// moving LookPoint to the matching StaticLookPoint. On release, target holds whatever was
	/// under the pointer in the last held frame.
	/// </summary>
	IEnumerator draging(){
		while(Input.GetMouseButton(0)){
			target = GetTouchObject();
			if(target != null){
				if(target.name.Equals("Left")){
					LookPoint.transform.position = StaticLookPoint[0].position;
				}else if(target.name.Equals("Right")){
					LookPoint.transform.position = StaticLookPoint[1].position;
				}else if(target.name.Equals("Mid")){
					LookPoint.transform.position = StaticLookPoint[2].position;
				}
			}
			
			yield return 0;
		}
	}
	
	GameObject GetTouchObject(){
		
		RaycastHit hit;
		GameObject target				= null;
		Ray ray							= targetCam.ScreenPointToRay(Input.mousePosition);
		
		// This overload casts with no distance limit, so scaling the direction does not shorten
		// the ray.
		if (Physics.Raycast (ray.origin, ray.direction * 10, out hit)) {	
			target = hit.collider.gameObject;
		}
		return target;
	}
	void Shoot(){
		shootingMachine.SendMessage("Shoot");
		TriggerOff();
	}
	
	void Reload (int Type){//새로운 스노우볼 셋
		StartCoroutine(ReloadScheduler(Type));
	}
	
	/// <summary>
	/// Timeline from the call: the fairy moves in over 1 s and the dialog shows at 1.5 s. Breath
	/// starts at 2 s. At 2.5 s the ball spins and grows from 0 to 0.8 while fading in over 2 s.
	/// Breath stops at 3.8 s. At 4.8 s the spin stops and the fairy leaves; outside the tutorial
	/// the drag guide appears 0.5 s later. Only then does TriggerOn open input.
	/// </summary>
	IEnumerator ReloadScheduler(int Type){
		iTween.Stop(DummySnowBall);
		DummySnowBall.transform.localScale = new Vector3(0,0,0);
		DummySnowBall.SetActive(true);
		
		
		iTween.MoveTo(Obj_SnowFairy[Type],iTween.Hash("position",Pos_SnowFairy[Type],"time",1f,"easetype",iTween.EaseType.linear));
		
		yield return new WaitForSeconds(1.5f);
		
		
		if(Type == 0){
			Dialog_SnowHoo[0].SetActive(true);
		}else if(Type == 1){
			Dialog_SnowHoo[1].SetActive(true);
		}

		yield return new WaitForSeconds(0.5f);
		
		if(Type == 0){
			Eff_breath[0].emit = true;
		}else if(Type == 1){
			Eff_breath[1].emit = true;
		}
		yield return new WaitForSeconds(0.5f);
		
		SnowBallSpinTrigger = true;
		Snd_Hoo.Play();
		// Alpha is set to 0 so the ColorTo below fades the ball in.
		DummySnowBall.renderer.material.color = new Color(DummySnowBall.renderer.material.color.r,DummySnowBall.renderer.material.color.g,DummySnowBall.renderer.material.color.b, 0);
		
		Eff_Fog.Play();
		iTween.ScaleTo(DummySnowBall,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"easetype",iTween.EaseType.linear));
		iTween.ColorTo(DummySnowBall	,iTween.Hash("a",1,"time",2f,"easetype",iTween.EaseType.linear));
		
		yield return new WaitForSeconds(1.3f);
		
		if(Type == 0){
			Eff_breath[0].emit = false;
		}else if(Type == 1){
			Eff_breath[1].emit = false;
		}
		
		if(Guide_Hand != null && isGameStart){
			Guide_Hand.SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		SnowBallSpinTrigger = false;
		Snd_Hoo.Stop();
		Snd_completeSnowBall.Play();
		
		if(!isTutorial){
		}
		iTween.MoveTo(Obj_SnowFairy[Type],iTween.Hash("position",Pos_SnowFairyOrigin[Type],"time",1f,"easetype",iTween.EaseType.linear));
		
		if(!isTutorial){
			yield return new WaitForSeconds(0.5f);
			
			// The guide comes from the side opposite the ball: Type 0 uses DragGuide[1].
			if(Type == 0){ //리트라이시 방향 변경
				temp = 1;
			}else{
				temp = 0;
			}

			// Only one guide clone is kept; a press on the trigger and StartMagic destroy it.
			if(currentCloneGuide==null){
				currentCloneGuide = Instantiate(DragGuide[temp]) as GameObject;
				currentCloneGuide.transform.position = DragGuide[temp].transform.position;
				currentCloneGuide.SetActive(true);
			}
		}
		
		// The idle timer runs only in a started game, not in the tutorial.
		if(isGameStart){
		timerStart();
		}
		TriggerOn();
		
	}
	
	/// <summary>
	/// Reopens input, including touch that an interrupt locked.
	/// </summary>
	void TriggerOn(){
		Trigger.collider.enabled	= true;
		triggerKey					= true;
		isTouchEnable				= true;
		
	}
	
	void TriggerOff(){
		Trigger.collider.enabled	= false;
		triggerKey					= false;

	}
	
	/// <summary>
	/// Starts the charge effect for one side; Scheduler_interrupt later stops the same ChargeMagic
	/// entry.
	/// </summary>
	void StartMagic(string type){
		Snd_ChargeMagic.Play();
		if(type.Equals("Left")){
			ChargeMagic[0].Play();
		}else if(type.Equals("Right")){
			ChargeMagic[1].Play();
		}
		currentCloneGuide.SetActive(false);
		Destroy(currentCloneGuide);
		currentCloneGuide = null;
		
	}
}
