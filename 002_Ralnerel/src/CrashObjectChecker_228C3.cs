/*
 * Handles every hit on this trigger in the jump game. A hit on an object named "ScoreColl" plays a
 * sound and counts a point, and reaching the controller's clearCount exactly freezes the scene and
 * opens the success dialog. Any other hit pauses that obstacle's parent tween and stops the
 * background and obstacle spawning. After half a second AfterRestartBackground puts back the saved
 * speed and resumes both.
 */
using UnityEngine;
using System.Collections;

public class CrashObjectChecker_228C3 : MonoBehaviour {

	public LoopBackgrounds background;
	public JumpGameController_228C3 mainController;
	public ObstructionCreator_228C3 obstructionCreator;
	public float originBackgroundVal;
	public int count;
	public AudioSource Success;
	public GameObject Dialog_Success;
	public GameObject Mudd;
	public AudioSource Snd_Mudd;
	public GameObject Etc;

	// Use this for initialization
	void Start () {
		originBackgroundVal = background.speed;
	}

	void OnTriggerEnter(Collider coll)
	{
		// The speed is sampled on every hit while the background is moving, so a hit during
		// the pause keeps the last moving speed.
		if(background.speed != 0.0F)
			originBackgroundVal = background.speed;
		Debug.Log("Crash!! -- > " + coll.name);
		if(coll.name.Equals("ScoreColl"))
		{
			Success.Play();
			count++;
			if(count == mainController.clearCount)
			{
				obstructionCreator.SendMessage("pause");
				iTween.Pause(coll.gameObject.transform.parent.gameObject);
				background.speed = 0.0F;
				mainController.SendMessage("ClearAction");
				Dialog_Success.SetActive(true);
				// Cancels a restart still pending from an earlier crash, which would otherwise set
				// the background moving again after the clear.
				StopAllCoroutines();
			}
			// Score hits end here, so they never run the crash handling below.
			return;

		}

		iTween.Pause(coll.gameObject.transform.parent.gameObject);
		coll.collider.gameObject.SetActive(false);
		background.speed = 0.0F;
		mainController.CrashAction();
		obstructionCreator.SendMessage("pause");
		StartCoroutine(AfterRestartBackground(coll.gameObject.transform.parent.gameObject));
		// "Collier_Mud" shows the mud overlay and its sound for 1.2 s; any other obstacle spawns
		// an active copy of Etc at Etc's own position.
		if(coll.name.Equals("Collier_Mud"))
		{
			StartCoroutine("EffectingAfterRemove");
		}else
		{
			GameObject retObj = Instantiate(Etc) as GameObject;
			retObj.SetActive(true);
			retObj.transform.position = Etc.transform.position;
		}


	}

	IEnumerator EffectingAfterRemove()
	{
		Snd_Mudd.Play();
		Mudd.SetActive(true);
		yield return new WaitForSeconds(1.2F);
		Mudd.SetActive(false);
	}
	
	IEnumerator AfterRestartBackground(GameObject collObj)
	{
		yield return new WaitForSeconds(0.5F);
		background.speed = originBackgroundVal;
		iTween.Resume(collObj);
		obstructionCreator.SendMessage("restart");
	}

}
