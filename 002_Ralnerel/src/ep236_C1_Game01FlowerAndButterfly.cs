/*
 * Handles a flower or butterfly pick. Each check method asks cameraCon by name to zoom in and play
 * the fail sequence, then runs TimeCheck. TimeCheck waits 1.2 s, shows the hoover sound and
 * clean-up effect for 1.4 s, notifies mainController and re-arms the object. Unlike the bottle,
 * the object is never destroyed, so it can be picked again.
 */
using UnityEngine;
using System.Collections;

public class ep236_C1_Game01FlowerAndButterfly : MonoBehaviour {

	public GameObject mainController;
	public GameObject cameraCon;
	public GameObject hooverSound;
	public GameObject effClenaUp;

	bool scaleDelayBool;
	bool checkBool;

	void OnTriggerEnter(Collider obj)
	{
	}

	void CheckFlwoer(int cameraNum)
	{
		if(!checkBool)
		{
			// Blocks further picks until TimeCheck finishes, about 2.6 s later.
			checkBool = true;
			
			// The number is passed to the camera, which uses it as the rubbishViewPos index to
			// zoom to.
			cameraCon.SendMessage("cameraActionFlower",cameraNum,SendMessageOptions.DontRequireReceiver);
			
			scaleDelayBool = true;
			
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
		}
	}

	void CheckButterFly(int cameraNum)
	{
		if(!checkBool)
		{
			checkBool = true;
			
			cameraCon.SendMessage("cameraActionButterFly",cameraNum,SendMessageOptions.DontRequireReceiver);
			
			scaleDelayBool = true;
			
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
		}
	}

	void OnCollisionEnter(Collision obj)
	{
		Debug.Log ("ep236_C1_RubbishScaleMove OnCollisionEnter ::" + obj.gameObject.name);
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

				// Waits 1.2 s first, so the effects start just after the camera's 1.0 s zoom and
				// its 1.1 s result wait.
				yield return new WaitForSeconds (1.2f);

				hooverSound.SetActive(true);
				
				effClenaUp.SetActive(true);
				
				yield return new WaitForSeconds (1.4f);
				
				hooverSound.SetActive(false);
				
				effClenaUp.SetActive(false);
				
				mainController.SendMessage("ActionEndCamerAction",SendMessageOptions.DontRequireReceiver);

				// Re-arms the object so the next CheckFlwoer or CheckButterFly call is accepted.
				checkBool = false;
			}
			
			yield return null;// update
		}
	}
}
