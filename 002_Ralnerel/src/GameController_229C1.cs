/*
 * A watering mini-game that runs on the drag controller's touch and drag callbacks and is gated by
 * gameStart, which only GameStart turns on, together with drag mode. While the game runs, the pot
 * pulses in a looping scale animation. Touching WaterPot stops that pulse, tilts the pot and
 * starts the water effects, and an empty release tilts it back. Each Drag call adds frame time to
 * stime, and once 5 seconds add up or checker counts 12 first contacts, the clear sequence runs
 * once. It waits for checker.LastObject to finish its colour cycle, shows the rainbow, swaps each
 * flower slot to its shuffled type, fades the rainbow and ends on the completion dialog.
 */
using System.Collections;
using System;
using UnityEngine;

public class GameController_229C1 : ZDragController
{
	/// <summary>
	/// Only entries 0 and 1 are used, and they are always started and stopped together.
	/// </summary>
	public ParticleSystem[] Eff_pots;
	public GameObject Obj_ActionPot;
	/// <summary>
	/// This is never reset, so the 5 second limit counts total dragging time across all drags, not
	/// one drag.
	/// </summary>
	private float stime = 0f;
    private bool isAniStart = false;
	public Transform Pos_Origin;
	public Transform Pos_RotPos;
	public Animator Ani_RainBow;
	public GameObject Obj_Basket;

	/// <summary>
	/// Holds one entry per flower slot, read as the index of the child to show in
	/// flowerObjs[i].Obj. Index 0 is the child hidden at the end, so the values here are 1 to 3.
	/// </summary>
	private int[] flowerTypes;

	public SecondStepArray[] flowerObjs;
	public GameObject FlowerSelectController;
	public GameObject Dialog_tutorial;
	public GameObject GuideEffHand;
	public GameObject Dialog_Complete;

	private bool gameStart = false;

	public AudioSource Snd_WaterDrop;
	private Vector3 OriginPotScale;
	public AudioSource Snd_BubbleAppear;

	private bool sndRepeatTrigger = false;

	// Use this for initialization
	void Start ()
	{
		// Shuffling changes only the order, so the counts stay seven 1s, three 2s and two 3s.
		flowerTypes = new int[12]{1,3,3,1,1,2,2,2,1,1,1,1};
		RandomSorting(flowerTypes);

		DragModeEnable = false;

		// Captured before any pulse so WaterPotStart can snap back to the real size. The pulse
		// multiplies the current scale by 1.3, so without a fixed reference the pot would grow
		// each time it restarts mid-pulse.
		OriginPotScale = Obj_ActionPot.transform.parent.gameObject.transform.localScale;
	}

	/// <summary>
	/// Shuffles the caller's array in place: each pass swaps slot i with a random slot from 0 to i.
	/// </summary>
	private void RandomSorting(int[] ary)
	{
		for( int i = 0; i< ary.Length; i++)
		{
			// Range(int,int) excludes the upper bound, so i+1 lets the swap partner be the slot
			// itself.
			int a = UnityEngine.Random.Range(0,i+1);
			int c = ary[i];
			ary[i] = ary[a];
			ary[a] = c;
		}
	}

	public override void touchBegan(GameObject beganTarget)
	{
        if (beganTarget == null)
			return;
		
		if ( gameStart )
		{
			if ( beganTarget.name.Equals("WaterPot") == true )
			{
				WaterPotStart();
			}
		}
	}

	public override void Drag ()
	{
		stime += Time.deltaTime;

        // Either condition alone is enough to start the clear.
        if ( stime >= 5f || checker.firstContectCount >= 12 )
        {
		    // isAniStart latches, so later Drag calls, which keep arriving, cannot restart the
		    // clear.
		    if ( !isAniStart && gameStart )
		    {
				isAniStart = true;

				Eff_Clear.SetActive(true);
				Obj_ActionPot.transform.parent.gameObject.SetActive(false);

			    StartCoroutine(waitAnimationAfterClear());
		    }			
		}
	}

	private void WaterPotStart()
	{
        // Stopping first kills the looping pingPong pulse on the same object, which would
        // otherwise keep fighting the scale reset.
        iTween.Stop(Obj_ActionPot.transform.parent.gameObject);
        iTween.ScaleTo(Obj_ActionPot.transform.parent.gameObject,iTween.Hash("scale",OriginPotScale,"time",0.3f,"easeType",iTween.EaseType.linear));
        iTween.RotateTo(Obj_ActionPot,iTween.Hash("rotation",Pos_RotPos,"time",0.3f,"easeType",iTween.EaseType.linear));
        
		Eff_pots[0].Play();
		Eff_pots[1].Play();
		Snd_WaterDrop.Play();

		if ( !gameStart )
		{
			GuideEffHand.SetActive(true);	
		}
		else
		{
			Pot_ControllPoint.SetActive(true);
			Pot_ControllPoint.collider.enabled = true;
		}
        
	}

