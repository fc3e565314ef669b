/*
 * Shrinks this object to half size while tweening it over 2.5 s to trashMovePos, the first time a
 * collider named like checkHooverCube enters its trigger. The TimeCheck coroutine then plays the
 * hoover sound and, about 3.2 s after the trigger, notifies mainController and destroys the
 * object.
 */
using UnityEngine;
using System.Collections;

public class ep236_C1_BottleScaleMove : MonoBehaviour {

	public GameObject checkHooverCube;
	public GameObject hooverSound;

	public GameObject trashMovePos;
	bool scaleDelayBool;
	bool checkBool;

	public GameObject effClenaUp;
	public GameObject mainController;
	
	void OnTriggerEnter(Collider obj)
	{
		if(obj.name == checkHooverCube.name)
		{			
			// One-shot guard: the object is destroyed at the end of the sequence, so this flag is
			// never reset.
			if(checkBool) return;
			
			checkBool = true;

			effClenaUp.SetActive(true);
			
			iTween.MoveTo(gameObject,iTween.Hash("position",trashMovePos.transform.position,"time",2.5f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.5f,"y",0.5f,"z",0.5f,"time",2.5f));
			scaleDelayBool = true;
			
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
		}
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	IEnumerator TimeCheck()
	{
		while (true) 
		{
			if(scaleDelayBool)
			{
				scaleDelayBool = false;
				
				hooverSound.SetActive(true);
				
				// 2.6 s outlasts the 2.5 s move and scale tweens, so both finish before the
				// effects are switched off.
				yield return new WaitForSeconds (2.6f);
				
				hooverSound.SetActive(false);
				
				effClenaUp.SetActive(false);
				
				yield return new WaitForSeconds (0.1f);
				
				mainController.SendMessage("ActionEndCamerAction",SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds (0.5f);
				
				// Destroying the object also ends this endless loop.
				Destroy(gameObject);
			}
			
			yield return null;// update
		}
	}
}
