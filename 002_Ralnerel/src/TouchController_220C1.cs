/*
 * Runs a four-slot tap-and-drag minigame. Touching a slot in `breasts` sends ActionBottle toward
 * it, and a long drag starts Bottle_ChangeToGameBottle, which fills ActionMilk and then passes to
 * CompleteMilk. Between rounds, breastBust swells a random slot, and breastBustAfter plays the
 * fail effects when the swell finishes. On chosen rounds at slots 1 and 2, a grabber either steals
 * the bottle (SwipeGotMilk, then SwiperActionInit) or is driven off by touching its gadget. Shared
 * flags decide which handlers act, and completeCount reaching 10 ends the game.
 */
using UnityEngine;
using System.Collections;


public class TouchController_220C1 : myTouchController{

	public ParticleSystem[] Eff_shot_Milk;
	public ParticleSystem Eff_FailDrop;
	
	public GameObject[] breasts;
	public GameObject[] breastSkin;
	
	/// <summary>
	/// Sized to 4 in Start. An entry is true while that slot's swell tween runs, and is cleared by
	/// StartBleastAction or 1.5 s into DelayAfterBreastBust.
	/// </summary>
	bool[] isBreastBustStart;
	public ParticleSystem[] Eff_BustBoomStain;
	
	Vector3 touchPos;
	
	/// <summary>
	/// Set by StartBleastAction and cleared by StopBleastAction. drag reads it to choose between
	/// starting and stopping, and DelayAfterBreastBust will not start a new swell while it is true.
	/// </summary>
	bool dragStartTrigger;
	
	bool isGetMilk;
	/// <summary>
	/// Set when a grabber reaches the bottle. While true, CompleteMilk skips its success path, and
	/// the wait and fail dialogs and the next swell are suppressed. SwiperActionInit and
	/// waitAfterinit clear it.
	/// </summary>
	bool lostMilk;
	/// <summary>
	/// Set 3 s into the fill. While true, touchBegan and drag ignore slot input.
	/// </summary>
	bool isMilkDropComplete;
	public GameObject ActionBottle;
	
	public GameObject ActionMilk;
	Vector3 ActionBottle_OriginPos;
	
	public GameObject[] EmptyBottle;
	Vector3[] EmptyBottle_OriginPos;
	
	public GameObject[] GameBottle;
	
	public GameObject[] CompleteBottle;
	Vector3[] CompleteBottle_OriginPos;
	
	public Transform SuccessBottlePos;
	
	
	
	public Transform Swiper;
	public Transform[] SwiperStartPos;
	
	public GameObject[] SwiperMoveAction;
	
	
	int touchTargetIndex;
	
	public Transform[] Pos_grabberEnd;
	public Transform[] Pos_grabberStart;
	public GameObject[] Obj_grabber;
	
	public GameObject MilkBox;
	public Transform MilkBox_StartPos;
	public Transform MilkBox_EndPos;
	
	public GameObject[] Dialog_CompleteMilkAction;
	
	public GameObject[] Obj_CompleteMilk;
	public Transform CheckOutPos;
	
	/// <summary>
	/// Shuffled in Start. Its first swiperAppearCount entries are the completeCount values at which
	/// a grabber may appear. With a count of 2 and a shuffle starting {4,7,...}, the fifth and
	/// eighth bottles are the targets.
	/// </summary>
	int[] swiperAppearIndex = new int[10]{0,1,2,3,4,5,6,7,8,9};
	
	bool SwiperStart;
	bool BleastActionStart;
	
	int completeCount;
	
	bool isGameOver;
	
	public GameObject[] Dialog_Guide;

	public GameObject Obj_GuideHand;
	bool isTutorial=true;
	public GameObject Dialog_GameStart;
	public GameObject[] Dialog_Numbers;
	public GameObject[] Dialog_SwiperFail;
	public GameObject[] Dialog_SwiperSuccess;
	public GameObject[] Dialog_Fail;

	public GameObject Dialog_GameOver;
	
