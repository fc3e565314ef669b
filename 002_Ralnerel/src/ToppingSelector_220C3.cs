/*
 * Drives a topping game on two ice creams in turn, first the Pritevio one and then the Boot one,
 * whose stick prefabs are chosen by indices read from stateSender. Tapping a "side" or "topping"
 * item raises it and shows its round selectors, and tapping a RoundSelector drops the held item.
 * The drop tween then calls CompleteActionFruit or CompleteActionFrake, which parents the item to
 * the ice cream and records its index in stateSender. Each ice cream takes three fruit placements
 * and then three frake placements, counted by gameCount and Step. The last Pritevio frake
 * placement slides that cone out and starts the Boot round. An idle timer in update shows a random
 * wait dialog each time waitTime seconds pass without a tap.
 */
using UnityEngine;
using System.Collections;

public class ToppingSelector_220C3 : myTouchController
{
	public StateSender_220C3 stateSender; 
	public Transform stick_SpawnPos;
	public GameObject[] icecreams;
	public GameObject[] Round_Selectors;
	public GameObject[] tutorial_Hand; 

	/// <summary>
	/// Index into icecreams for the Pritevio cone; bootStick plays the same role for the Boot cone.
	/// </summary>
	private int pritevioStick;
	private int bootStick;

	//Follow One's Wants To Settings
	private bool[] fruitSelected;
	private bool[] frakeSelected;
	/// <summary>
	/// True while an item of that kind is held and its selectors are shown; the drop clears it.
	/// </summary>
	private bool isFruitToppingSelected = false;
	private bool isFrakeToppingSelected = false;
	private int selectedFruitIndex;
	private int selectedFrakeIndex;

	//Target Fruit, Frake Position Settings
	public Transform[] Pos_Mango;
	public Transform[] Pos_Peach;
	public Transform[] Pos_Apple;
	public Transform[] Pos_Orange;
	public Transform[] Pos_Banana;
	public Transform[] Pos_Kiwi;
	public Transform[] Pos_Candy_Large;
	public Transform[] Pos_Candy_Small;
	public Transform[] Pos_Cookie_Small;
	public Transform[] Pos_Cookie_Large;
	public Transform[] Pos_Flake_Large;
	public Transform[] Pos_Flake_Small;

	private GameObject selectedTarget;

	/// <summary>
	/// Item slots the player can still pick, copied per round from PritevioFruit/PritevioFrake or
	/// BootFruit/BootFrake; a placed item's slot is set to null, which drops it from later
	/// highlighting and particle loops.
	/// </summary>
	private GameObject[] TargetFruit;
	private GameObject[] TargetFrake;

	public GameObject[] PritevioFruit;
	public GameObject[] PritevioFrake;

	public GameObject[] BootFruit;
	public GameObject[] BootFrake;

	private bool isTutorial = true;

	/// <summary>
	/// Positions captured at round start, used to lower unselected items back to their original
	/// height.
	/// </summary>
	private Vector3[] Pos_OriginTargetFruit;
	private Vector3[] Pos_OriginTargetFrake;

	public Transform Pos_Selected;
	public Transform Pos_CompleteAction;
	/// <summary>
	/// Placements in the current phase; it is reset to 0 when it reaches three.
	/// </summary>
	public int gameCount;
	public GameObject[] PritevioToppingGroup;
	public GameObject[] BootToppingGroup;
	public GameObject completePritevioIcecream;
	public GameObject completeBootIcecream;

	public Transform Pos_OutSelected;
	public Transform Pos_OutIcecream;

	public Transform Pos_HandTarget;

	/// <summary>
	/// Counts completed fruit phases; the frake completion path acts only when this is 1.
	/// </summary>
	private int Step;
	/// <summary>
	/// False during the Pritevio round and true once it is done; it chooses the cone, the
	/// stateSender array, the wait dialogs and the finish effect.
	/// </summary>
	private bool isBoot;

	public GameObject Guide_Hand;

