/*
 * Runs a dwell check: an object whose name starts with "Collider" must stay inside this trigger
 * for more than 0.6 seconds before a check fires. OnTriggerStay then disables that collider and
 * starts CheckOut, passing a hint index read from the third underscore-separated part of the
 * object's name. CheckOut locks dragging and this trigger, then plays the hint for the animal
 * chosen by currentindex. After the third check it returns the magnifier and hands off to
 * waitAfterComplete, which shows a confirm dialog and resets the count. Otherwise it unlocks
 * everything again after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class Checker_228C3F : MonoBehaviour {

	public GameController_228C3F GameController;

	/// <summary>
	/// Seconds the current object has stayed inside. It is reset on enter, on exit, by
	/// releaseAction and after each check, so only an unbroken stay adds up.
	/// </summary>
	float sTime;
	/// <summary>
	/// Latches once the dwell fires, so OnTriggerStay starts only one CheckOut. CheckOut clears it
	/// after its first 0.5 second wait.
	/// </summary>
	bool isTimeOver;

	public GameObject Eff_Success;

	//index 번호 : 0 - 돼지 / 1 - 닭 / 2 - 오리 / 3 - 스위퍼
	public int currentindex;
	public GameObject[] Pig_Hint;
	public GameObject[] Rooster_Hint;
	public GameObject[] Duck_Hint;
	public GameObject[] Swiper_Hint;
	public GameObject[] Dialog_PigHint;
	public GameObject[] Dialog_RoosterHint;
	public GameObject[] Dialog_DuckHint;
	public GameObject[] Dialog_SwiperHint;
	public GameObject Dialog_Confirm;
	public GameObject Dialog_EndConfirm;

	/// <summary>
	/// Counts CheckOut runs. The third run takes the completion path, and waitAfterComplete sets it
	/// back to 0.
	/// </summary>
	int checkCount = 0;

	public GameObject[] FootPrint;
	public Transform Pos_FootPrintSpawn;
	public Transform Pos_FootEndPos;
	//마그니파이 및 결과 처리
	public bool isChecking;


	public GameObject Obj_Magnify;
	/// <summary>
	/// Captured in Start so the third check can move the magnifier back to where it began.
	/// </summary>
	private Vector3 Pos_OriginMagnify;
	// Use this for initialization
	void Start () {
		Pos_OriginMagnify = Obj_Magnify.transform.position;
	}

	void OnTriggerEnter(Collider coll){
		Debug.Log("Enter : "+coll.name);
		// Only the first underscore-separated part is compared, so "Collider_a_Button" passes and
		// anything without that prefix is ignored.
		if(!coll.name.Split('_')[0].Equals("Collider")) return;
		sTime = 0;

	}
	void OnTriggerStay(Collider coll){
		if(!coll.name.Split('_')[0].Equals("Collider")) return;
		sTime += Time.deltaTime;
		// At 60 frames per second each frame adds about 0.0167, so the check fires after roughly
		// 36 frames of unbroken contact.
		if(sTime>0.6f && isTimeOver == false){
			isTimeOver = true;
			// Turning off the touched collider keeps the same object from starting another check.
			coll.enabled = false;

			// Names need at least three underscore-separated parts here, because part [2] selects
			// the hint.
			StartCoroutine(CheckOut(switchNameByIndex(coll.name.Split('_')[2])));

			// Hint indices 1 and 2 also hide the touched object's parent; indices 0 and 3 leave it
			// visible.
			if(switchNameByIndex(coll.name.Split('_')[2])==1  || switchNameByIndex(coll.name.Split('_')[2])==2){
				coll.transform.parent.gameObject.SetActive(false);
			}
		}
		
	}

	/// <summary>
	/// Maps a name part to a hint slot: "Button" gives 0, "floccus" 1, "footPrint" 2, and any other
	/// text falls through to 3.
	/// </summary>
	int switchNameByIndex(string name){
		int index;
		
		if(name.Equals("Button")) index = 0;
		else if (name.Equals("floccus")) index = 1;
		else if(name.Equals("footPrint")) index = 2;
		else index = 3;
		
		return index;
	}

	/// <summary>
	/// Shows the current animal's footprint and slides it to the spawn point over 0.5 seconds.
	/// </summary>
	void footPrintSpawn() {
		FootPrint[currentindex].SetActive(true);
		iTween.MoveTo(FootPrint[currentindex], iTween.Hash("position", Pos_FootPrintSpawn, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));
	}
	IEnumerator CheckOut(int hintIndex){




		yield return new WaitForSeconds(0.5f);
		
		isTimeOver = false;
		sTime = 0;


		checkCount++;

		
		// While the hint plays, this trigger and dragging stay off so no second check can overlap.
		GetComponent<Collider>().enabled = false;
		isChecking = true;
		GameController.isDragAble = false;

		// The four cases differ only in which animal's hint and dialog arrays they use.
		switch (currentindex) {
		case 0:

			
			
			// The footprint path shows the hint only after the footprint has spawned (0.5 s), the
			// dialog has waited 1 s and the footprint has moved out (1 s). Every other index shows
			// the hint first and the dialog 0.5 s later.
			if(hintIndex==2){
				footPrintSpawn();
				yield return new WaitForSeconds(0.5f);
				Dialog_PigHint[hintIndex].SetActive(true);
				yield return new WaitForSeconds(1f);
				
				iTween.MoveTo(FootPrint[currentindex],iTween.Hash("x",Pos_FootEndPos.position.x,"y",Pos_FootEndPos.position.y,"time",1f,"easetype",iTween.EaseType.linear));
				yield return new WaitForSeconds(1f);
				FootPrint[currentindex].SetActive(false);
				Pig_Hint[hintIndex].SetActive(true);
			}else{
				Pig_Hint[hintIndex].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				Dialog_PigHint[hintIndex].SetActive(true);
				
				
			}

			// On the third check the trigger is not re-enabled here. waitAfterComplete, started
			// 1.5 s in, shows its dialog 2 s later, which is 0.5 s after the hints are hidden.
			if(checkCount==3){
				iTween.MoveTo(Obj_Magnify,iTween.Hash("x",Pos_OriginMagnify.x,"y",Pos_OriginMagnify.y,"time",1f,"easetype",iTween.EaseType.easeOutSine));

				yield return new WaitForSeconds(1.5f);	
				StartCoroutine(waitAfterComplete(hintIndex));
			

				yield return new WaitForSeconds(1.5f);	
				foreach(GameObject objs in Pig_Hint){
					objs.gameObject.SetActive(false);
				}
			}else{
				// Before the third check, everything unlocks after 2 seconds so the next item can
				// be dragged in.
				yield return new WaitForSeconds(2f);

				isChecking = false;

				GetComponent<Collider>().enabled = true;

				GameController.isDragAble = true;
			}
			break;
		case 1:
			if(hintIndex==2){
				footPrintSpawn();
				yield return new WaitForSeconds(0.5f);
				Dialog_RoosterHint[hintIndex].SetActive(true);
				yield return new WaitForSeconds(1f);
				
				iTween.MoveTo(FootPrint[currentindex],iTween.Hash("x",Pos_FootEndPos.position.x,"y",Pos_FootEndPos.position.y,"time",1f,"easetype",iTween.EaseType.linear));
				yield return new WaitForSeconds(1f);
				FootPrint[currentindex].SetActive(false);
				Rooster_Hint[hintIndex].SetActive(true);
			}else{
				Rooster_Hint[hintIndex].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				Dialog_RoosterHint[hintIndex].SetActive(true);
				
				
			}

			if(checkCount==3){
				iTween.MoveTo(Obj_Magnify,iTween.Hash("x",Pos_OriginMagnify.x,"y",Pos_OriginMagnify.y,"time",1f,"easetype",iTween.EaseType.easeOutSine));
				yield return new WaitForSeconds(1.5f);
				StartCoroutine(waitAfterComplete(hintIndex));


				yield return new WaitForSeconds(1.5f);	

				foreach(GameObject objs in Rooster_Hint){
					objs.gameObject.SetActive(false);
				}
			}else{
				yield return new WaitForSeconds(2f);

				isChecking = false;

				GetComponent<Collider>().enabled = true;

				GameController.isDragAble = true;
			}
			break;
		case 2:
			if(hintIndex==2){
				footPrintSpawn();
				yield return new WaitForSeconds(0.5f);
				Dialog_DuckHint[hintIndex].SetActive(true);
				yield return new WaitForSeconds(1f);
				
				iTween.MoveTo(FootPrint[currentindex],iTween.Hash("x",Pos_FootEndPos.position.x,"y",Pos_FootEndPos.position.y,"time",1f,"easetype",iTween.EaseType.linear));
				yield return new WaitForSeconds(1f);
				FootPrint[currentindex].SetActive(false);
				Duck_Hint[hintIndex].SetActive(true);
			}else{
				Duck_Hint[hintIndex].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				Dialog_DuckHint[hintIndex].SetActive(true);
				
				
			}

			if(checkCount==3){
				iTween.MoveTo(Obj_Magnify,iTween.Hash("x",Pos_OriginMagnify.x,"y",Pos_OriginMagnify.y,"time",1f,"easetype",iTween.EaseType.easeOutSine));
				yield return new WaitForSeconds(1.5f);	
				StartCoroutine(waitAfterComplete(hintIndex));

				yield return new WaitForSeconds(1.5f);	
				foreach(GameObject objs in Duck_Hint){
					objs.gameObject.SetActive(false);
				}
			}else{
				yield return new WaitForSeconds(2f);

				isChecking = false;

				GetComponent<Collider>().enabled = true;

				GameController.isDragAble = true;
			}
			break;
		case 3:
			if(hintIndex==2){
				footPrintSpawn();
				yield return new WaitForSeconds(0.5f);
				Dialog_SwiperHint[hintIndex].SetActive(true);
				yield return new WaitForSeconds(1f);
				
				iTween.MoveTo(FootPrint[currentindex],iTween.Hash("x",Pos_FootEndPos.position.x,"y",Pos_FootEndPos.position.y,"time",1f,"easetype",iTween.EaseType.linear));
				yield return new WaitForSeconds(1f);
				FootPrint[currentindex].SetActive(false);
				Swiper_Hint[hintIndex].SetActive(true);
			}else{
				Swiper_Hint[hintIndex].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				Dialog_SwiperHint[hintIndex].SetActive(true);
				
				
			}

			if(checkCount==3){
				iTween.MoveTo(Obj_Magnify,iTween.Hash("x",Pos_OriginMagnify.x,"y",Pos_OriginMagnify.y,"time",1f,"easetype",iTween.EaseType.easeOutSine));
				yield return new WaitForSeconds(1.5f);	
				StartCoroutine(waitAfterComplete(hintIndex));



				yield return new WaitForSeconds(1.5f);	
				foreach(GameObject objs in Swiper_Hint){
					objs.SetActive(false);
				}
			}else{
				yield return new WaitForSeconds(2f);

				isChecking = false;

				GetComponent<Collider>().enabled = true;

				GameController.isDragAble = true;
			}
			break;
		default:
			break;
		}

		

	


	}

	/// <summary>
	/// Shows the end dialog when currentindex is 3 and the normal confirm dialog otherwise. It
	/// clears the dwell state and count and restores dragging, but leaves this trigger disabled.
	/// </summary>
	IEnumerator waitAfterComplete(int hintIndex){
		yield return new WaitForSeconds(2f);
		
		GetComponent<Collider>().enabled = false;
	
		if(currentindex == 3){
			Dialog_EndConfirm.SetActive(true);
		}else{
			Dialog_Confirm.SetActive(true);
		}
		
		isTimeOver = false;
		sTime = 0;
		
		GetComponent<Collider>().enabled = false;	
		
		checkCount = 0;
		GameController.isDragAble = true;
	}
	void OnTriggerExit(Collider coll){
		Debug.Log("exit : "+coll.name);
		if(!coll.name.Split('_')[0].Equals("Collider")) return;
		sTime = 0;
	}

	/// <summary>
	/// Lets other code restart the dwell timer, for example when the dragged object is let go.
	/// </summary>
	public void releaseAction(){
		sTime = 0;
	}
}
