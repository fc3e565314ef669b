/*
 * Runs the mini-game that reports to GameController_228C2 as index 2. Start saves Gaget_Rens's
 * position, enables its collider and moves it to Pos_Rens_Spawn, then starts a hint timer. Every
 * waitTime seconds the timer shows Dialog_Findyou when set and pulses Obj_Floccus.
 * SpyRensObjChecker_228C2 calls RensOut to stop the hints and send Gaget_Rens back; GameClear
 * hides everything and reports index 2.
 */
using UnityEngine;
using System.Collections;

public class SpyRens_228C2 : myTouchController {

	public GameObject Gaget_Rens;
	public Transform Pos_Rens_Spawn;
	private Vector3 Pos_RensOrigin;
	public GameController_228C2 GameController;
	public GameObject Obj_Floccus;
	private float stime;
	public float waitTime;
	private Vector3 OriginObj_FloccusScale;
	public GameObject Dialog_Findyou;
	private bool isStop = true;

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
	}
	
	IEnumerator BulkeSchedule()
	{
		// Grows to 1.4 times the current scale, then back to the scale saved in Start, twice; each
		// shrink ends within its 0.5 s wait, so both grows start from that saved scale.
		iTween.ScaleTo(Obj_Floccus, iTween.Hash("scale", Obj_Floccus.transform.localScale * 1.4F, "time", 0.3F, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5F);
		iTween.ScaleTo(Obj_Floccus, iTween.Hash("scale", OriginObj_FloccusScale, "time", 0.2F, "easetype", iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.5F);
		iTween.ScaleTo(Obj_Floccus, iTween.Hash("scale", Obj_Floccus.transform.localScale * 1.4F, "time", 0.3F, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5F);
		iTween.ScaleTo(Obj_Floccus, iTween.Hash("scale", OriginObj_FloccusScale, "time", 0.2, "easetype", iTween.EaseType.easeOutQuad));
	}

	public override void update ()
	{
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

	public override void touchBegan (GameObject touchTarget)
	{
		if(touchTarget != null)
		{

		}
	}

	public override void touchRelease(GameObject touchTarget)
	{
		if(touchTarget != null)
		{

		}
	}

	// Use this for initialization
	void Start () {
		// Saved before the move so RensOut can return Gaget_Rens here.
		Pos_RensOrigin = Gaget_Rens.transform.position;
		Gaget_Rens.SetActive(true);
		Gaget_Rens.collider.enabled = true;
		OriginObj_FloccusScale = Obj_Floccus.transform.localScale;
		iTween.MoveTo(Gaget_Rens, iTween.Hash("position", Pos_Rens_Spawn, "time", 1.0F, "easetype", iTween.EaseType.easeInCubic));
		timerStart();
	}

	public void RensOut()
	{

		// Stopping the timer first keeps hint pulses from starting while the gadget leaves.
		timerStop();
		iTween.MoveTo(Gaget_Rens, iTween.Hash("position", Pos_RensOrigin, "time", 1.0F, "easetype", iTween.EaseType.easeInExpo));

	}

	public void GameClear()
	{
		timerStop();
		Obj_Floccus.SetActive(false);
		GameController.CompleteAction(2);
		Gaget_Rens.SetActive(false);
		gameObject.SetActive(false);
	}
}
