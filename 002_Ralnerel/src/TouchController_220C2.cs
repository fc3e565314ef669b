/*
 * Drives the nest-and-egg game. Tapping a nest that holds an egg plays an effect, shows the
 * Pritevio and Boot figures there using their current points, reshuffles the points and disables
 * touch. Tapping an empty nest that has an owner interrupts that chicken. GetEggAction or
 * GetEggTutorialAction then record the egg, and after delays they update the counter and show
 * return figures, or the end panel at 15 eggs. The update timer repeats a waiting line while an
 * egg sits in a nest.
 */
using UnityEngine;
using System.Collections;

public class TouchController_220C2 : myTouchController {
	
	public NestController_220C2 NestController;
	public ChickenBehavior_220C2[] targetChicken;
	public Transform Pritevio;
	public Transform Boot;
	public Transform[] PinPoints;
	/// <summary>
	/// The points (0-2) pick which figure variant appears. Start sets Pritevio to 2 and Boot to 0.
	/// </summary>
	private int PritevioPoint;
	private int BootPoint;
	
	public GameObject[] Nest_Pritevio_0;
	public GameObject[] Nest_Pritevio_1;
	public GameObject[] Nest_Pritevio_2;
	public GameObject[] Nest_Boot_0;
	public GameObject[] Nest_Boot_1;
	public GameObject[] Nest_Boot_2;
	
	public GameObject[] Return_Pritevio_0;
	public GameObject[] Return_Pritevio_1;
	public GameObject[] Return_Pritevio_2;
	public GameObject[] Return_Boot_0;
	public GameObject[] Return_Boot_1;
	public GameObject[] Return_Boot_2;
	
	public GameObject UI_Panal;
	public GameObject[] UI_Eggs;
	public Transform Pos_InGame;
	public Transform Pos_OutGame;
	
	public GameObject Dialog_TutorialEnd;
	public GameObject Dialog_CompleteStart;
	public GameObject[] Dialog_Currect;
	public GameObject[] Dialog_Wait;

	
	public GameObject TutorialAction_Pritevio;
	public GameObject TutorialAction_Boot;
	
	public GameObject[] Eff_Nest;
	public GameObject[] Eff_touch;
	
	public AudioSource Snd_EggTouch;
	public AudioSource Snd_Appear;
	public AudioSource Snd_UITwinkle;
	public AudioSource Snd_UIAppear;
	public GameObject[] UI_Numbers;
	public AudioSource Snd_Count;
	
	public GameObject UI_Number;
	
	private int[] rndArray = new int[]{0,1,2};

	
	private float stime;
	public float waitTime;
	/// <summary>
	/// The timer starts stopped; GameStart runs it, and tapping an egg stops it.
	/// </summary>
	private bool isStop = true;
	
	void timerStart()
	{
		stime 	= 0.0f;
		isStop 	= false;
	}
	
	void timerStop()
	{
		isStop 	= true;
		stime 	= 0.0f;
	} 
	public override void update() {
		
		if(!isStop) 
		{
			stime += Time.deltaTime;
			// Once waitTime passes, stime resets to 0, so the check repeats every waitTime seconds
			// until timerStop.
			if(stime >= waitTime)
			{
				if(NestController.isInEgg[0] || NestController.isInEgg[1] || NestController.isInEgg[2])
				{
					int rndId;
					// Unity's integer Range excludes the max, so this gives 0 or 1.
					rndId = Random.Range(0,2);
					
					Dialog_Wait[rndId].SetActive(true);
				}
				
				stime = 0.0f;
				
			}
			
		}
	}
	
	
	void Start () {
		PritevioPoint = 2;
		BootPoint = 0;
		

		// Only chicken 1 starts in tutorial mode; GameStart later loops all three and enables
		// touch.
		targetChicken[1].TutorialMode();
	}
	
	void GameStart()
	{
		targetChicken[0].ChickenLoopStart();
		targetChicken[1].ChickenLoopStart();
		targetChicken[2].ChickenLoopStart();
		
		
		
		timerStart();
		touchEnable = true;
	}
	
	public override void touchRelease(GameObject touchTarget){
		if(touchTarget != null)
		{
			// The nest number is the second '_'-separated part of the tapped object's name.
			int nestIndex = int.Parse(touchTarget.name.Split('_')[1]);
			if(NestController.isInEgg[nestIndex])
			{
				timerStop();
				
				GameObject t1 = (Instantiate(Eff_touch[nestIndex]) as GameObject);
				t1.transform.position = Eff_touch[nestIndex].transform.position;
				t1.SetActive(true);
				Snd_EggTouch.Play();
				
				
				Eff_Nest[nestIndex].SetActive(false);
				
								
				// The point picks the array and the nest picks the element. For example,
				// PritevioPoint 2 and nest 1 show Nest_Pritevio_2[1].
				switch(PritevioPoint)
				{
					case 0: Nest_Pritevio_0[nestIndex].SetActive(true); break;
					case 1: Nest_Pritevio_1[nestIndex].SetActive(true); break;
					case 2: Nest_Pritevio_2[nestIndex].SetActive(true); break;
				}
				switch(BootPoint)
				{
					case 0: Nest_Boot_0[nestIndex].SetActive(true); break;
					case 1: Nest_Boot_1[nestIndex].SetActive(true); break;
					case 2: Nest_Boot_2[nestIndex].SetActive(true); break;
				}
				
				
				// Shuffling only swaps entries, so the first two stay distinct, and Pritevio and
				// Boot always get different points for the next egg.
				RandomSorting(rndArray);
				
				//0 = pritevio, 1 = boot
				PritevioPoint = rndArray[0];
				BootPoint = rndArray[1];
				
				touchEnable = false;
			}
			else
			{
				int owner = NestController.targetNestOwner(nestIndex);
				// An owner of 3 is skipped; any other value indexes targetChicken.
				if(owner != 3) {
					
					targetChicken[owner].interruptAction();
					
				}
				
			}
			
		}
	}

	
	