	public AudioSource Snd_GrapAppear;
	public AudioSource Snd_MilkBreast;
	public AudioSource Snd_Fail;
	public AudioSource Snd_BoxAppear;
	public AudioSource Snd_PopMilk;
	public AudioSource Snd_SwipeFail;
	public AudioSource Snd_Clear;
	public AudioSource Snd_SuccessSwipe;

	public GameObject Eff_Clear;
	public GameObject[] Eff_SwiperGrap;

	public GameObject[] Obj_SwiperGuideHand;
	bool isFirstSwiping=true;
	


	/// <summary>
	/// Only this many leading entries of swiperAppearIndex are read, so it must not exceed 10.
	/// </summary>
	public int swiperAppearCount=0;
	/// <summary>
	/// Counts successful steals. Once it reaches 3, drag spawns no more grabbers.
	/// </summary>
	int swiperSuccess=0;

	/// <summary>
	/// Swaps each element with a randomly chosen one up to itself. The int overload of Random.Range
	/// excludes its upper bound, hence i + 1.
	/// </summary>
	public void RandomSorting(int[]  ary){
		for( int i = 0; i < ary.Length; i ++ ){
			// At i=0 the range is [0,1), so the first element always swaps with itself.
			int rnd = Random.Range( 0, i+1 );
			int temp = ary[i];
			ary[i] = ary[rnd];
			ary[rnd] = temp;
		}
	}

	/// <summary>
	/// The idle timer counts only while this is false. timerStart and timerStop both reset stime.
	/// </summary>
	bool isStop = false;
	float stime = 0.0f;
	/// <summary>
	/// Seconds without a touch before a wait dialog shows. Random.Range(0,2) gives 0 or 1, so
	/// Dialog_Wait needs at least two entries.
	/// </summary>
	public float waitTime;

	public GameObject[] Dialog_Wait;

	void timerStart(){
		stime = 0f;
		isStop = false;
	}
	void timerStop(){
		isStop = true;
		stime = 0f;
	}

	bool isBustEnd;

	public GameObject[] UI_Count;

	public override void update(){
		if(!isStop){
			stime += Time.deltaTime;
			
			// time
			if(stime >= waitTime){
				// Each time stime reaches waitTime, a random wait dialog appears unless milk was
				// just stolen or the game is over. The count then restarts, so the dialog repeats
				// every waitTime seconds.
				if((!lostMilk) && (!isGameOver)){
					int rnd = Random.Range(0 , 2);
					Dialog_Wait[rnd].SetActive(true);
				}
				stime = 0f;
			}
		}
	}


	// Use this for initialization
	void Start () {

		// The shuffle and the position capture must happen before the tutorial and any drag read
		// these values.
		RandomSorting(swiperAppearIndex);
		OriginPositionSetting();
		
		
		isBreastBustStart = new bool[4];
		for(int i=0;i<isBreastBustStart.Length;i++){
			isBreastBustStart[i] = false;
		}
		
		Tutorial();
	}

