/*
 * Counts calls to CountAction and, once the count reaches clearCount, sends chageController to
 * this object's scripts, shows the clear effect and, after a 1.5 second wait, shows the success
 * cut.
 */
using UnityEngine;
using System.Collections;

public class ActionItem_Clear_E204_C1 : MonoBehaviour {
	public int clearCount;
	private int count = 0;
	private bool isMaxCount;

	public GameObject ClearEffSnd;
	public GameObject SucsessCut;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void CountAction(){
		Debug.Log ("=====san======> countAction");
		count += 1;
		// Uses >=, so every call after the threshold repeats the clear steps.
		if (count >= clearCount) {
			this.gameObject.SendMessage("chageController",SendMessageOptions.DontRequireReceiver);
			ClearEffSnd.SetActive(true);
			StartCoroutine(nextScene(1.5f));
			Debug.Log ("=====san======> Clear!!");
		}


	}

	IEnumerator nextScene(float delay)
	{
		yield return new WaitForSeconds(delay);

		SucsessCut.SetActive(true);
	}
}
