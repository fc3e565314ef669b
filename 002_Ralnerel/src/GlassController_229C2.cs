/*
 * Runs a two-step touch sequence for a glass, tracked by step. A release at step 0 lifts the glass
 * to Pos_UpGlass; on arrival it waits 0.5 s, shows Dialog_OverPos and advances step. A release at
 * step 1 moves the glass to Pos_alight_Glass; on arrival it plays the jewel effect, fades
 * Fade_Glass in while the glass emitters run, and then shows the completion dialog. Each release
 * turns touch off, and startFirstGuide and startSecondeGuide turn it back on along with their
 * guide.
 */
using System.Collections;
using UnityEngine;

public class GlassController_229C2 : myTouchController
{
	/// <summary>
	/// Only values 0 and 1 have any behaviour; from 2 on, touches and releases do nothing.
	/// </summary>
	private int step = 0;

	public GameObject TargetGlass;
	public Transform Pos_UpGlass;
	public Transform Pos_alight_Glass;

	public GameObject Dialog_Start;
	public GameObject Dialog_OverPos;
	public GameObject Dialog_GameComplete;

	public GameObject GuideFirst;
	public GameObject GuideSecond;

	public GameObject Fade_Glass;

	public AudioSource Snd_Appear;
	public ParticleSystem Eff_JewelEff;
	public AudioSource Snd_JewelEff;
	public GameObject radiation;
	public AudioSource Snd_Drawing;
	public AudioSource Snd_Touch;

	public ParticleEmitter[] Eff_Glass;


	void Start () 
	{
		touchEnable = false;
		Dialog_Start.SetActive(true);
	}	

	private void startFirstGuide()
	{
		touchEnable = true;
		GuideFirst.SetActive(true);
	}


	private void startSecondeGuide()
	{
		touchEnable = true;
		GuideSecond.SetActive(true);
	}

	public override void touchBegan(GameObject touchTarget)
	{
		if ( touchTarget != null )
		{
			if ( step == 0 )
			{
				GuideFirst.SetActive(false);

				Snd_Touch.Play();
			}
			else if ( step == 1 )
			{
				GuideSecond.SetActive(false);

				Snd_Touch.Play();
			}
		}
	}

	public override void touchRelease(GameObject touchTarget)
	{
		// There is no null check here, so a release anywhere counts while touch is enabled.
		if ( step == 0 )
		{	
			touchEnable = false;
			
			// Uses speed rather than time, so the duration depends on the distance to Pos_UpGlass.
			iTween.MoveTo( TargetGlass, iTween.Hash("position",Pos_UpGlass,"speed",0.1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","glassMoveCompleteAction","oncompletetarget",this.gameObject));

			Snd_Appear.Play();
		}
		else if ( step == 1 )
		{
			touchEnable = false;

			iTween.MoveTo( TargetGlass, iTween.Hash("position",Pos_alight_Glass,"speed",0.1f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","glassGameComplete","oncompletetarget",this.gameObject));

			Snd_Appear.Play();
		}
	}

	private void glassMoveCompleteAction()
	{
		StartCoroutine(glassMoveSchedule());
	}

	private IEnumerator glassMoveSchedule()
	{
		yield return new WaitForSeconds(0.5f);
		
		Dialog_OverPos.SetActive(true);

		// step advances only after the dialog appears; a release during the 0.5 s gap is still
		// blocked because touchEnable is off.
		step++;
	}

	private void glassGameComplete()
	{
		Eff_JewelEff.Play();
		Snd_JewelEff.Play();

		StartCoroutine(AfterFade());
	}

	private IEnumerator AfterFade()
	{
		yield return new WaitForSeconds(1f);
		
		Eff_JewelEff.Stop();

		yield return new WaitForSeconds(2f);

		Snd_Drawing.Play();

		// The emitters run for the whole fade, and iSeeU turns them off when it ends.
		Eff_Glass[0].emit = true;
		Eff_Glass[1].emit = true;

		// Alpha rises to 1 over 3 s before iSeeU runs.
		iTween.ColorTo(Fade_Glass,iTween.Hash("a",1,"time",3F,"easetype",iTween.EaseType.linear,"oncomplete","iSeeU","oncompletetarget",this.gameObject));

	}


	private void iSeeU()
	{
		Eff_Glass[0].emit = false;
		Eff_Glass[1].emit = false;

		radiation.SetActive(true);

		Dialog_GameComplete.SetActive(true);
	}
}
