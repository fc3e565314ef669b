/*
 * Runs the mini-game that reports to GameController_228C2 as index 0. Start plays an intro that
 * moves SpyGlass in, swaps it for the view overlay, FakeButton and grid, and fades them in; only
 * then does the hint timer start. While the timer runs, every waitTime seconds Dialog_Findyou is
 * shown if set, FakeButton pulses and a guide hand animates. A touch on any target ends the game:
 * touch is disabled, the overlays fade out, NomalButton moves to its spawn point and
 * Dialog_Complete opens. A repeating loop sound runs from update between StartLoopSound and
 * StopLoopSound.
 */
using UnityEngine;
using System.Collections;

public class SpyGlass_228C2 : myTouchController {

	public GameObject SpyGlass;
	public Transform Pos_SpawnGlass;
	public Transform Pos_EquipGlass;
	public GameObject SpyGrid;
	public GameObject SpyGlassView;
	public GameObject NomalButton;
	public GameObject FakeButton;
	public GameObject Eff_ButtonTouch;
	public GameController_228C2 GameController;
	public GameObject Dialog_Complete;
	public Transform Pos_SpawnButton;
	public AudioSource Snd_LoopSound;
	public GameObject Dialog_Findyou;

	private bool isStop = true;
	private bool isPlaySound;
	private bool isStartLoop;
	private float stime;
	public float waitTime;
	private Vector3 OriginFakeButtonScale;
	public AudioSource Snd_GlassSpawn;
	public AudioSource Snd_EquipGlass;
	public GameObject Guide_Hand;

	void timerStart()
	{
		stime = 0.0F;
		isStop = false;
	}
	
	void timerStop()
	{
		isStop = true;
		stime = 0.0F;
	}

	void ActionBulke()
	{
		StartCoroutine("BulkeSchedule");
		StartCoroutine("HandSchedule");
	}

	IEnumerator BulkeSchedule()
	{
		// Grows to 1.4 times the current scale and back to the saved origin, twice; e.g. origin 1
		// goes 1, 1.4, 1, 1.4, 1. Each shrink ends inside its 0.5 s wait, so the second grow
		// starts from the origin again.
		iTween.ScaleTo(FakeButton, iTween.Hash("scale", FakeButton.transform.localScale * 1.4F, "time", 0.3F, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5F);
		iTween.ScaleTo(FakeButton, iTween.Hash("scale", OriginFakeButtonScale, "time", 0.2F, "easetype", iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.5F);
		iTween.ScaleTo(FakeButton, iTween.Hash("scale", FakeButton.transform.localScale * 1.4F, "time", 0.3F, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5F);
		iTween.ScaleTo(FakeButton, iTween.Hash("scale", OriginFakeButtonScale, "time", 0.2, "easetype", iTween.EaseType.easeOutQuad));
	}
	
	IEnumerator HandSchedule()
	{
		Guide_Hand.SetActive(true);
		// Switches the texture's U offset between 0.5 and 0 over about 2.6 s; sharedMaterial
		// changes every renderer that uses this material.
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.5F, 0.0F));
		yield return new WaitForSeconds(1.0F);
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.0F, 0.0F));
		yield return new WaitForSeconds(0.3F);
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.5F, 0.0F));
		yield return new WaitForSeconds(0.5F);
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.0F, 0.0F));
		yield return new WaitForSeconds(0.3F);
		Guide_Hand.renderer.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0.5F, 0.0F));
		yield return new WaitForSeconds(0.5F);
		Guide_Hand.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine("WaitAfterStart");
		// The pulse in BulkeSchedule shrinks back to this saved scale.
		OriginFakeButtonScale = FakeButton.transform.localScale;
	}
	
	public override void touchRelease(GameObject touchTarget)
	{
		if(touchTarget != null)
		{
			// Any non-null target counts; disabling touch keeps later releases from starting
			// WaitAfterClear again.
			touchEnable = false;
			StartCoroutine("WaitAfterClear");
			Eff_ButtonTouch.SetActive(true);
			timerStop();
		}
	}

	void ClearAction()
	{
		StartCoroutine(WaitAfterClear());
	}

	public void GameClear()
	{
		NomalButton.SetActive(false);
		GameController.CompleteAction(0);
		gameObject.SetActive(false);
	}

	IEnumerator WaitAfterStart()
	{
		SpyGlass.SetActive(true);
		yield return new WaitForSeconds(1.0F);
		Snd_GlassSpawn.Play();
		iTween.MoveTo(SpyGlass, iTween.Hash("position", Pos_SpawnGlass, "time", 0.5F, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0F);
		iTween.RotateTo(SpyGlass, iTween.Hash("rotation", Pos_SpawnGlass, "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(1.5F);
		Snd_GlassSpawn.Play();
		iTween.MoveTo(SpyGlass, iTween.Hash("position", Pos_EquipGlass, "time", 1.0F, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5F);
		Snd_EquipGlass.Play();
		SpyGlass.SetActive(false);
		SpyGlassView.SetActive(true);
		FakeButton.SetActive(true);
		SpyGrid.SetActive(true);
		StartLoopSound();
		// Both fades take 3 s after a 0.5 s delay, so the 3.5 s wait below starts the hint timer
		// just as they finish.
		iTween.ColorTo(SpyGlassView, iTween.Hash("a", 0.5F, "time", 3.0F, "delay", 0.5F));
		iTween.ColorTo(FakeButton, iTween.Hash("a", 1.0F, "time", 3.0F, "delay", 0.5F));

		yield return new WaitForSeconds(3.5F);
		timerStart();
	}

	IEnumerator WaitAfterClear()
	{
		yield return new WaitForSeconds(1.0F);
		NomalButton.SetActive(true);
		yield return new WaitForSeconds(0.7F);
		iTween.ColorTo(SpyGlassView, iTween.Hash("a", 0.0F, "time", 1.0F, "delay", 0.5F));
		iTween.ColorTo(FakeButton, iTween.Hash("a", 0.0F, "time", 1.0F, "delay", 0.5F));

		yield return new WaitForSeconds(2.0F);
		StopLoopSound();
		SpyGlassView.SetActive(false);
		SpyGrid.SetActive(false);
		iTween.MoveTo(NomalButton, iTween.Hash("position", Pos_SpawnButton, "time", 0.5F, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(NomalButton, iTween.Hash("rotation", Pos_SpawnButton, "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.5F);
		Dialog_Complete.SetActive(true);
	
	}

	public override void update ()
	{
		if (isStartLoop && !isPlaySound) {
			// isPlaySound is set at the coroutine's start and cleared at its end, so only one runs
			// at a time and the sound repeats about every 2.5 s: 1 s delay, play, 1.5 s hold.
			StartCoroutine("delayAfterLoopSound");
				}

		if(!isStop)
		{
			int num = 0;
			stime += Time.deltaTime;
			if (stime >= waitTime) {
				num = Random.Range (0, 2);
				if(Dialog_Findyou != null)
					Dialog_Findyou.SetActive(true);
				
				ActionBulke();
				stime = 0.0F;
			}
		}

	}

	void StartLoopSound()
	{
		isStartLoop = true;
	}

	void StopLoopSound()
	{
		isStartLoop = false;
		// Stopping by name works because update starts the coroutine by name; clearing isPlaySound
		// lets a later StartLoopSound begin again.
		StopCoroutine("delayAfterLoopSound");
		isPlaySound = false;
	}

	IEnumerator delayAfterLoopSound()
	{
		isPlaySound = true;
		yield return new WaitForSeconds(1.0F);
		Snd_LoopSound.Play();
		yield return new WaitForSeconds(1.5F);
		isPlaySound = false;
	}
}
