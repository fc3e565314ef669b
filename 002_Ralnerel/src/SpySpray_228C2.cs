/*
 * Runs the mini-game that reports to GameController_228C2 as index 1. Holding a touch starts the
 * spray after 0.5 s and lets the footprint fades advance; releasing stops the spray and pauses
 * every fade. The footprints therefore appear only while a touch is held. When footPrint[0]
 * finishes its fade, ClearAction runs the closing sequence.
 */
using UnityEngine;
using System.Collections;

public class SpySpray_228C2 : myTouchController {

	public GameObject Obj_SpySpray;
	public Transform OriginPos;
	public Transform OriginAngle;
	public ParticleSystem Eff_Splay;
	public GameObject[] footPrint;
	private bool isChangeStart;
	public GameController_228C2 GameController;
	public GameObject Dialog_Complete;
	public AudioSource Snd_Spray;
	public GameObject Eff_Clear;
	// Use this for initialization
	void Start () {
		Obj_SpySpray.SetActive(true);
		iTween.MoveTo(Obj_SpySpray, iTween.Hash("position", OriginPos, "time", 0.5F, "delay", 0.5F, "easetype", iTween.EaseType.easeInSine));
	}
	
	public override void touchBegan(GameObject touchTarget)
	{
		// Started by name so touchRelease can cancel it; a touch shorter than 0.5 s never starts
		// the spray.
		StartCoroutine("delayAfterPlayEff");
		
		iTween.RotateTo(Obj_SpySpray, iTween.Hash("rotation", OriginPos, "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));

		//change!
		if(!isChangeStart)
		{
			isChangeStart = true;
			for(int i = 0; i < footPrint.Length; i++)
			{
				if(i == 0)
					iTween.ColorTo(footPrint[i], iTween.Hash("a", 0.7F, "time", 5.0F, "delay", 0.5F, "oncomplete", "ClearAction", "oncompletetarget", gameObject));
				else
					iTween.ColorTo(footPrint[i], iTween.Hash("a", 0.7F, "time", 5.0F, "delay", 0.5F));
			}
		}else
		{
			// On later touches the paused fades resume 0.4 s after the touch begins.
			StopCoroutine("WaitAfterEff");
			StartCoroutine("WaitAfterEff");
		}
	}

	IEnumerator WaitAfterEff()
	{
		yield return new WaitForSeconds(0.4F);
		for(int i = 0; i < footPrint.Length; i++)
		{
			iTween.Resume(footPrint[i]);
		}
	}

	void ClearAction()
	{
		StartCoroutine(WaitAfterClear());
	}

	public void GameClear()
	{
		GameController.CompleteAction(1);
		gameObject.SetActive(false);
	}

	IEnumerator WaitAfterClear()
	{
		yield return new WaitForSeconds(1.0F);
		Eff_Splay.Stop();
		Snd_Spray.Stop();
		iTween.RotateTo(Obj_SpySpray, iTween.Hash("rotation", OriginAngle, "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.7F);
		Obj_SpySpray.SetActive(false);
		Eff_Clear.SetActive(true);
		yield return new WaitForSeconds(0.5F);
		Dialog_Complete.SetActive(true);
		
	}
	
	public override void touchRelease(GameObject touchTarget)
	{
		StopCoroutine("delayAfterPlayEff");
		Eff_Splay.Stop();
		Snd_Spray.Stop();
		iTween.RotateTo(Obj_SpySpray, iTween.Hash("rotation", OriginAngle, "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));
		if(isChangeStart)
		{
			// Stopping it here keeps a touch released within 0.4 s from resuming the fades after
			// the finger lifts.
			StopCoroutine("WaitAfterEff");
			for(int i = 0; i < footPrint.Length; i++)
			{
				iTween.Pause(footPrint[i]);
			}
		}
	}

	IEnumerator delayAfterPlayEff()
	{
		yield return new WaitForSeconds(0.5F);
		Eff_Splay.Play();
		Snd_Spray.Play();
	}
}
