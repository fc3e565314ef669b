/*
 * Runs a stop-and-slice run: scrolling backgrounds carry the player into named trigger colliders,
 * and OnTriggerEnter counts checkpoints, flags witch rounds, halts at stop points and shows the
 * clear dialog at the end. At a stop point, GameSquence pans the camera, may play the witch
 * interruption, then opens mouse input. A press-and-drag draws a line through draging. On release,
 * Update judges whether the stroke crossed the target objects and was long enough, and AutoCutting
 * then plays the fairy cut and the icicle drop before Run resumes scrolling. tutorialScheduler
 * plays the same cut automatically once, then turns tutorial mode off. stopPoint, isStartGame,
 * isSetLineRender, copyLineRender and colliderCheck link these steps together.
 */
using UnityEngine;
using System.Collections;

public class PointDetector_234C2 : MonoBehaviour {

	public Camera targetCam;		//위치 연산용

	/// <summary>
	/// Counts CountChecker triggers passed. It is checked against witchSpawnIndex and MaxGameCount,
	/// and at 1 it shows the first guide hand.
	/// </summary>
	public int GameCount = 0;
	public int MaxGameCount;
	
	/// <summary>
	/// Entries are counted from 1: a value of 3 flags the witch on the third CountChecker, when
	/// GameCount is still 2 before the increment.
	/// </summary>
	public int[] witchSpawnIndex;
	
	public GameObject Action_Run;
	public GameObject Action_Stop;
	
	public GameObject Actor_Witch;
	public Transform Pos_Origin;
	public Transform Pos_Start;

	
	public LoopBackgrounds[] backgrounds;
	
	
	public GameObject ActionCam;
	public Transform Pos_AllCam;
	public Transform Pos_OriginCam;
	
	
	/// <summary>
	/// Set by the latest CountChecker and read by GameSquence at the next stop point.
	/// </summary>
	private bool isSpawnWitch = false;
	
	/// <summary>
	/// Gates all mouse handling in Update. GameSquence clears it at its start and sets it at its
	/// end outside tutorial mode; AutoCutting clears it after a successful cut.
	/// </summary>
	bool isStartGame;
	
	/// <summary>
	/// Set by the last StopPoint trigger. Most sequences here dereference it, so they depend on a
	/// stop point having been hit first.
	/// </summary>
	StopPoint_234C2 stopPoint;
	
	public GameObject[] Dialog_Interrupt;
	
	GameObject target;				//누른 오브젝트 정보

	private int dragCount = 0;		//중복방지를 위한 변수
	
	public LineRenderer lineRender;
	/// <summary>
	/// One instance per press, plus one in the tutorial. Each is faded out by iTween and then
	/// destroyed in afterDestory.
	/// </summary>
	LineRenderer copyLineRender;    //복사본 linerenderer
	/// <summary>
	/// False when a press begins; draging sets it on its first frame. A release is judged only when
	/// it is true.
	/// </summary>
	bool isSetLineRender;

	/// <summary>
	/// World point 3 units in front of the camera at the press, used for the stroke's angle and
	/// length.
	/// </summary>
	Vector3 LineStartPos;
	Vector3 LineEndPos;
	
	/// <summary>
	/// Set once the drag passes over either named target object, and cleared after every judged
	/// release.
	/// </summary>
	bool colliderCheck = false;
	/// <summary>
	/// Stops a second AutoCutting from starting while one is running; it is cleared partway through
	/// the cut.
	/// </summary>
	bool isAutoCutting = false;

	/// <summary>
	/// While true, StopPoint triggers do not start GameSquence, and GameSquence neither enables
	/// input nor starts the idle timer.
	/// </summary>
	bool isTutorialMode = true;

	
	public GameObject[] Dialog_Tutorial;
	public Transform Pos_TutorialStart;				//안내선 위치 
	public Transform Pos_TutorialEnd; 				//안내선 위치
	
	public GameObject GuideHand;					//안내 손 
	public GameObject firstGuidehand;				//첫 안내 손
	
	public GameObject Dialog_FairyControllReady;	//조작 대사 Ready
	public GameObject Dialog_FairyControllDone;		//조작 대사 Done 
	
	public GameObject[] Dialog_Fail;
	public GameObject Dialog_Clear;
	