	public void tutorialAction()
	{
		TutorialAction_Pritevio.SetActive(true);
		TutorialAction_Boot.SetActive(true);
	}
	
	
	//프로포즈 후에 호출되는 함수
	void GetEggAction(string nestIndex)
	{
		
		int rndId;
		rndId = Random.Range(0,3);
		Dialog_Currect[rndId].SetActive(true);
		
		int nestNumber = int.Parse(nestIndex);
		NestController.GetEgg(nestNumber);
		
		StartCoroutine(delayAfterReturn(nestNumber));
	}
	
	//튜토리얼에 프로포즈 후에 호출되는 함수
	void GetEggTutorialAction(string nestIndex)
	{
		int nestNumber = int.Parse(nestIndex);
		NestController.GetEggTurorial(nestNumber);
		StartCoroutine(delayAfterTutorialReturn());
	}
	
	
	
	 IEnumerator delayAfterTutorialReturn()
	{
		
		yield return new WaitForSeconds(0.8f);
		
		// These match the starting points, 2 for Pritevio and 0 for Boot, at nest 2.
		Return_Pritevio_2[2].SetActive(true);
		Return_Boot_2[0].SetActive(true);
		
		yield return new WaitForSeconds(2);
		
		Dialog_TutorialEnd.SetActive(true);
	}
	
	 IEnumerator delayAfterReturn(int index)
	{
		
		yield return new WaitForSeconds(0.5f);
		
		//카운터에 숫자가 표기가 됨
		if(NestController.getEggCount - 2 >= 0)
			UI_Numbers[NestController.getEggCount - 2].SetActive(false);
		
		UI_Numbers[NestController.getEggCount - 1].SetActive(true);
		Snd_Count.Play();

		
		//돌아가는 에니메이션이 get~으로 시작함.
		//다 돌아가고 카운터에 숫자가 표기되고 
		//답변을 해줌.
		//그 후에 결과 말이 나옴 ㅇㅋ? 
		yield return new WaitForSeconds(1);
		
		
		// Below 15 eggs the return figures use the points shuffled at the tap, and touch and the
		// timer resume; at 15 the ending plays instead.
		if(NestController.getEggCount < 15 )
		{
			// Return arrays are per nest and indexed by point, the reverse of the Nest_ arrays.
			switch(index)
			{
				case 0:
				Return_Pritevio_0[PritevioPoint].SetActive(true);
				Return_Boot_0[BootPoint].SetActive(true);
				break;
				
				case 1:
				Return_Pritevio_1[PritevioPoint].SetActive(true);
				Return_Boot_1[BootPoint].SetActive(true);
				break;
				
				case 2:
				Return_Pritevio_2[PritevioPoint].SetActive(true);
				Return_Boot_2[BootPoint].SetActive(true);
				break;
			}
			
			timerStart();
			touchEnable = true;
		}
		
		else 
		{
			yield return new WaitForSeconds(1);
			Dialog_CompleteStart.SetActive(true);
			
			yield return new WaitForSeconds(3);
			//끝낸다.
			UI_Number.GetComponent<AnchorMultiResolution>().enabled = false;
			// The counter flies up 2 units and the panel slides to Pos_InGame's height; both
			// tweens use the same name, "Move" plus the instance id.
			iTween.MoveTo(UI_Number, iTween.Hash("name", "Move" + GetInstanceID(), "y", UI_Number.transform.position.y + 2.0f, "easetype", iTween.EaseType.easeInBack, "time", 0.5f));
			
			Snd_Appear.Play();
			
			iTween.MoveTo(UI_Panal, iTween.Hash("name", "Move" + GetInstanceID(), "y", Pos_InGame.position.y, "easetype", iTween.EaseType.easeOutBack, "time", 1.0f));
		}
		
	}
	
	void TouchEnableAction()
	{
		touchEnable = true;
	}
	
	void TouchDisableAction()
	{
		touchEnable = false;
	}
	
	public void RandomSorting(int[] ary){
	      for(int i=0; i<ary.Length; i++){
	         int K=ary[i];
	         int Random=UnityEngine.Random.Range(K, ary.Length);
	         ary[i]=ary[Random];
	         ary[Random]=K;
	      }
	   }
}