	private void WaterPotStop()
	{
        iTween.RotateTo(Obj_ActionPot,iTween.Hash("rotation",Pos_Origin,"time",0.2f,"easeType",iTween.EaseType.linear));

		Pot_ControllPoint.collider.enabled = false;
		Pot_ControllPoint.SetActive(false);

		Snd_WaterDrop.Stop();

		Eff_pots[0].Stop();
		Eff_pots[1].Stop();

		if ( !gameStart )
		{
			GuideEffHand.SetActive(false);
		}
	}

    public override void emptyRelease()
    {
        if ( gameStart )
            WaterPotStop();
    }

    public override void touchRelease(GameObject releaseTarget)
    {
		if ( releaseTarget == null )
		    return;
		if ( gameStart )
        {
			// A release over any object restarts the pulse but leaves the water running; only
			// emptyRelease tilts the pot back.
			PotScaleAction();
        }
    }

	private void GameStart()
	{
		gameStart = true;
		DragModeEnable = true;

		StartCoroutine(PotAction());
	}

	private IEnumerator PotAction()
	{
		yield return new WaitForSeconds(0.5f);

		PotScaleAction();
	}

	private void PotScaleAction()
	{
		sndRepeatTrigger = false;

		// Targets 1.3 times the current scale. With pingPong the pot grows over 0.4 s and shrinks
		// over 0.4 s, over and over, until the iTween.Stop in WaterPotStart. For example, a scale
		// of 1 pulses between 1 and 1.3.
		iTween.ScaleTo(Obj_ActionPot.transform.parent.gameObject,iTween.Hash("x",Obj_ActionPot.transform.parent.gameObject.transform.localScale.x*1.3f,"y",Obj_ActionPot.transform.parent.gameObject.transform.localScale.y*1.3f,
		                                               "z",Obj_ActionPot.transform.parent.gameObject.transform.localScale.z*1.3f,
		                                               "time",0.4f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,
		                                              "onstart","PlaySndBubble","onstarttarget",this.gameObject));
	}
	
	/// <summary>
	/// Toggles on each call, so the bubble sound plays on alternate calls. PotScaleAction resets
	/// the flag so that the first call after a restart plays.
	/// </summary>
	private void PlaySndBubble()
	{
		if ( sndRepeatTrigger == false )
		{
			Snd_BubbleAppear.Play();
			sndRepeatTrigger = true;
		} else {
			sndRepeatTrigger = false;
		}
	}

	public GameObject Pot_ControllPoint;
	public Checker_229C1 checker;
	public GameObject Eff_Clear;

	private IEnumerator waitAnimationAfterClear()
	{
		// Ground_229C1 clears isChange only after its darken-and-restore cycle ends, so this loop
		// can wait about five seconds.
		while( checker.LastObject.isChange == true )
		{
			yield return null;
		}

		Ani_RainBow.gameObject.SetActive(true);

		StartCoroutine(StartRainBowRewind());
	}

	public GameObject SandDummys;

	private IEnumerator StartRainBowRewind()
	{
		// Blocks further drag input for the rest of the sequence.
		DragModeEnable = false;

		yield return new WaitForSeconds(2f);

		SandDummys.SetActive(false);

		// For each slot, Obj[0] is hidden and Obj[flowerTypes[i]] is shown; if flowerTypes[3] is
		// 2, slot 3 shows Obj[2]. flowerObjs can have at most 12 entries.
		for(int i=0; i<flowerObjs.Length; i++)
		{
			flowerObjs[i].Obj[0].SetActive(false);
			flowerObjs[i].Obj[flowerTypes[i]].SetActive(true);
		}

		Obj_Basket.SetActive(true);

		yield return new WaitForSeconds(2f);

		// Fades the rainbow's alpha to 0 over 2.5 s, and the wait of the same length lets the fade
		// finish before deactivation.
		iTween.ColorTo(Ani_RainBow.gameObject,iTween.Hash("a",0,"time",2.5f,"easetype",iTween.EaseType.linear));
		
		yield return new WaitForSeconds(2.5f);
	
		Ani_RainBow.gameObject.SetActive(false);
		
		Dialog_Complete.SetActive(true);
		// Deactivating this GameObject also stops its coroutines, so this must remain the last
		// step.
		gameObject.SetActive(false);
	}


}