	//for line renderer
	private	float startTime= 0;
	private float speed = 0;
	private float journeyLength = 0;
	
	public AudioSource Snd_IcebreakSmall;
	public AudioSource Snd_IceGrind;
	public AudioSource Snd_IcebreakBig;
	public AudioSource Snd_Success;
	public AudioSource Snd_Fail;
	public AudioSource Snd_Done;
	public AudioSource Snd_Magic;
	public AudioSource Snd_MagicExp;
	public AudioSource Snd_AppearWitch;
	public AudioSource Snd_EarthcQuake;
	public AudioSource Snd_StoreMagic;
	public ParticleSystem handMagic;
	public GameObject layMagic;
	public ParticleSystem BoomMagic;
	
	private int inter_rndIndex;
	
	private float stime;
	public float waitTime;
	
	public GameObject[] Dialog_Wait;
	
	bool isStop = true;
	
	void timerStart()
	{
		stime = 0;
		isStop = false;
	}
	void timerStop()
	{
		isStop = true;
		stime = 0;
	}

	// Use this for initialization
	void Start () {
		// Scrolling is halted and the first tutorial dialog shown; the run does not start from
		// here.
		Stop();
		Dialog_Tutorial[0].SetActive(true); 
	}
	
	void tutorialStart()
	{
		StartCoroutine( tutorialScheduler() );
	}
	
