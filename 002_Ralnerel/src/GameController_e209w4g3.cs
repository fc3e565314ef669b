/*
 * Runs a vine-swinging round on four vines reused in a ring. A tap while the next grab point is in
 * reach reparents PlayableBoot to that vine, FixedUpdate swings it there, and 0.3 s later the
 * following vine is moved 1.5 units ahead. Each vine move raises GameCount. When it matches the
 * next value from SectionRandomIndexGen, a shuffled character object appears on the moved vine,
 * until four sections bring out the road end. A tap out of reach shows the fail dialogs and locks
 * input, and an idle timer shows a wait dialog every waitTime seconds.
 */
using UnityEngine;
using System;
using System.Collections;


public class GameController_e209w4_G3 : MonoBehaviour {

	public GameObject PlayableBoot;
	public Animator BootsAnimator;
	public Transform[] Vine;
	public Transform[] VineGrabPoint;
	public SecondStepArray[] VineInTheChar;

	public GameObject Obj_RoadEnd;

	public Transform TestTransform;

	/// <summary>
	/// While set, FixedUpdate eases the boot toward the current grab point on each step.
	/// </summary>
	private bool isLoopMoving;

	public GameObject Dialog_Jump;
	public GameObject Dialog_Fail;
	public GameObject Dialog_FailVoice;

	private bool isTouch;
	/// <summary>
	/// Index 0 to 3 of the vine the boot holds, wrapping from 3 back to 0.
	/// </summary>
	private int loopingIndex;

	public GameObject GuideHand;
	private bool guideOn;
	private bool guideOff;

	private bool isForceOff;
	/// <summary>
	/// Starts true, so the wait timer stays off until timerStart.
	/// </summary>
	private bool isStop = true;

	public AudioSource Snd_GuideActive;
	public AudioSource Snd_Touch;
	public AudioSource Snd_Fail;
	public AudioSource Snd_Jump;
	public AudioSource Snd_JumpFail;


	void Start () {
		// Holds one shuffled object index from 0 to 3 per section, read with currentSection.
		charSortedArray = new int[4]{0, 1, 2, 3};
		RandomIndexSorting(charSortedArray);

		int[] ddval = rndValGenerator(0, 20);
		
		// Holds one GameCount value per section, at which a character is shown.
		objectIndex = SectionRandomIndexGen(SectionRangeMin, MaxGame, SectionCount);
		for(int i=0; i<objectIndex.Length; i++){
			Debug.Log("step "+i+" = "+objectIndex[i]);
		}
		// Places Vine[2] 1.5 units beyond Vine[1] before play and counts as the first vine move,
		// so GameCount starts at 1.
		SetVinePosition(loopingIndex);
	}

	private int[] charSortedArray;
	private int[] objectIndex;

	public int GameCount;
	public int SectionRangeMin;
	public int MaxGame;
	public int SectionCount;
	public int currentSection;

	private bool isGamePlay;

	public bool isCompleteAction;

	public Transform Pos_BootsPreCompleteJump;
	public Transform Pos_BootsCompleteJump;

	public GameObject Dialog_CompleteJump;

	public Transform Pos_Complete;
	public GameObject Eff_Complete;
	public AudioSource Snd_Complete;

	private bool distCheck;

	void FixedUpdate () {
		if(!isStop){
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so stime adds up seconds.
			// Range(0, 2) picks Dialog_Wait[0] or Dialog_Wait[1].
			stime += Time.deltaTime;
			if(stime >= waitTime){
				int rand = UnityEngine.Random.Range(0, 2);
				Dialog_Wait[rand].SetActive(true);
				stime = 0;
			}
		}

		if(isLoopMoving){
			jumpLoopingMove();
		}

		// The next grab point wraps from index 3 to 0. distCheck is true when the boot is within
		// 0.4 units of it, and touchBegan reads it.
		int tempIdx = loopingIndex+1;
		if(loopingIndex+1 >= 4){
			tempIdx = 0;
		}

		distCheck = distanceCheck(VineGrabPoint[tempIdx], 0.4f);

		if(isCompleteAction){
			jumpLoopingCompleteMove();
		}

		if(isGamePlay){
			touchAbleGuide(distCheck);
		}else{
			// Swing movement and the complete move keep running above even when play is stopped;
			// only guide handling stops here, and touch handling stops in Update.
			return;
		}

	}

