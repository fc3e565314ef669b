/*
 * Detects the object named "swiper_floccus" staying inside this trigger for more than 0.3 s in one
 * continuous stay, then plays the clear sequence once. The sequence shows the success effect,
 * sends the gadget back through SpyRens_228C2.RensOut, moves and scales Obj_Floccus to
 * Pos_SpawnFloccus and opens Dialog_Complete.
 */
using UnityEngine;
using System.Collections;

public class SpyRensObjChecker_228C2 : MonoBehaviour {
	public SpyRens_228C2 SpyRensController;
	private float sTime;
	private bool isTimeOver;
	public GameObject Eff_Success;
	public GameObject Dialog_Complete;
	public GameObject Obj_Floccus;
	public Transform Pos_SpawnFloccus;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(!coll.name.Equals("swiper_floccus")) return;
		sTime = 0.0F;
		Debug.Log("Enter : " + coll.name);
	}

	void OnTriggerStay(Collider coll)
	{
		if(!coll.name.Equals("swiper_floccus")) return;
		sTime += Time.deltaTime;
		// Entering or leaving resets sTime, so short passes never add up; isTimeOver makes the
		// clear fire only once.
		if(sTime > 0.3F && !isTimeOver)
		{
			isTimeOver = true;
			Debug.Log("Clear");
			Eff_Success.SetActive(true);
			StartCoroutine(waitAfterComplete());
		}
	}

	IEnumerator waitAfterComplete()
	{
		yield return new WaitForSeconds(2.0F);
		SpyRensController.RensOut();
		yield return new WaitForSeconds(0.5F);
		iTween.MoveTo(Obj_Floccus, iTween.Hash("position", Pos_SpawnFloccus, "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.5F);
		iTween.ScaleTo(Obj_Floccus, iTween.Hash("scale", Pos_SpawnFloccus, "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.5F);
		Dialog_Complete.SetActive(true);
	}

	void OnTriggerExit(Collider coll)
	{
		if(!coll.name.Equals("swiper_floccus")) return;
		sTime = 0.0F;
	}
}