	public GameObject[] PritevioGuide;

	public AudioSource Snd_SelectFruit;

	public GameObject Dialog_BootStart;
	public GameObject Dialog_PritevioComplete;
	public GameObject Dialog_BootComplete;

	/// <summary>
	/// One emitter per item slot, indexed like TargetFruit and TargetFrake.
	/// </summary>
	public ParticleEmitter[] Eff_WaitTouchs;

	/// <summary>
	/// Idle timer state; update adds frame time to stime only while isStop is false.
	/// </summary>
	private bool isStop = true;
	private float stime = 0f;
	public float waitTime;
	public GameObject[] Dialog_Wait;
	public GameObject[] Dialog_BootWait;

	public AudioSource Snd_Appear;
	public AudioSource Snd_Drop;

	public GameObject Eff_IceCreamEff;
    public GameObject Eff_BootIceCreamEff;
    
    private void timerStart()
    {
        stime = 0f;
        isStop = false;
    }
    private void timerStop()
    {
        isStop = true;
        stime = 0f;
    }
   
    public override void update()
    {
       
        if (!isStop)
        {
        stime += Time.deltaTime;
            // With waitTime 5, a dialog appears after every five idle seconds, because stime
            // restarts after each one; a tap that resets stime, or timerStop, postpones it.
            if (stime >= waitTime)
            {
                if (!isBoot)
                {
                    // Random.Range with int arguments excludes the max, so this picks 0 or 1;
                    // Dialog_Wait needs at least two entries. The int overload is chosen because
                    // both arguments are ints.
                    int random = Random.Range(0,2);
                    Dialog_Wait[random].SetActive(true);
                }
                else
                {
                    int random = Random.Range(0,2);
                    Dialog_BootWait[random].SetActive(true);
                }
                stime = 0f;
            }
        }
      

    }
	void Start(){
		Tutorial();
	}

	/// <summary>
	/// GameStart must run before the schedule because the coroutine reads TargetFruit and
	/// Pos_OriginTargetFruit, which StartPritevioIcecream fills.
	/// </summary>
	private void Tutorial(){
		GameStart();

		StartCoroutine(tutorialSchedule());
	}