	void Update () {
		if(!isGamePlay || isForceOff)return;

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
		// A jump needs no touch in progress and the next grab point in reach. loopingIndex moves
		// ahead before reparenting so the boot joins the next vine.
		if(!isTouch && distCheck){
			StartCoroutine(bootsJumpAni());
			isTouch = true;
			isLoopMoving = true;
			loopingIndex+=1;
			if(loopingIndex == 4){
				loopingIndex = 0;
			}
			PlayableBoot.transform.parent = VineGrabPoint[loopingIndex].parent;
			StartCoroutine(delayAfterPosMove());
			StartCoroutine(delayAfterEnable());
			Snd_Touch.Play();
			Snd_Jump.Play();
			timerStop();
		}else if(!isLoopMoving && !isTouch && !distCheck){ //Touch fail
			isTouch = true;
			StartCoroutine(delayAfterEnable());
			if(!Dialog_Fail.activeSelf && !Dialog_Jump.activeSelf){
				Dialog_FailVoice.SetActive(true);
				Dialog_Fail.SetActive(true);
				// ForceGuideOff sets isForceOff, which stops Update and touchAbleGuide until
				// touchEnable clears it.
				ForceGuideOff();	
				Snd_Fail.Play();
				Snd_JumpFail.Play();
				timerStop();
			}
		}		
	}

	private void touchRelease(Vector3 position){
	}

	public float waitTime;
	public GameObject[] Dialog_Wait;

	private float stime;

	private void timerStart(){
		stime = 0;
		isStop = false;
	}

	private void timerStop(){
		isStop = true;
		stime = 0;
	}

	public GameObject Dialog_End;

	public void GameCompleteAction(){
		StartCoroutine(GameCompleteScheduler());	
	}

	public AudioSource Snd_Grap;

