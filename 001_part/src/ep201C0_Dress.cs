/*
 * Waits for a click on the collider named SelectDress, raycast up to 20 units from targetCamera,
 * then shows nextCutScene, stops the idle wait, hides touchEffect and deactivates itself. Between
 * StartWaitTouch and that click, waitCutScene is activated every 10 seconds.
 */
using UnityEngine;

public class ep201C0_Dress : MonoBehaviour {

	public Camera targetCamera;
	
	public GameObject nextCutScene;
	public GameObject waitCutScene;
	
	public GameObject touchEffect;
	
	private bool waitCheck;
	private float oldTime;
	private float _waitTimeV = 10f;

	public void Start () {
		waitCheck = false;
	}
	
	public void Update () {
		RaycastHit hit=new RaycastHit();
		
		GameObject clickedObject = null;
		
		Ray ray = targetCamera.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 20.0f))
		{
			if(Time.timeScale == 0) return;
			
			clickedObject = hit.transform.gameObject;
		
			string colliderName = clickedObject.name;
			
			if(colliderName == "SelectDress")
			{
				nextCutScene.SetActive(true);
				gameObject.SetActive(false);
				
				EndWaitTouch();
				
				touchEffect.SetActive(false);
				this.gameObject.SetActive(false);
			}
		}
		
		// The timer is reset on firing, so for a wait started at t = 0 the cut scene is activated
		// at 10, 20 and 30 seconds; clicks on other objects do not reset it.
		if(waitCheck && (oldTime+_waitTimeV) <= Time.time)
		{
			waitCutScene.SetActive(true);
			ReSetTimer();
		}
	}
	
	public void ReSetTimer()	{ oldTime = Time.time; }
	
	public void StartWaitTouch()
	{
		waitCheck = true;
		ReSetTimer();
	}
	
	public void EndWaitTouch()
	{
		waitCheck = false;
	}
}
