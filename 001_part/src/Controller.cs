/*
 * Activates obj_Target and deactivates this object either when a tap or click hits this object or,
 * if no tap comes, delayTime seconds after each enable. bTrigger records a tap so that the timed
 * route skips its call.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controller : MonoBehaviour
{
	public GameObject obj_Target;
	public Camera cam;
	public float delayTime;
	
	private bool bTrigger;
	
	private Ray 	ray;
	private RaycastHit hit;
	
	public virtual void Update ()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
		{	
			if(Input.touchCount > 0)
			{	
				// Only the end or cancel of the first touch counts as a tap.
				if(Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
				{ 		
					ray = cam.ScreenPointToRay(Input.touches[0].position);
					if (Physics.Raycast(ray, out hit, 100))
					{   
						if(Time.timeScale == 0) return;
						
						CheckProcess(hit);
					}
				}	
			}
		}
		else
		{	
			if (Input.GetMouseButtonDown(0))
			{
				ray = cam.ScreenPointToRay(Input.mousePosition);
				
				if (Physics.Raycast(ray, out hit, 100))
				{
					if(Time.timeScale == 0) return;
					CheckProcess(hit);					
				}
			}
		}
	}	
	
	public virtual void CheckProcess(RaycastHit hit)
	{
		if(hit.transform.gameObject == gameObject)
		{
			bTrigger = true;
			ActionPlay();			
		}		
	}	
	
	public virtual void OnEnable ()
	{
		bTrigger = false;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	public virtual void OnDisable ()
	{
		StopCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Runs once per enable: break ends the loop after one wait, so the fallback fires at most
	/// once.
	/// </summary>
	public IEnumerator TimeCheck ()
	{
		for (; ; )
		{      		
			yield return new WaitForSeconds(delayTime);
			if(bTrigger == false)
				ActionPlay();
			
			yield return null;
			break;
		}
	}
 
	public virtual void ActionPlay ()
	{
		Debug.Log("======== action play : " + obj_Target);
		obj_Target.SetActive(true);
		Debug.Log("set active : " + obj_Target.active);
		// Deactivating here runs OnDisable, which stops the pending timer.
		gameObject.SetActive(false);
	}	
}