	/// <summary>
	/// Waits 1.5 s, hops the boot to Pos_BootsPreCompleteJump in 0.5 s, then drops it to
	/// Pos_Complete in 0.3 s. It then shows the effect, and 2.5 s later the end dialog, about 4.9 s
	/// in total.
	/// </summary>
	private IEnumerator GameCompleteScheduler(){
		timerStop();
		yield return new WaitForSeconds(1.5f);
		PlayableBoot.transform.parent =  Pos_BootsCompleteJump;
		Snd_Jump.Play();

		iTween.MoveTo(PlayableBoot, iTween.Hash("position", Pos_BootsPreCompleteJump, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(PlayableBoot, iTween.Hash("rotation", Pos_Complete, "time", 0.5f));


		BootsAnimator.SetFloat("LoopActionType", 60);
		BootsAnimator.SetBool("LoopAction", true);

		yield return new WaitForSeconds(0.6f);
		iTween.MoveTo(PlayableBoot, iTween.Hash("position", Pos_Complete, "time", 0.3f, "easeType", iTween.EaseType.easeInSine));
		yield return new WaitForSeconds(0.3f);
		Eff_Complete.SetActive(true);
		Snd_Complete.Play();
		BootsAnimator.SetFloat("LoopActionType", 0);

		yield return new WaitForSeconds(2.5f);
		Dialog_End.SetActive(true);
	}

	private IEnumerator JumpingSchedule(){
		iTween.MoveBy(PlayableBoot, iTween.Hash("x", PlayableBoot.transform.position.x + 0.1f, "y", PlayableBoot.transform.position.y + 0.1f, "time", 0.5f ));
		yield return new WaitForSeconds(0.5f);
		isLoopMoving = true;
	}

	/// <summary>
	/// Locks touch for 0.8 s after any tap and then restarts the wait timer.
	/// </summary>
	private IEnumerator delayAfterEnable(){
		yield return new WaitForSeconds(0.8f);
		isTouch = false;
		timerStart();
	}

	/// <summary>
	/// Holds LoopAction true for 0.1 s, then plays the grab sound 0.5 s later.
	/// </summary>
	private IEnumerator bootsJumpAni(){
		BootsAnimator.SetFloat("LoopActionType", 256);
		BootsAnimator.SetBool("LoopAction", true);
		yield return new WaitForSeconds(0.1f);
		BootsAnimator.SetBool("LoopAction", false);
		yield return new WaitForSeconds(0.5f);
		Snd_Grap.Play();
	}

	private void touchEnable(){
		isForceOff = false;
	}

	public void gamePlay(){
		// Play cannot resume once four sections have been placed.
		if(currentSection < 4){
			isGamePlay = true;
			timerStart();
		}
	}

	public void gameStop(){
		isGamePlay = false;
		timerStop();
	}

	private void ForceGuideOff(){
		GuideHand.SetActive(false);
		isForceOff = true;
	}

	/// <summary>
	/// Shows or hides the hint hand only when it changes, so the guide sound plays once each time
	/// the grab point comes into reach.
	/// </summary>
	private void touchAbleGuide(bool distCheck){
		if(isForceOff)return;

		if(distCheck && !GuideHand.activeSelf){
			Debug.Log("guideOn");
			GuideHand.SetActive(true);
			Snd_GuideActive.Play();
		}else if(!distCheck && GuideHand.activeSelf){
			Debug.Log("guideOff");
			GuideHand.SetActive(false);
		}
	}

	private void jumpLoopingMove(){
		// MoveUpdate and RotateUpdate move the boot only part of the way per call, so it reaches
		// the grab point over many steps.
		iTween.MoveUpdate (PlayableBoot, iTween.Hash("position", VineGrabPoint [loopingIndex], "time", 1.3f));
		iTween.RotateUpdate (PlayableBoot, iTween.Hash("rotation", VineGrabPoint [loopingIndex], "time", 1.3f));
		// Unity compares quaternions approximately, so this fires once the rotation is close. The
		// snap then removes the remaining offset and ends the swing.
		if(PlayableBoot.transform.rotation == VineGrabPoint [loopingIndex].rotation){
			isLoopMoving = false;
			Debug.Log("Stop~!!!!!!");
			PlayableBoot.transform.rotation = VineGrabPoint [loopingIndex].transform.rotation;
			PlayableBoot.transform.position = VineGrabPoint [loopingIndex].transform.position;
		}
	}

	/// <summary>
	/// Uses the same easing and snap as jumpLoopingMove, toward Pos_BootsCompleteJump, and clears
	/// isCompleteAction when done.
	/// </summary>
	private void jumpLoopingCompleteMove(){
		iTween.MoveUpdate (PlayableBoot, iTween.Hash("position", Pos_BootsCompleteJump, "time", 1.3f));
		iTween.RotateUpdate (PlayableBoot, iTween.Hash("rotation", Pos_BootsCompleteJump, "time", 1.3f));
		if(PlayableBoot.transform.rotation == Pos_BootsCompleteJump.rotation){
			isCompleteAction = false;
			Debug.Log("Stop~!!!!!!");
			PlayableBoot.transform.rotation = Pos_BootsCompleteJump.rotation;
			PlayableBoot.transform.position = Pos_BootsCompleteJump.position;
		}
	}

	private bool distanceCheck(Transform targetPos, float checkDistance){
		float dist = Vector3.Distance( PlayableBoot.transform.position , targetPos.transform.position);

		if(dist <= checkDistance){
			return true;
		}
		return false;
	}

	/// <summary>
	/// After a jump to loopingIndex L, passing L − 1 (3 when L is 0) makes SetVinePosition place
	/// vine L + 1 ahead of vine L.
	/// </summary>
	private IEnumerator delayAfterPosMove(){
		yield return new WaitForSeconds(0.3f);

		if( loopingIndex - 1 == -1){
			SetVinePosition(3);
		}else{
			SetVinePosition(loopingIndex -1);
		}
	}

	/// <summary>
	/// For valIndex v, moves Vine[(v + 2) % 4] to 1.5 local units beyond Vine[(v + 1) % 4]. For
	/// example, when v is 3, Vine[1] goes after Vine[0].
	/// </summary>
	private void SetVinePosition(int valIndex){
		GameCount +=1;
		Debug.Log("currentSection num : "+currentSection);
		if(valIndex == 0){
			Vine[2].localPosition = new Vector3(Vine[1].localPosition.x+1.5f, Vine[1].localPosition.y, Vine[1].localPosition.z);
				
			// Once every section value is used, a call still moves the vine and counts GameCount
			// but shows nothing more.
			if(currentSection >= objectIndex.Length){
				return;
			}
			// A character appears on the vine just moved when GameCount reaches this section's
			// value, and then the next section starts.
			if(objectIndex[currentSection] == GameCount){
				VineInTheChar[2].Obj[charSortedArray[currentSection]].SetActive(true);
				currentSection +=1;
			}

			// From the fourth section on, the road end moves to the x of the vine just placed and
			// keeps its own y and z.
			if(currentSection >= 4){
				Obj_RoadEnd.transform.position = new Vector3(Vine[2].position.x, Obj_RoadEnd.transform.position.y, Obj_RoadEnd.transform.position.z);
				Obj_RoadEnd.SetActive(true);
			}
			

		}else if(valIndex == 1){
			Vine[3].localPosition = new Vector3(Vine[2].localPosition.x+1.5f, Vine[2].localPosition.y, Vine[2].localPosition.z);
			if(currentSection >= objectIndex.Length){
				return;
			}
			if(objectIndex[currentSection] == GameCount){
				VineInTheChar[3].Obj[charSortedArray[currentSection]].SetActive(true);
				currentSection +=1;
			}
			
			if(currentSection >= 4){
				Obj_RoadEnd.transform.position = new Vector3(Vine[3].position.x, Obj_RoadEnd.transform.position.y, Obj_RoadEnd.transform.position.z);
				Obj_RoadEnd.SetActive(true);
			}
		}else if(valIndex == 2){
			Vine[0].localPosition = new Vector3(Vine[3].localPosition.x+1.5f, Vine[3].localPosition.y, Vine[3].localPosition.z);
			if(currentSection >= objectIndex.Length){
				return;
			}
			if(objectIndex[currentSection] == GameCount){
				VineInTheChar[0].Obj[charSortedArray[currentSection]].SetActive(true);
				currentSection +=1;
			}

			if(currentSection >= 4){
				Obj_RoadEnd.transform.position = new Vector3(Vine[0].position.x, Obj_RoadEnd.transform.position.y, Obj_RoadEnd.transform.position.z);
				Obj_RoadEnd.SetActive(true);
			}

		}else if(valIndex == 3){
			Vine[1].localPosition = new Vector3(Vine[0].localPosition.x+1.5f, Vine[0].localPosition.y, Vine[0].localPosition.z);
			if(currentSection >= objectIndex.Length){
				return;
			}
			if(objectIndex[currentSection] == GameCount){
				VineInTheChar[1].Obj[charSortedArray[currentSection]].SetActive(true);
				currentSection +=1;
			}
			
			if(currentSection >= 4){
				Obj_RoadEnd.transform.position = new Vector3(Vine[1].position.x, Obj_RoadEnd.transform.position.y, Obj_RoadEnd.transform.position.z);
				Obj_RoadEnd.SetActive(true);
			}
		}
			
	}

	/// <summary>
	/// Returns the numbers 0 to max − 1 in shuffled order, using the same swap loop as
	/// RandomIndexSorting.
	/// </summary>
	private int[] rndValGenerator(int min, int max){
		
		int[] indexes = new int[max];
		for(int i=0; i<max; i++){
			indexes[i] = i;
		}

		for(int i=0; i<indexes.Length; i++){
			int randIndex = UnityEngine.Random.Range(0, i+1);
            int temp = indexes[i];
            indexes[i] = indexes[randIndex];
            indexes[randIndex] = temp;
		}

		return indexes;
	}

	/// <summary>
	/// Uses the same in-place shuffle as GameController_e209w4g2: each element swaps with a random
	/// element at or before it.
	/// </summary>
	private void RandomIndexSorting(int[] ary){
		for(int i=0; i<ary.Length; i++){
			int randIndex = UnityEngine.Random.Range(0, i+1);
            int temp = ary[i];
            ary[i] = ary[randIndex];
            ary[randIndex] = temp;
		}
	}

	/// <summary>
	/// Splits minRange to maxRange (both inclusive) into SectionCount consecutive blocks and picks
	/// one random value per block, so the results rise with the section. For example, 3, 12 and 4
	/// give 10 values and block sizes 3, 3, 2, 2, with picks from 3–5, 6–8, 9–10 and 11–12.
	/// </summary>
	private int[] SectionRandomIndexGen(int minRange, int maxRange, int SectionCount){
		int SetRangeVal = maxRange + 1 - minRange;
		int[] retList = new int[SetRangeVal];
		for(int i=0; i<retList.Length; i++){
			retList[i] = minRange+i;
		}

		int testMIn = retList[0];
		int testMax = retList[retList.Length-1];

		int allObjectCount = retList.Length; // 에셋 총 개수
		int interver = allObjectCount / SectionCount; // 섹션 당 들어갈 개수
		int rest 	 = allObjectCount%SectionCount;

		int[] cutObjList = new int[SectionCount];
		int[] retValList = new int[SectionCount];

		for(int i=0; i<cutObjList.Length; i++){
			cutObjList[i] = interver;
		}

		// The remainder goes one each to the first blocks, so block sizes differ by at most one.
		for(int j=0; j<rest; j++){
			cutObjList[j] = cutObjList[j] +1;
		}

		for(int i=0; i<cutObjList.Length; i++){
			if(i == 0){
				// Range's upper bound is exclusive, so each pick stays inside its own block.
				retValList[i] = UnityEngine.Random.Range(minRange, (cutObjList[i]+minRange) );
			}else{
				// initVal is minRange plus the sizes of all earlier blocks, which makes it the
				// first value of block i.
				int initVal = minRange;
				for(int j=0; j<i; j++){
					initVal +=cutObjList[j];
				}

				int maxVal = (initVal+cutObjList[i]);
				retValList[i] = UnityEngine.Random.Range( initVal, maxVal);
			}
		}

		return retValList;
	}
}