	/// <summary>
	/// Scripted demo that relies on stopPoint being set before it is first used about 5 s in. It
	/// runs GameSquence, which leaves input off in tutorial mode, then draws the line with the
	/// guide hand and repeats the cut and icicle steps inline.
	/// </summary>
	IEnumerator tutorialScheduler()
	{
		StartGameSquence();
		yield return new WaitForSeconds(4.0f);
		GuideHand.SetActive(true);
		// Shifts the hand texture by half its width. Because sharedMaterial is changed, every
		// renderer using that material changes too.
		GuideHand.transform.GetChild(0).renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0.5f,0));
		yield return new WaitForSeconds(0.2f);
		GuideHand.transform.GetChild(0).renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0,0));
		yield return new WaitForSeconds(0.3f);
		
		startTime = Time.time;
		speed = 5.5f;
		journeyLength = Vector3.Distance(Pos_TutorialStart.position,Pos_TutorialEnd.position);
		// drawline grows the line at speed/journeyLength of the path per second. With
		// journeyLength 2.75 the line reaches the end in 0.5 s, matching the hand's move.
		copyLineRender = Instantiate(lineRender) as LineRenderer;
		
		iTween.MoveTo(GuideHand,iTween.Hash("position",Pos_TutorialEnd,"time",0.5f,"onupdate","drawline","onupdatetarget",gameObject,"easetype",iTween.EaseType.linear));		//이동
		yield return new WaitForSeconds(0.5f);
		Snd_IcebreakSmall.Play();
		Snd_Success.Play();
		
		ParticleEmitter clone = Instantiate(stopPoint.CurrectParticle) as ParticleEmitter;
		clone.transform.position = stopPoint.CurrectParticle.transform.position;
		clone.gameObject.SetActive(true);
		
		GuideHand.transform.GetChild(0).renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0.5f,0));
		yield return new WaitForSeconds(0.2f);
		
		stopPoint.IceFairy.SetActive(true);
		GameObject _lineObj = copyLineRender.gameObject;
		// Fades the line's alpha to 0 over 2 s, then hands the line object to afterDestory.
		iTween.ColorTo(_lineObj, iTween.Hash("a",0,"time",2,"easeType",iTween.EaseType.linear,"oncomplete","afterDestory","oncompletetarget",this.gameObject,"oncompleteparams",_lineObj));
		Vector3 originPos = stopPoint.IceFairy.transform.position;
		iTween.MoveTo(stopPoint.IceFairy,iTween.Hash(
		"x",stopPoint.Pos_FairyOrigin.position.x,"time",1.5f,"easeType",iTween.EaseType.easeOutSine				));

		
		yield return new WaitForSeconds(1.5f);
		
		GuideHand.SetActive(false);
		
		yield return new WaitForSeconds(0.5f);
		
		Snd_IceGrind.Play();
		stopPoint.FairyTail.emit = true;
		stopPoint.Dialog_StartAction.SetActive(true);

		
		// The fairy moves to GameCollider[9]'s x while GuideLine shrinks to 0 width over the same
		// 2.5 s. Update mirrors that width onto the inner texture and the shadow.
		iTween.MoveTo(stopPoint.IceFairy,iTween.Hash(
		"x",stopPoint.GameCollider[9].transform.position.x,"time",2.5f,"easeType",iTween.EaseType.linear				));


		iTween.ScaleTo(stopPoint.GuideLine, iTween.Hash(
			"x",0,"time",2.5f,"easeType",iTween.EaseType.linear,"isLocal",true			));

		yield return new WaitForSeconds(3f);

		iTween.ShakePosition(stopPoint.Action_icicle, iTween.Hash("x",0.05f,"time",0.5f));
		
		Snd_IceGrind.Stop();
		Snd_IcebreakBig.Play();
		stopPoint.FairyTail.emit = false;
		stopPoint.Dialog_StopAction.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(stopPoint.IceFairy,iTween.Hash(
		"x",stopPoint.Pos_FairyExit.transform.position.x,"time",1.0f,"easeType",iTween.EaseType.easeOutSine				));
		
		yield return new WaitForSeconds(1.0f);
		
		iTween.MoveTo(stopPoint.Action_icicle,iTween.Hash("position",stopPoint.Pos_iciclePos,"time",2.0f,"easeType",iTween.EaseType.easeInExpo));		//이동
		
		yield return new WaitForSeconds(1.5f);
		
		// Restores the full width of 10 so the next stop point starts with a whole guide line.
		stopPoint.GuideLine.transform.localScale = new Vector3(10,stopPoint.GuideLine.transform.localScale.y,stopPoint.GuideLine.transform.localScale.z);
		
		stopPoint.GuideLine.SetActive(false);
		stopPoint.SliceShadow.SetActive(false);
		iTween.MoveTo(ActionCam,iTween.Hash("position",Pos_AllCam,"time",1.0f,"easeType",iTween.EaseType.easeOutSine				));		//이동
		
		yield return new WaitForSeconds(0.5f);
		
		ParticleEmitter _clone = Instantiate(stopPoint.DropStar) as ParticleEmitter;
		_clone.transform.position = stopPoint.DropStar.transform.position;
		
		_clone.gameObject.SetActive(true);
		
		Snd_Done.Play();
		
		yield return new WaitForSeconds(0.5f);
		Dialog_Tutorial[1].SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(ActionCam,iTween.Hash("position",Pos_OriginCam,"time",1.0f,"easeType",iTween.EaseType.easeOutSine				));		//이동
		
		yield return new WaitForSeconds(1.5f);
		// Putting the fairy back at originPos lets the next cut start from the same place.
		stopPoint.IceFairy.transform.position = originPos;
		
		stopPoint.IceFairy.SetActive(false);
		
		yield return new WaitForSeconds(0.5f);
		Dialog_Tutorial[2].SetActive(true);
		

		// From here on, StopPoint triggers start GameSquence and input is enabled.
		isTutorialMode = false;
		
		yield return new WaitForSeconds(1.5f);
		Run();
		Dialog_FairyControllDone.SetActive(true);

		
		yield return new WaitForSeconds(2.5f);
		returnIcicle();
	}
	
	/// <summary>
	/// Fraction = elapsed × speed / journeyLength. Vector3.Lerp clamps it to 1, so the end point
	/// stops at Pos_TutorialEnd.
	/// </summary>
	void drawline()
	{
			copyLineRender.SetPosition(0,Pos_TutorialStart.position);
			float distCovered = (Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			Vector3 middle = Vector3.Lerp(Pos_TutorialStart.position,Pos_TutorialEnd.position,fracJourney);
			
			copyLineRender.SetPosition(1,middle);
	}
	
	
	// Update is called once per frame
	void Update () {
		if(!isStop)
		{
			stime += Time.deltaTime;
			if(stime >= waitTime)
			{			
				// The int overload of Random.Range gives 0 or 1, so only Dialog_Wait[0] or [1] is
				// shown.
				int rndIndex = (int)Random.Range(0,2);
				Dialog_Wait[rndIndex].SetActive(true);
				stime = 0;
			}
		}
	
		// Each frame the inner wall texture tiles by the guide's x scale, and the shadow takes the
		// rest of 10: guide 10 gives shadow 0, guide 4 gives shadow 6.
		if(stopPoint != null)
		{		
			stopPoint.GuideLine_inner.renderer.material.mainTextureScale = new Vector2(stopPoint.GuideLine.transform.localScale.x,0);		//in wall 조절
			stopPoint.SliceShadow.transform.localScale = new Vector3(10-stopPoint.GuideLine.transform.localScale.x,stopPoint.SliceShadow.transform.localScale.y,stopPoint.SliceShadow.transform.localScale.z);
		}
		
		// A new line starts with both ends at the press point, 3 units in front of the camera.
		if (isStartGame && Input.GetMouseButtonDown(0)) {
				if(!isSetLineRender && isStartGame)
				{
					copyLineRender = Instantiate(lineRender) as LineRenderer;
					LineStartPos = targetCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3));
					
					copyLineRender.SetPosition(0,targetCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3)));
					copyLineRender.SetPosition(1,targetCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3)));
					
				}
				if(firstGuidehand.activeSelf)
				{
					iTween.Stop(firstGuidehand);
					firstGuidehand.SetActive(false);
				}
			// Started by name; the idle timer is stopped while the player draws.
			StartCoroutine("draging");
			timerStop();
		}
		if(Input.GetMouseButtonUp(0) && isStartGame){
			
			if(isSetLineRender)
			{		
				
				GameObject _lineObj = copyLineRender.gameObject;
				iTween.ColorTo(_lineObj, iTween.Hash("a",0,"time",2,"easeType",iTween.EaseType.linear,"oncomplete","afterDestory","oncompletetarget",this.gameObject,"oncompleteparams",_lineObj));
				// Clearing the reference makes the next press build a fresh line, while iTween
				// still holds the old object for destruction.
				copyLineRender = null;				
				isSetLineRender = false;
				
				float Dist = Vector3.Distance(LineStartPos,targetCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3)));
				
				
				if(colliderCheck)
				{
					
					Snd_IcebreakSmall.Play();
				}
				// With the target crossed and Dist over 0.8, the cut succeeds. With the target
				// crossed and Dist of 0.8 or less, only the small break sound plays. With no
				// target crossed, either branch restarts the timer and shows a random fail dialog.
				if(colliderCheck && Dist > 0.8 && !isAutoCutting)
				{	 
					Debug.Log("???");				
					StartCoroutine(AutoCutting());					
					isAutoCutting = true;
					ParticleEmitter clone = Instantiate(stopPoint.CurrectParticle) as ParticleEmitter;
					clone.transform.position = stopPoint.CurrectParticle.transform.position;
					clone.gameObject.SetActive(true);
					Snd_Success.Play();
					timerStop();
				}else if(!colliderCheck && Dist < 0.8){
						timerStart();
						Snd_Fail.Play();
						int rndIndex = Random.Range(0,3);
						Dialog_Fail[rndIndex].SetActive(true);
				}else if(!colliderCheck)
				{
						timerStart();
						Snd_Fail.Play();
					    int rndIndex = Random.Range(0,3);
						Dialog_Fail[rndIndex].SetActive(true);
				}
				colliderCheck = false;
			}
			target = null;
		}
	}
	
	void afterDestory(GameObject temp)
	{
		Debug.Log("it is Destroyer~!");
		Destroy(temp);
		temp = null;
	}
	/// <summary>
	/// The first frame only marks the line as set. Later frames move its end, compute the angle in
	/// degrees (straight up gives 90) and log the length.
	/// </summary>
	IEnumerator draging(){
		while(Input.GetMouseButton(0)){
			
			if(!isSetLineRender)
			{
				isSetLineRender = true;
			}else{
				 copyLineRender.SetPosition(1,targetCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3)));
				 
				 float angle = Mathf.Atan2(
				 targetCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3)).y-LineStartPos.y,
				 targetCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3)).x-LineStartPos.x
				 )*180/3.141592f;
				 

				 

				 		Debug.Log("Distance = "+Vector3.Distance(LineStartPos,targetCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3))));
			}
			
			target = GetTouchObject();
			if(target != null){ 
					
					// Only these two names set colliderCheck. Other hits leave it unchanged, so
					// one pass over a target lasts until release.
					if(target.name.Equals("winter_sea_cave_moveroad10") || target.name.Equals("winter_sea_cave_moveroad9"))

						colliderCheck = true;
			}
			yield return 0;
		}
	}
	
	/// <summary>
	/// Waits 2 s, blocks input, then runs the fairy sweep and DropIcicle. The flags are cleared
	/// before the final 4.5 s wait that resets the fairy.
	/// </summary>
	IEnumerator AutoCutting()
	{
		yield return new WaitForSeconds(2.0f);
		
		isStartGame = false;
		
		// Non-null only if a new press made a line during the 2 s wait, since the release already
		// cleared the reference.
		if(copyLineRender != null)
		{
			GameObject _lineObj = copyLineRender.gameObject;
		iTween.ColorTo(_lineObj, iTween.Hash("a",0,"time",3,"easeType",iTween.EaseType.linear,"oncomplete","afterDestory","oncompletetarget",this.gameObject,"oncompleteparams",_lineObj));
		}
		
		Vector3 originPos = stopPoint.IceFairy.transform.position;
		stopPoint.IceFairy.SetActive(true);
		
		iTween.MoveTo(stopPoint.IceFairy,iTween.Hash(
		"x",stopPoint.Pos_FairyOrigin.position.x,"time",1.5f,"easeType",iTween.EaseType.easeOutSine				));
		yield return new WaitForSeconds(1.5f);
		Snd_IceGrind.Play();
		
		stopPoint.FairyTail.emit = true;
		stopPoint.Dialog_StartAction.SetActive(true);
		
		iTween.MoveTo(stopPoint.IceFairy,iTween.Hash(
		"x",stopPoint.GameCollider[9].transform.position.x,"time",2.5f,"easeType",iTween.EaseType.linear				));
		
		iTween.ScaleTo(stopPoint.GuideLine, iTween.Hash(
			"x",0,"time",2.5f,"easeType",iTween.EaseType.linear,"isLocal",true			));
			
			
		yield return new WaitForSeconds(3.0f);

			stopPoint.FairyTail.emit = false;
			stopPoint.Dialog_StopAction.SetActive(true);
		
		iTween.ShakePosition(stopPoint.Action_icicle, iTween.Hash("x",0.05f,"time",0.5f));
		
		Snd_IceGrind.Stop();
		Snd_IcebreakBig.Play();
		
			yield return new WaitForSeconds(1.5f);
			iTween.MoveTo(stopPoint.IceFairy,iTween.Hash(
			"x",stopPoint.Pos_FairyExit.transform.position.x,"time",1.0f,"easeType",iTween.EaseType.easeOutSine				));
			DropIcicle();
			
		isAutoCutting = false;
		isSetLineRender = false;
		
		yield return new WaitForSeconds(4.5f);
		stopPoint.IceFairy.transform.position = originPos;
		stopPoint.IceFairy.SetActive(false);
		
	}
	
	/// <summary>
	/// Shows the fairy tail particles for 1.5 s.
	/// </summary>
	IEnumerator PlayTailEff()
	{
		stopPoint.FairyTail.emit = true;
		yield return new WaitForSeconds(1.5f);
		stopPoint.FairyTail.emit = false;
	}
	//collider~
	void OnTriggerEnter(Collider coll)
	{
		// Ends the run only when every checkpoint has been counted, that is when GameCount equals
		// MaxGameCount.
		if(coll.name.Equals("EndingChecker"))
		{
			if(GameCount == MaxGameCount)
			{ 
				Stop();
				Dialog_Clear.SetActive(true);
				return;
			}
		}
		
		if(coll.name.Equals("CountChecker"))
		{
			isSpawnWitch = false;
			// GameCount is compared before its increment, hence the -1 on each entry.
			for(int i=0 ; i<witchSpawnIndex.Length ; i++)
			{
				if(GameCount == witchSpawnIndex[i]-1)
				{
					isSpawnWitch = true;
				}
			}
			
			if(isSpawnWitch)
			{				
				//스폰예약위치
				CountChecker_234C2 reserv = coll.GetComponent<CountChecker_234C2>() as CountChecker_234C2;
				// Needs a CountChecker_234C2 component on the trigger; its snow dummy is shown
				// ahead of the witch round.
				reserv.mySnowDummy.SetActive(true);
			}
		
			GameCount++;

			return;
		}else if(coll.name.Equals("StopPoint")){
			// Halts the backgrounds and keeps this stop point's data for the sequences that
			// follow.
			Stop();
			
			stopPoint = null;
			stopPoint = coll.GetComponent<StopPoint_234C2>() as StopPoint_234C2;
			
			
			if(!isTutorialMode)
			{
			
				StartGameSquence();
			}
		}
	}
	
	void Run()
	{
		// Run and Stop set speed on backgrounds[0] and [1]: 4 to scroll, 0 to halt.
		backgrounds[0].speed = 4;
		backgrounds[1].speed = 4;	//4
		
		Action_Run.SetActive(true);
		
	}
	void Stop()
	{
		backgrounds[0].speed = 0;
		backgrounds[1].speed = 0;
		
		Action_Stop.SetActive(true);
	}
	
	void StartGameSquence()
	{
		StartCoroutine(GameSquence());
	}
	
	/// <summary>
	/// Blocks input, pans out, plays the witch round if flagged, pans to the stop point's
	/// ActionPosition, then opens input and shows the guide line and shadow.
	/// </summary>
	IEnumerator GameSquence()
	{
		isStartGame = false;
		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(ActionCam,iTween.Hash("position",Pos_AllCam,"time",1,"easeType",iTween.EaseType.easeOutSine				));
		
		yield return new WaitForSeconds(1.5f);

		if(isSpawnWitch)
		{

			Snd_AppearWitch.Play();
			iTween.MoveTo(Actor_Witch,iTween.Hash("position",Pos_Origin,"time",1.0f,"easeType",iTween.EaseType.easeOutSine				));
			yield return new WaitForSeconds(1.0f);
			
			int rndIndex = (int)Random.Range(0,2);
			Dialog_Interrupt[rndIndex].SetActive(true);
			
			yield return new WaitForSeconds(3f);
			
			// Dialog 0 gets an extra 0.5 s before the blast.
			if(rndIndex == 0)
			{
				yield return new WaitForSeconds(0.5f);
			}
			
			Snd_MagicExp.Play();
			
			stopPoint.mySnowDummy.SetActive(false);
			
			// The copy sits under the original's parent at the same position and is destroyed
			// about 2 s later.
			GameObject clone = Instantiate(stopPoint.dropParticle) as GameObject;
			clone.transform.parent = stopPoint.dropParticle.transform.parent;
			clone.transform.position = stopPoint.dropParticle.transform.position;
			clone.SetActive(true);
			yield return new WaitForSeconds(0.3f);
			
			Snd_EarthcQuake.Play();
			
			yield return new WaitForSeconds(0.7f);
			iTween.MoveTo(Actor_Witch,iTween.Hash("position",Pos_Start,"time",1.0f,"easeType",iTween.EaseType.easeOutSine				));
			yield return new WaitForSeconds(1.0f);
			
			
			Destroy(clone);
		}
		iTween.MoveTo(ActionCam,iTween.Hash("position",stopPoint.ActionPosition,"time",1.0f,"easeType",iTween.EaseType.easeOutSine				));
		
		yield return new WaitForSeconds(1.5f);
		
		if(!isTutorialMode)
		{	
			isStartGame = true;
		}

		dragCount = 0;
		
		if(!isTutorialMode)
		{
			timerStart();
		}
		
		// Only at the stop point reached after the first checkpoint does the looping guide hand
		// appear.
		if(GameCount == 1)
		{
		startGuide();
		}
		
		stopPoint.GuideLine.SetActive(true);
		stopPoint.SliceShadow.SetActive(true);

		Dialog_FairyControllReady.SetActive(true);
	}
	
	void startGuide()
	{
		firstGuidehand.SetActive(true);
		// Loops the hand to Pos_TutorialEnd. Both callbacks reset the texture offset, and the
		// first press in Update stops the tween.
		iTween.MoveTo(firstGuidehand,iTween.Hash("delay",0.5f,"position",Pos_TutorialEnd,"time",1.5f,"easetype",iTween.EaseType.easeOutCirc,"loopType",iTween.LoopType.loop,"onstart","OnStartGuide","onstarttarget",this.gameObject,"oncomplete","OnEndGuide","oncompletetarget",this.gameObject));
	}
	
	void OnStartGuide()
	{
		firstGuidehand.transform.GetChild(0).renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0,0));
	}
	void OnEndGuide()
	{
		firstGuidehand.transform.GetChild(0).renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0,0));
	}
	
	 	
	void DropIcicle()
	{
		StartCoroutine( dropIcicleScheduler() );
	}
	
	/// <summary>
	/// The icicle falls over 2 s. After 1.5 s the guide is reset and the camera pans out for the
	/// star burst, then back, Run resumes, and 2.5 s later the icicle returns.
	/// </summary>
	IEnumerator dropIcicleScheduler()
	{
		iTween.MoveTo(stopPoint.Action_icicle,iTween.Hash("position",stopPoint.Pos_iciclePos,"time",2.0f,"easeType",iTween.EaseType.easeInExpo));		//이동
		yield return new WaitForSeconds(1.5f);
		stopPoint.GuideLine.transform.localScale = new Vector3(10,stopPoint.GuideLine.transform.localScale.y,stopPoint.GuideLine.transform.localScale.z);
		stopPoint.GuideLine.SetActive(false);
		stopPoint.SliceShadow.SetActive(false);
		
		
		
		iTween.MoveTo(ActionCam,iTween.Hash("position",Pos_AllCam,"time",1.0f,"easeType",iTween.EaseType.easeOutSine				));		//이동
		
		yield return new WaitForSeconds(0.5f);
		
		Snd_IcebreakBig.Play();
		ParticleEmitter clone = Instantiate(stopPoint.DropStar) as ParticleEmitter;
		clone.transform.position = stopPoint.DropStar.transform.position;
		clone.gameObject.SetActive(true);
		
		Snd_Done.Play();
		
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(ActionCam,iTween.Hash("position",Pos_OriginCam,"time",1.0f,"easeType",iTween.EaseType.easeOutSine				));		//이동
		
		yield return new WaitForSeconds(1.5f);
		Dialog_FairyControllDone.SetActive(true);
		
		Run();
		yield return new WaitForSeconds(2.5f);
		returnIcicle();
		
	}
	
	void returnIcicle()
	{
		// Moves the icicle back to Pos_iCicleOriginPos for the next stop point.
		stopPoint.Action_icicle.transform.position = stopPoint.Pos_iCicleOriginPos.position;
	}
	
	// 마우스 위치의 오브젝트를 반환하는 함수
	GameObject GetTouchObject(){
		
		RaycastHit hit;
		GameObject target = null;
		Ray ray = targetCam.ScreenPointToRay(Input.mousePosition);

		// With no maximum distance passed, any hit along the ray counts; a miss returns null.
		if (Physics.Raycast(ray.origin, ray.direction * 10,out hit)){
			target = hit.collider.gameObject;
		}

		return target;
	}
	
	/// <summary>
	/// Stops the charge effect and sound, then ActionMagic fires after 0.4 s, shows the ray for 0.5
	/// s and cuts the sound 1.4 s after the call.
	/// </summary>
	void ShootMagic()
	{
		handMagic.Stop();
		Snd_StoreMagic.Stop();
		StartCoroutine(ActionMagic());
	}
	
	IEnumerator ActionMagic()
	{
		yield return new WaitForSeconds(0.4f);
		BoomMagic.Play();
		layMagic.SetActive(true);
		Snd_Magic.Play();
		yield return new WaitForSeconds(0.5f);
		layMagic.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		Snd_Magic.Stop();
	}
	
	/// <summary>
	/// After 0.3 s, delayMagic starts the hand particles and the charge sound.
	/// </summary>
	void ReadyMagic()
	{
		StartCoroutine("delayMagic");	
	}
	
	IEnumerator delayMagic()
	{
		yield return new WaitForSeconds(0.3f);
		handMagic.Play();
		Snd_StoreMagic.Play();
	}
}
