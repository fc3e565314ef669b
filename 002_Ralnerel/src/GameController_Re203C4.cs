/*
 * Checks a touched key against the letter chosen by gold_door_random and plays the matching
 * reaction. touchRelease reads the key index from the touched object's name. A match disables
 * touch and hides this object after end_delay; a miss pauses the parent's animation for 1.5
 * seconds. Both cases pulse the parent with an elastic scale tween, and its completion calls
 * returnScale.
 */
using UnityEngine;
using System.Collections;

public class GameController_Re203C4 : myTouchController {

	public gold_door_random rand_Module;
	public GameObject[] Dialog_Fail;
	public GameObject[] Dialog_sucsess;
	public GameObject[] key;
	public GameObject BasePanal;

	private int currectKeyIndex;
	private int failCounter = 0;
	public float end_delay;

	public AudioSource Snd_success;
	public AudioSource Snd_fail;

	void Start () {
		// Read once here, so rand_Module's Start must already have picked the index.
		currectKeyIndex= rand_Module.selectedAlphbatIndex;
		Debug.Log("currectKeyIndex" + currectKeyIndex);
	}


	public override void touchRelease(GameObject touchTarget) {
		if (touchTarget != null) {
			// Names must begin with an integer followed by an underscore; "5_key" gives 5, and any
			// other form makes int.Parse throw.
			int curTargetKeyIndex = int.Parse (touchTarget.name.Split(new char[]{'_'})[0]);

			if(curTargetKeyIndex == currectKeyIndex)
			{
				touchEnable= false;
				// The integer Random.Range excludes its maximum, so one of the first three success
				// dialogs is shown.
				int RandDialog = Random.Range(0,3);
				
				Dialog_sucsess[RandDialog].SetActive(true);
				
				StartCoroutine(delayAfter_EndDialog());
				
				touchTarget.transform.parent.animation.Stop();


				iTween.ScaleBy(touchTarget.transform.parent.gameObject, iTween.Hash("x",1.2f, "y",1.2f, "z",1.2f, "time", 1f, "easeType", iTween.EaseType.easeOutElastic, "oncomplete", "returnScale", "oncompletetarget",this.gameObject,"oncompleteparams",touchTarget.transform.parent.gameObject));
				Snd_success.Play();
				
			}
			else{
				
				touchTarget.transform.parent.animation.Stop();
				
				StartCoroutine(delayAfter_Animation(touchTarget.transform.parent));


				iTween.ScaleBy(touchTarget.transform.parent.gameObject, iTween.Hash("x",1.2f, "y",1.2f, "z",1.2f, "time", 1f, "easeType", iTween.EaseType.easeOutElastic, "oncomplete", "returnScale", "oncompletetarget",this.gameObject,"oncompleteparams",touchTarget.transform.parent.gameObject));
				// failCounter toggles between 0 and 1, so misses alternate between the two fail
				// dialogs.
				if(failCounter==0){
					Dialog_Fail[0].SetActive(true);
					failCounter++;
				}else{
					Dialog_Fail[1].SetActive(true);
					failCounter=0;
				}

				Snd_fail.Play();
				
			}
		}
	}

	void returnScale(GameObject touchTarget) {
		iTween.ScaleTo(touchTarget, iTween.Hash("x",0.611005142958839, "y",0.611005142958839, "z",0.611005142958839, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
	}
	
	IEnumerator delayAfter_EndDialog()
	{
		yield return new WaitForSeconds(end_delay);
		
		this.gameObject.SetActive(false);
	}

	void deactivator(){
	}

	IEnumerator delayAfter_Animation(Transform touchTarget){

		yield return new WaitForSeconds(1.5f);

		touchTarget.animation.Play();
	}
}