	void Tutorial(){
		StartCoroutine(TutorialSchedul());
	}
	IEnumerator TutorialSchedul(){
		// sharedMaterial changes the material asset itself, so every object using it also shifts
		// its texture by half.
		Obj_GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
		Dialog_Guide [0].SetActive (true);
		yield return new WaitForSeconds (1f);
		
		Obj_GuideHand.SetActive (true);
		yield return new WaitForSeconds (1f);
		Obj_GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0, 0));
		
		yield return new WaitForSeconds (1f);
		Dialog_Guide [1].SetActive (true);
		
		iTween.MoveTo (Obj_GuideHand, iTween.Hash ("y", Obj_GuideHand.transform.position.y + 0.15f, "time", 1.5f, "easetype", iTween.EaseType.easeOutBack));
		
		yield return new WaitForSeconds (0.5f);
		// From here the script demonstrates on slot 3. The coroutine totals about 14 s before
		// isTutorial clears, and until then every input handler returns early.
		touchBreastAction (3);
		
		yield return new WaitForSeconds (1.5f);
		iTween.MoveTo (Obj_GuideHand, iTween.Hash ("y", Obj_GuideHand.transform.position.y - 0.15f, "time", 1.5f, "easetype", iTween.EaseType.easeOutBack));
		
		
		Dialog_Guide [2].SetActive (true);
		
		// StartBleastAction also starts Bottle_ChangeToGameBottle. Because isTutorial is still
		// true, that coroutine takes its short 0.3 s path.
		StartBleastAction (3);
		iTween.Stop (breasts [3]);
		iTween.ScaleTo (breasts [3], iTween.Hash ("x", 0.7f, "y", 1.2f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		Eff_shot_Milk [3].Play ();
		
		yield return new WaitForSeconds (2.5f);
		iTween.Stop (breasts [3]);
		iTween.ScaleTo (breasts [3], iTween.Hash ("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		Eff_shot_Milk [3].Stop ();
		
		yield return new WaitForSeconds (0.5f);
		Obj_GuideHand.SetActive (false);
		
		yield return new WaitForSeconds (6f);
		Dialog_GameStart.SetActive (true);
		
		isTutorial = false;
		timerStart ();
	}

	void StartBust(){
		// The int overload excludes 4, so this picks slot 0–3.
		int rnd = Random.Range(0,4);
		breastBust(rnd);
	}
	
	void OriginPositionSetting(){
		
		ActionBottle_OriginPos = ActionBottle.transform.position;
		
		// Both arrays are fixed at four, so CompleteBottle and EmptyBottle need at least four
		// entries.
		CompleteBottle_OriginPos = new Vector3[4];
		for(int i=0;i<CompleteBottle_OriginPos.Length;i++)
		{
			CompleteBottle_OriginPos[i]= CompleteBottle[i].transform.position;
		}

		EmptyBottle_OriginPos = new Vector3[4];
		for(int i=0;i<EmptyBottle_OriginPos.Length;i++)
		{
			EmptyBottle_OriginPos[i] = EmptyBottle[i].transform.position;
		}
	}	
	
	void breastBust(int index){
		// The swell scales to 1.5×1.3 over 5 s. When it ends, iTween calls breastBustAfter(index)
		// on this object by name. StartBleastAction stops the tween, so a slot drained in time
		// never triggers the callback.
		iTween.ScaleTo(breasts[index], iTween.Hash("x",1.5f,"y", 1.3f, "time",5f,"easetype",iTween.EaseType.linear, 
					   "oncompletetarget",this.gameObject, "oncomplete", "breastBustAfter","oncompleteparams",index));
		iTween.ColorTo(breastSkin[index], iTween.Hash("a",0.75f, "time",5f,"easetype",iTween.EaseType.linear));
		isBreastBustStart[index] = true;      
	}
	
	void breastBustAfter(int index){
		// Disabling the collider blocks touches on this slot during the fail sequence. It is
		// re-enabled 1.8 s later in DelayAfterBreastBust.
		breasts[index].collider.enabled = false;
		StartCoroutine(DelayAfterBreastBust(index));
	}
	
	IEnumerator DelayAfterBreastBust(int index){
		Snd_Fail.Play ();
		// Stays true until this coroutine ends, which stops waitAfterinit from starting a second
		// overlapping swell.
		isBustEnd = true;
		Eff_FailDrop.Play ();
		if(!lostMilk){
			int rnd = Random.Range(0 , 2);
			Dialog_Fail[rnd].SetActive(true);
		}
		Eff_BustBoomStain[index].Play ();
		iTween.Stop(breasts[index]);
		iTween.Stop(breastSkin[index]);
		
		Snd_MilkBreast.Play();
		
		iTween.ScaleTo(breasts[index], iTween.Hash("x",0.7f,"y", 1.2f, "time",1.3f,"easetype",iTween.EaseType.easeOutBack));
		iTween.ColorTo(breastSkin[index], iTween.Hash("a",0, "time",1.3f,"easetype",iTween.EaseType.linear));
		
		// The effect index comes from the second '_' token of the object's name, so "x_2" plays
		// Eff_shot_Milk[2]. This matches index only if names follow array order.
		int targetIndex = int.Parse((breasts[index].name.Split(new char[]{'_'}))[1]);
		Eff_shot_Milk[targetIndex].Play();
		
		yield return new WaitForSeconds(1.5f);
		
		isBreastBustStart[index] = false;
		iTween.Stop(breasts[index]);
		iTween.ScaleTo(breasts[index], iTween.Hash("x",1f,"y", 1f, "time",0.3f,"easetype",iTween.EaseType.linear));
		Eff_shot_Milk[targetIndex].Stop();
		
		yield return new WaitForSeconds(0.3f);
		breasts[index].collider.enabled = true;
		touchEnable = true;
		
		yield return new WaitForSeconds(2.0f);
		// Chains the next swell 3.8 s after the first, but only when no drag, steal or fill is
		// active. Otherwise waitAfterinit starts it.
		if(!dragStartTrigger && !lostMilk && !BleastActionStart){
			StartBust();
		}
		isBustEnd = false;
	}
	
	public override void touchBegan(GameObject touchTarget){
		if( touchTarget != null ) {
			if(!isTutorial){
				// A name such as "x_gadget_1" means the grabber button for slot 1. Any other name
				// must carry a numeric slot in its second token, or int.Parse throws.
				if( touchTarget.name.Split( new char[]{'_'} )[1].Equals("gadget") ) {
					int target = int.Parse( touchTarget.name.Split( new char[]{'_'} )[2] );
					SwiperFailAction( target );
				}
				else{
					if(!isMilkDropComplete){
						touchTargetIndex = int.Parse(touchTarget.name.Split(new char[]{'_'})[1]);
						touchPos = Input.mousePosition;
						touchBreastAction(touchTargetIndex);
						// The touch stops the idle timer. A later round reset restarts it.
						timerStop();
					}
				}
			}
		}
	}
	
	void touchBreastAction(int index){
		
		// ActionBottle moves to the slot's empty bottle only while no fill is running, so touches
		// during a round leave it in place.
		if(!BleastActionStart){
			iTween.MoveTo(ActionBottle, iTween.Hash("position",EmptyBottle[index].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
	}
	
	Vector3 ScreenToWorld(Vector2 screenPos){
		
		Ray ray = Camera.main.ScreenPointToRay( screenPos );
		RaycastHit hit;
		
		if( Physics.Raycast( ray, out hit )){
			return hit.point;
		}
		
		// When the raycast hits nothing, this solves for where the ray meets the y=0 plane. With
		// origin.y 10 and direction.y -0.5, t is 20.
		float t = -ray.origin.y / ray.direction.y;
		return ray.GetPoint( t );
	}
	
	
	public override void drag(GameObject dragTarget){
		if(!isTutorial){
			if( dragTarget != null ) {
				// Grabber objects are never treated as slots.
				if( !dragTarget.name.Split( new char[]{'_'} )[0].Equals("grabber") ) {
					if(!isMilkDropComplete){
						float screenDis = Vector3.Distance( new Vector3( Camera.main.camera.WorldToScreenPoint( touchPos ).x, Camera.main.camera.WorldToScreenPoint( touchPos ).y, 0 ),
						                                   new Vector3( Camera.main.camera.WorldToScreenPoint( Input.mousePosition ).x, Camera.main.camera.WorldToScreenPoint( Input.mousePosition ).y, 0 ) );
						
						// A distance under 1000 with milking active stops it. Over 1000 with none
						// active, milking starts on the slot now under the pointer.
						if( screenDis >= 0 && screenDis < 1000f && dragStartTrigger){
							int index = int.Parse(touchTarget.name.Split(new char[]{'_'})[1]);
							StopBleastAction(index);
						}
						else if(screenDis > 1000f && !dragStartTrigger){
							int nextIndex = int.Parse(dragTarget.name.Split(new char[]{'_'})[1]);
							// StartBleastAction disables the other colliders, so this check
							// confines a round to its first slot.
							if(breasts[nextIndex].collider.enabled){
								StartBleastAction(nextIndex);
								
								if(!SwiperStart){
									
									// A grabber comes only at slots 1 or 2, with fewer than three
									// steals so far, and when completeCount is one of the chosen
									// values. The shuffled values are distinct, so at most one
									// iteration matches.
									if(swiperSuccess < 3){
										if(nextIndex==1 || nextIndex ==2){
											
											for(int i = 0 ; i < swiperAppearCount ; i++){
												if(completeCount == swiperAppearIndex[i]){
													if(isFirstSwiping){
														Obj_SwiperGuideHand[nextIndex].SetActive(true);
													}
													SwiperStealAction(nextIndex);
												}
											}
											
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	IEnumerator Bottle_ChangeToGameBottle(int index){
		// Setting this first keeps later StartBleastAction calls in the same round from starting a
		// second fill.
		BleastActionStart = true;
		StopBleastAction(index);
		
		iTween.Stop(ActionBottle);
		iTween.MoveTo(ActionBottle, iTween.Hash("position",GameBottle[index].transform.position, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.2f);
		iTween.ScaleTo(ActionMilk, iTween.Hash("y", 1,"time", 3, "easetype", iTween.EaseType.linear));
		
		// 처음 튜토리얼에서는
		if(isTutorial){
			yield return new WaitForSeconds(2.8f);
			isMilkDropComplete = true;
			yield return new WaitForSeconds(0.3f);
			CompleteMilk(index);
		}
		else{
			yield return new WaitForSeconds(2.8f);
			isMilkDropComplete = true;
			// The fill completes at 3.0 s. With a grabber active, CompleteMilk waits until 5.0 s,
			// while the grabber arrives at 4.7 s (1.7 s delay plus 3 s move), so lostMilk is
			// already set and the success path is skipped.
			if(SwiperStart){
				yield return new WaitForSeconds(2.0f);
				CompleteMilk(index);
			}
			else{
				yield return new WaitForSeconds(0.5f);
				CompleteMilk(index);
			}
		}
	}
	
	void CompleteMilk(int index){
		StopBleastAction(index);
		if(!lostMilk){
			iTween.MoveTo(ActionBottle, iTween.Hash("position",SuccessBottlePos.position, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
			// Indexed by completeCount, so Dialog_CompleteMilkAction needs ten entries.
			Dialog_CompleteMilkAction[completeCount].SetActive(true);
			
			iTween.MoveTo(MilkBox, iTween.Hash("position",MilkBox_EndPos.position, "time", 0.2f, "delay", 1.5f, "easetype", iTween.EaseType.linear));
			StartCoroutine(afterCompleteMilk());
		}
	}
	
	IEnumerator afterCompleteMilk(){
		yield return new WaitForSeconds(0f);
		Snd_PopMilk.Play();
		// The 1.5 s wait matches MilkBox's tween delay, so its sound plays as the box arrives.
		yield return new WaitForSeconds(1.5f);
		Snd_BoxAppear.Play();
	}
	
	void CompleteAfterInit(){
		// The objects for the current count are shown before the increment. After the tenth bottle
		// the count goes from 9 to 10 and the game-over branch runs.
		Obj_CompleteMilk[completeCount].SetActive(true);
		Dialog_Numbers[completeCount].SetActive(true);
		
		completeCount++;
		if( completeCount < 10){
			ActionBottle.transform.position = ActionBottle_OriginPos;
			ActionMilk.transform.localScale = new Vector3(1,0,1);
			
			iTween.MoveTo(MilkBox, iTween.Hash("position",MilkBox_StartPos.position, "time", 0.2f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
			StartCoroutine(waitAfterinit());
		}else {
			ActionBottle.transform.position = ActionBottle_OriginPos;
			ActionMilk.transform.localScale = new Vector3(1,0,1);
			StartCoroutine(waitAfterGameOver());
		}
	}
	
	IEnumerator waitAfterGameOver(){
		
		// Set at once so the idle timer stops showing wait dialogs. The clear effect follows at 2
		// s and the dialog at 5 s.
		isGameOver=true;
		yield return new WaitForSeconds(2.0f);
		Snd_Clear.Play();
		Eff_Clear.SetActive(true);
		yield return new WaitForSeconds(3.0f);
		Dialog_GameOver.SetActive(true);
		
	}
	
	
	void CompleteCount(string count){
		
		// Receives the count as a string. For "3", Obj_CompleteMilk[3] rises by 0.07, UI_Count[2]
		// hides, and UI_Count[3] shows for 1.5 s.
		int intCount = int.Parse(count);
		
		iTween.MoveTo ( Obj_CompleteMilk[intCount], iTween.Hash("y", Obj_CompleteMilk[intCount].transform.position.y+0.07f,"time",0.50f,"delay", 0,"easetype", iTween.EaseType.easeOutSine));
		if(intCount > 0){
			UI_Count[intCount-1].SetActive(false);
		}
		UI_Count[intCount].SetActive(true);
		StartCoroutine(waitAfterDisableCount(intCount));
		
	}
	IEnumerator waitAfterDisableCount(int count){
		yield return new WaitForSeconds(1.5f);
		UI_Count[count].SetActive(false);
	}
	
	IEnumerator waitAfterinit(){
		yield return new WaitForSeconds(2.0f);
		touchEnable = true;
		BleastActionStart = false;
		SwiperStart = false;
		isMilkDropComplete = false;
		lostMilk = false;
		// BleastActionStart was just cleared, so the only test left is isBustEnd, which prevents a
		// second swell while the fail sequence runs.
		if(!BleastActionStart && !isBustEnd){
			StartBust();
		}
		// Restores the colliders that StartBleastAction disabled on the other slots.
		for(int i=0;i<breasts.Length;i++){
			breasts[i].collider.enabled = true;
		}
		timerStart ();
	}
	
	public override void touchRelease(GameObject touchTarget){
		if( touchTarget != null ) {
			if(!isTutorial){
				// Lifting the finger only stops the squeeze. The fill coroutine, once started,
				// keeps running.
				if(dragStartTrigger)
				{
					int index = int.Parse(touchTarget.name.Split(new char[]{'_'})[1]);
					StopBleastAction(index);
				}
			}
		}
	}
	
	void StartBleastAction(int index){
		dragStartTrigger = true;
		iTween.Stop(breasts[index]);
		iTween.ScaleTo(breasts[index], iTween.Hash("x",0.7f,"y", 1.2f, "time",0.3f,"easetype",iTween.EaseType.easeOutBack));
		Eff_shot_Milk[index].Play();
		
		Snd_MilkBreast.Play();
		
		// Draining a swelling slot cancels the swell. Its skin tween stops and fades back to
		// transparent.
		if(isBreastBustStart[index]){
			isBreastBustStart[index] = false;
			iTween.Stop(breastSkin[index]);
			iTween.ColorTo(breastSkin[index], iTween.Hash("a",0, "time",1.3f,"easetype",iTween.EaseType.linear));
		}
		
		if(!BleastActionStart){
			StartCoroutine(Bottle_ChangeToGameBottle(index));
			// Only the slot that starts the round keeps its collider. The others stay off until
			// waitAfterinit or SwiperActionInit re-enables them.
			if(breasts[index].collider.enabled){
				for(int i =0 ; i<breasts.Length;i++){
					if(i!=index){
						breasts[i].collider.enabled = false;
					}
				}
			}
		}
		
	}
	
	void StopBleastAction(int index){
		dragStartTrigger = false;
		iTween.Stop(breasts[index]);
		// Returns the slot to scale 1 with an elastic bounce. This is also called by touchRelease,
		// drag, CompleteMilk and SwipeGotMilk.
		iTween.ScaleTo(breasts[index], iTween.Hash("x",1f,"y", 1f, "time",1f,"easetype",iTween.EaseType.easeOutElastic));
		
		Eff_shot_Milk[index].Stop();
	}
	
	void SwiperStealAction(int index){
		SwiperStart = true;
		
		// Pos_grabberEnd[index] is passed as a Transform, which iTween accepts as a target
		// position. When the grabber arrives, SwipeGotMilk(index) runs.
		iTween.MoveTo(Obj_grabber[index], iTween.Hash("position",Pos_grabberEnd[index], "time", 3.0f, "delay", 1.7f, "easetype", iTween.EaseType.linear
		                                              , "oncompletetarget",this.gameObject, "oncomplete", "SwipeGotMilk","oncompleteparams",index));
		StartCoroutine(GrapAppearAction());
	}
	
	IEnumerator GrapAppearAction(){
		// Plays the appear sound at 1.4 s and again at 2.8 s, across the grabber's delayed
		// approach.
		yield return new WaitForSeconds(1.4f);
		Snd_GrapAppear.Play();
		yield return new WaitForSeconds(1.4f);
		Snd_GrapAppear.Play();
	}
	
	void SwiperFailAction(int index){
		if(isFirstSwiping){
			// The guide hand shows only until the first grabber ends, whether driven off here or
			// successful in SwipeGotMilk.
			isFirstSwiping = false;
			Obj_SwiperGuideHand[index].SetActive(false);
		}
		
		
		Eff_SwiperGrap[index].SetActive(false);
		Snd_SwipeFail.Play();
		
		int rnd = Random.Range(0 , 2);
		Dialog_SwiperFail[rnd].SetActive(true);
		
		// Sends the grabber home in 0.2 s. swiperSuccess is not increased, so later grabbers stay
		// possible.
		iTween.MoveTo(Obj_grabber[index], iTween.Hash("position", Pos_grabberStart[index], "time", 0.2f, "easetype", iTween.EaseType.easeInBack));
		StartCoroutine(swipeActionAfterEff());
		
		
	}
	
	IEnumerator swipeActionAfterEff(){
		yield return new WaitForSeconds(0.5f);
		// Re-enables the grab effects for both slots 1 and 2, whichever grabber ended.
		Eff_SwiperGrap[1].SetActive(true);
		Eff_SwiperGrap[2].SetActive(true);
	}
	
	public override void dragAndDropAction(GameObject selectedTarget){
	}
	
	void SwipeGotMilk(int index){
		Eff_SwiperGrap[index].SetActive(false);
		
		if(isFirstSwiping){
			isFirstSwiping = false;
			Obj_SwiperGuideHand[index].SetActive(false);
		}
		
		swiperSuccess++;
		
		Snd_GrapAppear.Stop();
		Snd_SuccessSwipe.Play();
		lostMilk = true;
		StopBleastAction(index);
		iTween.Stop(ActionBottle);
		
		// Parenting the bottle to the grabber makes it ride back with it. SwiperActionInit
		// reparents it to the root.
		ActionBottle.transform.parent = Obj_grabber[index].transform;
		
		iTween.MoveTo(Obj_grabber[index], iTween.Hash("position",Pos_grabberStart[index], "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeInBack
		                                              ,"oncompletetarget",this.gameObject, "oncomplete", "SwiperActionInit"));
		StartCoroutine(swipeActionAfterEff());
	}
	
	/// <summary>
	/// Resets the round like waitAfterinit but starts no swell. completeCount is unchanged, so the
	/// same count can trigger another grabber until three steals.
	/// </summary>
	void SwiperActionInit(){
		int rnd = Random.Range(0 , 2);
		Dialog_SwiperSuccess[rnd].SetActive(true);
		
		touchEnable = true;
		SwiperStart = false;
		ActionBottle.transform.parent = this.transform.root;
		
		ActionBottle.transform.position = ActionBottle_OriginPos;
		ActionMilk.transform.localScale = new Vector3(1,0,1);
		
		for(int i=0;i<breasts.Length;i++){
			breasts[i].collider.enabled = true;
		}
		SwiperStart = false;
		BleastActionStart = false;
		
		isMilkDropComplete = false;
		lostMilk = false;
		timerStart ();
	}
}
