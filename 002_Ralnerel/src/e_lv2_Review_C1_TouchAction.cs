/*
 * Turns targetItem to a local y angle of 270 when selected and 90 otherwise. After each turn, one
 * polling coroutine runs a 1-second follow-up: after an unselect it shows the touch guide again if
 * the item is still turned away, and after Correct it plays a light-and-sound success sequence.
 * Once Correct has run, every entry point returns at once.
 */
using UnityEngine;
using System.Collections;

public class e_lv2_Review_C1_TouchAction : MonoBehaviour {

	public GameObject targetItem;
	public GameObject lightEffect;
	public GameObject successLight;
	public GameObject mainController;
	public GameObject touchGuide;
	
	public AudioClip rotateSoundClip;
	
	private bool bFront;
	private bool bEffect;
	private bool bCorrect;
	private bool bCorrectEffect;
	private bool bActionStart;
	private bool bUnSelectEffect;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
	
	void StartRoate()
	{
		if(bCorrect){
			return;
		}
		bFront = false;
		iTween.RotateTo(targetItem, iTween.Hash("islocal", true, "x", 0, "y", 90, "z", 0, "time", 1.0f,"easetype", iTween.EaseType.easeOutSine));
		
		bEffect = true;
		// Starting the coroutine by string name lets StopCoroutine cancel the previous loop, so
		// only one TimeCheck runs at a time.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void SelectFunction()
	{
		Debug.Log("SelectFunction");
		if(bCorrect){
			return;
		}
		bFront = true;
		iTween.RotateTo(targetItem, iTween.Hash("islocal", true, "x", 0, "y", 270, "z", 0, "time", 1.0f,"easetype", iTween.EaseType.easeOutSine));
		AudioSource.PlayClipAtPoint(rotateSoundClip, Vector3.zero);
		
		bEffect = true;
		touchGuide.SetActive(false);
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void UnSelectFunction()
	{
		Debug.Log("UnSelectFunction");
		if(bCorrect){
			return;
		}
		bFront = false;
		iTween.RotateTo(targetItem, iTween.Hash("islocal", true, "x", 0, "y", 90, "z", 0, "time", 1.0f,"easetype", iTween.EaseType.easeOutSine));
		AudioSource.PlayClipAtPoint(rotateSoundClip, Vector3.zero);
		
		bUnSelectEffect = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void TouchGuideOn()
	{
		if(bCorrect){
			return;
		}
		touchGuide.SetActive(true);
	}
	
	void TouchGuideOff()
	{
		if(bCorrect){
			return;
		}
		touchGuide.SetActive(false);
	}
	
	void Correct()
	{
		if(bCorrect){
			return;
		}
		
		bCorrect = true;
		touchGuide.SetActive(false);
		bEffect = false;
		bFront =  true;
		bCorrectEffect = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Each frame handles at most one flag, in the order bEffect, bUnSelectEffect, bCorrectEffect,
	/// and the loop never ends on its own.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true){
			if(bEffect){
				bEffect = false;
				yield return new WaitForSeconds(1.0f);
				if(!bFront){
					
				}
			}else if(bUnSelectEffect){
				bUnSelectEffect = false;
				yield return new WaitForSeconds(1.0f);
				if(!bFront){
					touchGuide.SetActive(true);
				}
			}else if(bCorrectEffect){
				// bCorrectEffect is cleared only after the whole 3.2-second sequence, and since
				// bCorrect blocks every restart, the sequence plays once.
				yield return new WaitForSeconds(1.0f);
				
				lightEffect.SetActive(true);
				yield return new WaitForSeconds(1.0f);
				// DontRequireReceiver keeps this from logging an error when mainController has no
				// SuccessSound method.
				mainController.SendMessage("SuccessSound", SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(1.1f);
				lightEffect.SetActive(false);
				yield return new WaitForSeconds(0.1f);
				successLight.SetActive(true);
				
				bCorrectEffect = false;
			}
			yield return null;
		}
	}
}