	//Set Guide UI For Children
	IEnumerator tutorialSchedule()
	{
		// Scripted demo that highlights fruit slot 0, shows and hides the first three round
		// selectors, and animates Guide_Hand; touchBegan ignores every tap meanwhile because
		// isTutorial is still true.
		yield return new WaitForSeconds(2f);
		PritevioGuide[0].SetActive(true);

		//Guide UI ScrollX
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.5f,0));

		yield return new WaitForSeconds(2f + 1.5f);
		Guide_Hand.SetActive(true);
		yield return new WaitForSeconds(0.5f);

		// Switching the texture offset between 0 and 0.5 flips the hand image; sharedMaterial
		// changes the material for every renderer that shares it.
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0,0));
		SelectedFruitAction(0);

		yield return new WaitForSeconds(1f);
		//Tap UI Display
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.5f,0));
		for(int i=0; i<3; i++)
		{
			Round_Selectors[i].SetActive(true);
			tutorial_Hand[i].SetActive(false);
		}
		yield return new WaitForSeconds(0.5f);
		Guide_Hand.SetActive(false);
		yield return new WaitForSeconds(1.5f);

		Guide_Hand.transform.position = new Vector3(Round_Selectors[0].transform.position.x, Round_Selectors[0].transform.position.y, Guide_Hand.transform.position.z);
		Guide_Hand.SetActive(true);
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.5f,0));
		yield return new WaitForSeconds(0.5f);
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0,0));
		yield return new WaitForSeconds(1f);

		Snd_Drop.Play ();
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.5f,0));
		yield return new WaitForSeconds(1f);
		for(int i=0; i<3; i++)
		{
			Round_Selectors[i].SetActive(false);
		}
		yield return new WaitForSeconds(0.5f);
		Guide_Hand.SetActive(false);

		PritevioGuide[1].SetActive(true);
		yield return new WaitForSeconds(3f);

		// Stopping first cancels the raise started by SelectedFruitAction(0) before the demo fruit
		// goes back to its captured height.
		iTween.Stop(TargetFruit[0]);
		iTween.MoveTo(TargetFruit[0],iTween.Hash("y",Pos_OriginTargetFruit[0].y, "time",0.2f, "delay",0, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));

		yield return new WaitForSeconds(1f);

		// From here taps are handled: the hands, all six emitters and the idle timer are turned
		// on.
		isTutorial = false ;
		for(int i=0; i<3; i++)
			tutorial_Hand[i].SetActive(true);

		for(int i=0; i<6; i++)
			Eff_WaitTouchs[i].emit = true;

		timerStart ();
	}

	private void GameStart()
	{
		// Both stick indices are read now; bootStick is kept until the Pritevio cone's exit tween
		// hands it to StartBootsIcecream.
		pritevioStick = stateSender.Pritevio_Stick;
		bootStick = stateSender.Boot_Stick;

		StartPritevioIcecream(pritevioStick);
	}

	void init()
	{
		// Arrays are recreated on each round, so a new round starts with no placed items and with
		// gameCount at 0.
		fruitSelected = new bool[3];
		frakeSelected = new bool[3];

		Pos_OriginTargetFrake = new Vector3[6];
		Pos_OriginTargetFruit = new Vector3[6];

		gameCount = 0;

		TargetFruit = new GameObject[6];
		TargetFrake = new GameObject[6];

		for(int i=0; i<3; i++)
		{
			fruitSelected[i] = false;
			frakeSelected[i] = false;
		}
	}

   

	void StartPritevioIcecream(int PritevioIce)
	{
		touchEnable = true;
		init();

        
		// Assumes PritevioFruit, PritevioFrake and Eff_WaitTouchs each hold at least six entries. Origins
		// are captured before any tween so items can be lowered back later.
		for(int i=0; i<6; i++)
		{
			TargetFruit[i] = PritevioFruit[i];
			TargetFrake[i] = PritevioFrake[i];
			Pos_OriginTargetFruit[i] = TargetFruit[i].transform.position;
			Pos_OriginTargetFrake[i] = TargetFrake[i].transform.position;
		}

		Snd_Appear.Play ();

		// This cone becomes the parent of placed items; it moves to stick_SpawnPos after a
		// one-second delay while topping group 0 slides in.
		completePritevioIcecream = icecreams[PritevioIce];

		iTween.MoveTo(completePritevioIcecream,iTween.Hash("position", stick_SpawnPos.position,"time",0.5f, "delay",1, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
		iTween.MoveTo(PritevioToppingGroup[0],iTween.Hash("x", Pos_Selected.position.x,"time",0.2f, "delay",0.2f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
	}

	void StartBootsIcecream(int BootIce)
	{
		// Runs as the iTween oncomplete of the Pritevio cone's exit, with bootStick as its
		// argument; unlike the first round, it starts the idle timer at once and shows
		// Dialog_BootStart.
		init();
		touchEnable = true;
        timerStart();
		for(int i=0; i<6; i++)
		{
			TargetFruit[i] = BootFruit[i];
			TargetFrake[i] = BootFrake[i];
			Pos_OriginTargetFruit[i] = TargetFruit[i].transform.position;
			Pos_OriginTargetFrake[i] = TargetFrake[i].transform.position;
		}

		completeBootIcecream = icecreams[BootIce];

		iTween.MoveTo(completeBootIcecream,iTween.Hash("position",stick_SpawnPos.position,"time",0.5f, "delay",1, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
		iTween.MoveTo(BootToppingGroup[0],iTween.Hash("x", Pos_Selected.position.x,"time",0.2f, "delay",0.2f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));

		Dialog_BootStart.SetActive(true);
	}



	public override void touchBegan(GameObject touchTarget)
	{
        //Tutorial is End
		if(isTutorial)
			return;
       

        //Select Topping or Side
		if(touchTarget.name.Split('_')[0].Equals("side"))
		{

           
            stime = 0f;
			// Picking another item while one is held only moves the highlight; the selectors are
			// shown on the first pick only.
			selectedFruitIndex = int.Parse(touchTarget.name.Split('_')[2]);

			if(!isFruitToppingSelected)
			{
				isFruitToppingSelected = true;
				for(int i=0; i<3; i++)
				{
					if(!fruitSelected[i])
					{
                       
                        // Fruit selectors are Round_Selectors 0 to 2; frake selectors are 3 to 5.
                        Round_Selectors[i].SetActive(true);

					}
				}


			}
            
            
			SelectedFruitAction(selectedFruitIndex);
           


			selectedTarget = touchTarget;
		}else if(touchTarget.name.Split('_')[0].Equals("topping"))
		{
            stime = 0f;
            
			selectedFrakeIndex = int.Parse(touchTarget.name.Split('_')[2]);

			if(!isFrakeToppingSelected)
			{
				isFrakeToppingSelected = true;
				for(int i=0; i<3; i++)
				{
					if(!frakeSelected[i])
					{
						
                        
						Round_Selectors[i+3].SetActive(true);
					}
				}
			}



			// Topping names carry indices 6 to 11, so subtracting 6 gives the TargetFrake slot, as
			// in 8 becoming 2; the unshifted value stays in selectedFrakeIndex for
			// currectActionTarget.
			SelectedFrakeAction(selectedFrakeIndex - 6);
           


			selectedTarget = touchTarget;
            
		}else if(touchTarget.name.Split('_')[0].Equals("RoundSelector")) //When Selected The Topping and Select the ice creaom
		{
            stime = 0f;
            
			// A selector tap before any item has been picked does nothing.
			if(selectedTarget == null)
				return;

			Snd_Drop.Play ();
			// Turning the collider off keeps the dropped item from being raycast again.
			selectedTarget.collider.enabled = false;

			// The second name part chooses the row: "0" means fruit selectors, and any other value
			// means frake selectors.
			if(touchTarget.name.Split('_')[1].Equals("0")) // Fruit Selector
			{
				int index = int.Parse(touchTarget.name.Split('_')[2]);
				fruitSelected[index] = true;

				TargetFruit[int.Parse(selectedTarget.name.Split('_')[2])] = null;
				Round_Selectors[index].SetActive(false);

				for(int i=0; i<3; i++){

					Round_Selectors[i].SetActive(false);
					isFruitToppingSelected = false;
				}
              

				// After the 0.5 s drop, iTween calls CompleteActionFruit with the selector index;
				// that handler reads selectedTarget and selectedFruitIndex as they are at that
				// moment.
				iTween.MoveTo(selectedTarget,iTween.Hash("y",Pos_CompleteAction.position.y,"time",0.5f, "delay",0, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none, "oncomplete","CompleteActionFruit",
					"oncompletetarget",gameObject, "oncompleteparams", index));

				touchEnable = false;

				for(int i=0; i<6; i++)
				{
					if(TargetFruit[i] != null)
					{
						Eff_WaitTouchs[i].gameObject.SetActive(false);
						Eff_WaitTouchs[i].emit = false;
					}
				}
                timerStop();
                
			}else
			{
				int index = int.Parse(touchTarget.name.Split('_')[2]);
				TargetFruit[index] = null;
				frakeSelected[index] = true;

				TargetFrake[int.Parse(selectedTarget.name.Split('_')[2]) - 6] = null;
				Round_Selectors[index+3].SetActive(false);

				for(int i=0; i<3; i++)
				{
					Round_Selectors[i+3].SetActive(false);
					isFrakeToppingSelected = false;
				}
               

				iTween.MoveTo(selectedTarget,iTween.Hash("y",Pos_CompleteAction.position.y,"time",0.5f, "delay",0, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none, "oncomplete","CompleteActionFrake",
				                                         "oncompletetarget",gameObject, "oncompleteparams", index));

				touchEnable = false;
								
				for(int i=0; i<6; i++)
				{
					if(TargetFrake[i] != null)
					{
						Eff_WaitTouchs[i].gameObject.SetActive(false);
						Eff_WaitTouchs[i].emit = false;
					}
				}
                timerStop();
			}
		}
	}

	/// <summary>
	/// index is the selector slot, 0 to 2, and serves as both the stateSender slot and the row in
	/// the Pos_ arrays; for example, selector 1 holding fruit 3 stores 3 in slot 1 and targets
	/// Pos_Orange[1].
	/// </summary>
	private void CompleteActionFruit(int index)
	{
		if(!isBoot)
		{
			selectedTarget.transform.parent = completePritevioIcecream.transform;
			stateSender.Pritevio_Topping[index] = selectedFruitIndex;

		}else
		{
			selectedTarget.transform.parent = completeBootIcecream.transform;
			stateSender.Boot_Topping[index] = selectedFruitIndex;
		}

		selectedTarget.transform.rotation = currectActionTarget(index, selectedFruitIndex).rotation;
		// Snaps x and z onto the target at the current height; the tween then lowers the item
		// after 0.5 s.
		selectedTarget.transform.position = new Vector3(currectActionTarget(index, selectedFruitIndex).position.x, selectedTarget.transform.position.y, currectActionTarget(index, selectedFruitIndex).position.z);

		iTween.MoveTo(selectedTarget, iTween.Hash("position",currectActionTarget(index, selectedFruitIndex).position,"time",0.3f, "delay",0.5f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));

		gameCount ++;

		// On the third fruit, topping group 0 leaves and group 1 slides in; AfterComplete returns
		// play two seconds later, and Step records the finished fruit phase.
		if(gameCount == 3)
		{
			gameCount = 0;

			if(!isBoot)
			{
				for(int i=0; i<6; i++)
				{
					Eff_WaitTouchs[i].gameObject.SetActive(false);
					Eff_WaitTouchs[i].emit = false;
				}
				iTween.MoveTo(PritevioToppingGroup[0],iTween.Hash("z",Pos_OutSelected.position.z,"time",0.5f, "delay",0.5f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
				iTween.MoveTo(PritevioToppingGroup[1],iTween.Hash("x", Pos_Selected.position.x,"time",0.4f, "delay",1.5f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
				StartCoroutine(AfterComplete(2f, true));


			}else
			{
				for(int i=0; i<6; i++)
				{
					Eff_WaitTouchs[i].gameObject.SetActive(false);
					Eff_WaitTouchs[i].emit = false;
				}
				
				iTween.MoveTo(BootToppingGroup[0],iTween.Hash("z",Pos_OutSelected.position.z,"time",0.2f, "delay",0.5f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
				iTween.MoveTo(BootToppingGroup[1],iTween.Hash("x", Pos_Selected.position.x,"time",0.4f, "delay",1.5f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));

				
				StartCoroutine(AfterComplete(2f, true));
			}
			
			Step ++;
		}
		else 
		{
			// With fewer than three placed, the remaining fruit slots light up again and input
			// returns after one second.
			StartCoroutine(touchEnabler(1f, true));
		}
	}

	private void CompleteActionFrake(int index)
	{
		if(!isBoot)
		{
			selectedTarget.transform.parent = completePritevioIcecream.transform;
			// Frake choices go to index+3, after the three fruit slots in the topping array.
			stateSender.Pritevio_Topping[index + 3] = selectedFrakeIndex;
		}else
		{
			selectedTarget.transform.parent = completeBootIcecream.transform;
			stateSender.Boot_Topping[index + 3] = selectedFrakeIndex;
		}

		selectedTarget.transform.rotation = currectActionTarget(index, selectedFrakeIndex).rotation;
		selectedTarget.transform.position = new Vector3(currectActionTarget(index, selectedFrakeIndex).position.x, selectedTarget.transform.position.y, currectActionTarget(index, selectedFrakeIndex).position.z);
		
		iTween.MoveTo(selectedTarget, iTween.Hash("position",currectActionTarget(index, selectedFrakeIndex).position,"time",0.3f, "delay",0.5f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));

		gameCount ++;

		if(gameCount == 3)
		{
			gameCount = 0;
			if(Step == 1)
			{
				if(!isBoot)
				{
					touchEnable = false;
                    timerStop();
					
					// isBoot is still false here, so the Pritevio effect plays.
					StartCoroutine(Eff_PlayandStop(isBoot));
                    iTween.MoveTo(PritevioToppingGroup[1],iTween.Hash("z",Pos_OutSelected.position.z,"time",0.5f, "delay",1.5f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));

					isBoot = true;
					//SE AD... PRITEVIO IS GOING TO THE BOOTS
					iTween.MoveTo(completePritevioIcecream,iTween.Hash("z",Pos_OutIcecream.position.z,"time",0.5f, "delay",4f, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none,"oncomplete","StartBootsIcecream",
						"oncompletetarget",gameObject, "oncompleteparams", bootStick));
					StartCoroutine(AfterComplete(5f, false));


					Dialog_PritevioComplete.SetActive(true);
					for(int i=0; i<6; i++)
					{
						Eff_WaitTouchs[i].gameObject.SetActive(false);
						Eff_WaitTouchs[i].emit = false;
					}
					Step = 0;
				}else
				{
					
					// The Boot round is finished: only the effect and Dialog_BootComplete follow,
					// and nothing further is scheduled.
					StartCoroutine(Eff_PlayandStop(isBoot));
					for(int i=0; i<6; i++)
					{
						Eff_WaitTouchs[i].gameObject.SetActive(false);
						Eff_WaitTouchs[i].emit = false;
					}
                    Debug.Log("Clear");

					Dialog_BootComplete.SetActive(true);
				}

			}
		}
		else 
		{
			// After 0.8 s, touchEnabler relights emitters only for frake slots that still hold an
			// item.
			StartCoroutine(touchEnabler(0.8f, false));
		}
	
	}
	//Display Effcets

	IEnumerator Eff_PlayandStop(bool getIsBoot)
	{
		// The chosen effect is visible from 0.5 s to 3.5 s after the coroutine starts.
		yield return new WaitForSeconds(0.5f);

		if(!getIsBoot)
		{
			Eff_IceCreamEff.SetActive(true);
		}else
		{
			Eff_BootIceCreamEff.SetActive(true);
		}

		yield return new WaitForSeconds(3f);
		
		if(!getIsBoot)
		{
			Eff_IceCreamEff.SetActive(false);
		}else
		{
			Eff_BootIceCreamEff.SetActive(false);
		}
		
	}

	IEnumerator touchEnabler(float delay, bool isFruit)
	{
		// After the delay, only slots still holding an item in the chosen list light up; then
		// input and the idle timer resume.
		yield return new WaitForSeconds(delay);

		for(int i=0; i<6; i++)
		{
			if(isFruit)
			{
				if(TargetFruit[i] != null)
				{
					Eff_WaitTouchs[i].gameObject.SetActive(true);
					Eff_WaitTouchs[i].emit = true;
				}

			}else
			{
				if(TargetFrake[i] != null)
				{
					Eff_WaitTouchs[i].gameObject.SetActive(true);
					Eff_WaitTouchs[i].emit = true;
				}
			}
		}

        touchEnable = true ;
        timerStart();


	}

	IEnumerator AfterComplete(float delay, bool isFruit)
	{
        // The sound plays at 1 s and the emitters light at delay seconds, so delay must be at
        // least 1; with 2, input returns at 2 s. The first loop turns on every emitter.
        yield return new WaitForSeconds(1f);
        Snd_Appear.Play();
        yield return new WaitForSeconds(delay - 1f);
		for(int i=0; i<6; i++)
		{
			Eff_WaitTouchs[i].gameObject.SetActive(true);
			Eff_WaitTouchs[i].emit = true;
		}
		
		touchEnable = true ;

		for(int i=0; i<6; i++)
		{
			if(isFruit)
			{
				if(TargetFruit[i] != null)
				{
					Eff_WaitTouchs[i].gameObject.SetActive(true);
					Eff_WaitTouchs[i].emit = true;
				}
				
			}else
			{
				if(TargetFrake[i] != null)
				{
					Eff_WaitTouchs[i].gameObject.SetActive(true);
					Eff_WaitTouchs[i].emit = true;
				}
			}
		}
        timerStart();

	}

	Transform currectActionTarget(int roundIndex, int index)
	{
		// Item indices 0 to 5 map to the fruit arrays and 6 to 11 to the candy, cookie and flake
		// arrays, each indexed by round slot; any other index returns null.
		switch (index)
		{
		case 0: return Pos_Mango[roundIndex];
		case 1: return Pos_Peach[roundIndex];
		case 2: return Pos_Apple[roundIndex];
		case 3: return Pos_Orange[roundIndex];
		case 4: return Pos_Banana[roundIndex];
		case 5: return Pos_Kiwi[roundIndex];
		case 6: return Pos_Candy_Large[roundIndex];
		case 7: return Pos_Candy_Small[roundIndex];
		case 8: return Pos_Cookie_Small[roundIndex];
		case 9: return Pos_Cookie_Large[roundIndex];
		case 10: return Pos_Flake_Large[roundIndex];
		case 11: return Pos_Flake_Small[roundIndex];
		}

		return null;
	}

	void SelectedFruitAction(int selectIndex)
	{
		Snd_SelectFruit.Play();

		// Raises the chosen slot to Pos_Selected height; each other filled slot has its running
		// tween stopped and drops back to its captured height, so a half-finished raise cannot
		// override it.
		iTween.MoveTo(TargetFruit[selectIndex],iTween.Hash("y",Pos_Selected.position.y, "time",0.2f, "delay",0, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
		
		for(int i=0; i<6; i++)
		{
			if(i != selectIndex && TargetFruit[i] != null)
			{
				iTween.Stop(TargetFruit[i]);
				iTween.MoveTo(TargetFruit[i],iTween.Hash("y",Pos_OriginTargetFruit[i].y, "time",0.2f, "delay",0, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
				Eff_WaitTouchs[i].gameObject.SetActive(false);
				Eff_WaitTouchs[i].gameObject.SetActive(true);
				Eff_WaitTouchs[i].emit = true;
			}else
			{
				// The selected slot and empty slots stop emitting, while the others are re-lit.
				Eff_WaitTouchs[i].emit = false;
			}
		}
	}

	void SelectedFrakeAction(int selectIndex)
	{
		Snd_SelectFruit.Play();

		// Same as SelectedFruitAction on the frake list; selectIndex has already been shifted down
		// to 0 to 5.
		iTween.MoveTo(TargetFrake[selectIndex],iTween.Hash("y",Pos_Selected.position.y, "time",0.2f, "delay",0, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
		
		
		for(int i=0; i<6; i++)
		{
			if(i != selectIndex && TargetFrake[i] != null)
			{
				iTween.Stop(TargetFrake[i]);
				iTween.MoveTo(TargetFrake[i],iTween.Hash("y",Pos_OriginTargetFrake[i].y, "time",0.2f, "delay",0, "easeType",iTween.EaseType.easeOutSine, "looptype",iTween.LoopType.none));
				Eff_WaitTouchs[i].gameObject.SetActive(false);
				Eff_WaitTouchs[i].gameObject.SetActive(true);
				Eff_WaitTouchs[i].emit = true;
			}else
			{
				Eff_WaitTouchs[i].emit = false;
			}
		}
	}

}
