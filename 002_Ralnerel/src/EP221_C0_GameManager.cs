/*
 * Runs a one-round tap game in which a stethoscope object slides to a start point and the player
 * taps one of the touch areas, found by a camera raycast. A tap turns input off and moves the
 * stethoscope onto that area. It then plays a response chosen by the area's GameObject name and
 * waits for any cut scene until something else deactivates it. The "Heart" area ends the round.
 * Any other name returns the stethoscope and re-enables only the areas not yet tapped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EP221_C0_GameManager : MonoBehaviour {

	public Camera GameCam;
	public GameObject StethoScope;

	public GameObject[] TouchRect;
	public Transform StartPosition;
	private bool isTouchEnable;
	private Vector3 DefaultPosition;
	/// <summary>
	/// Marks areas already tapped, indexed like TouchRect, so TouchRect can hold at most four
	/// entries.
	/// </summary>
	bool[] isCheck = new bool[4];
	public GameObject FailCutScene;

	public GameObject BellyCutScene;
	public GameObject SuccessCutScene;
	public GameObject HeartSound;
	public GameObject Hungry;
	public GameObject SE_Touch;

	// Use this for initialization
	void Start () {
		DefaultPosition = StartPosition.position;
		StartCoroutine("StartGame");

	}

	IEnumerator StartGame(){

		iTween.MoveTo(StethoScope,iTween.Hash("position", DefaultPosition,"easetype",iTween.EaseType.easeOutQuad,"time",1f));
		yield return new WaitForSeconds(1f);
		// The areas stay inactive until the one-second tween has finished, so no tap can land
		// while the stethoscope is still moving.
		for(int i=0; i<TouchRect.Length; i++)
		{	
			TouchRect[i].SetActive(true);
		}
		isTouchEnable = true;
	}
	// Update is called once per frame
	void Update () {
		if(isTouchEnable)
		{
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray = GameCam.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				GameObject TouchTarget = null;
				
				if(Physics.Raycast(ray, out hit, Mathf.Infinity)){
					TouchTarget = hit.collider.gameObject;
			

					for(int i=0; i<TouchRect.Length; i++)
					{

						if(TouchTarget == TouchRect[i].gameObject)
						{
							SE_Touch.audio.Play();
							// Clearing the flag before the coroutine starts keeps later clicks
							// from starting a second TouchedRect until this one turns input back
							// on.
							isTouchEnable = false;
							StartCoroutine("TouchedRect",i);
							break;
						}
					}

				}
			}
		}
	}

	IEnumerator TouchedRect(int nIndex)
	{
		bool isClear = false;
		isCheck[nIndex] = true;
		for(int i=0; i<TouchRect.Length; i++)
		{
			TouchRect[i].SetActive(false);
		}
		// The first tween sets only x and y and keeps the current depth; the second then brings z
		// to the area's position as well.
		iTween.MoveTo(StethoScope,iTween.Hash("x", TouchRect[nIndex].transform.position.x,"y", TouchRect[nIndex].transform.position.y,"easetype",iTween.EaseType.easeOutQuad,"time",1f));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(StethoScope,iTween.Hash("position", TouchRect[nIndex].transform.position,"easetype",iTween.EaseType.easeOutQuad,"time",1f));
		yield return new WaitForSeconds(1f);

		// A name not matched by any case skips straight to the return tween and re-enables the
		// remaining areas.
		switch(TouchRect[nIndex].gameObject.name)
		{
		case "Head":
		case "Face":
			FailCutScene.SetActive(true);
			yield return StartCoroutine("WaitCoroutine",FailCutScene);
			break;

		case "Heart":
			HeartSound.audio.Play();
			yield return new WaitForSeconds(4f);
			isClear = true;
			SuccessCutScene.SetActive(true);
			yield return StartCoroutine("WaitCoroutine",SuccessCutScene);
			break;

		case "Belly":
			Hungry.audio.Play();
			yield return new WaitForSeconds(2f);
			BellyCutScene.SetActive(true);
			yield return StartCoroutine("WaitCoroutine",BellyCutScene);
			break;
		}

		iTween.MoveTo(StethoScope,iTween.Hash("position", DefaultPosition,"easetype",iTween.EaseType.easeOutQuad,"time",2f));
		yield return new WaitForSeconds(2f);
		// After "Heart", isClear is true, so input and the areas stay off for good.
		if(!isClear)
		{
			isTouchEnable = true;
			for(int i=0; i<TouchRect.Length; i++)
			{	
				if(!isCheck[i])
				{
					TouchRect[i].SetActive(true);
				}
			}
		}

	}

	IEnumerator WaitCoroutine(GameObject obj)
	{
		// Polls once per frame until the object is deactivated elsewhere.
		while(obj.activeSelf)
		{
			yield return null;
		}
	}
}
