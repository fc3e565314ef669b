/*
 * Slides this object to the nearer horizontal screen edge while keeping its screen height and
 * depth. The target is inset from the edge along the camera's right axis by half the renderer's
 * width plus offsetXPos. Start computes the target once, and each later enable tweens back to it
 * over 1.5 seconds.
 */
using UnityEngine;

public class ep135_C3_UIActionController : MonoBehaviour
{
	public float offsetXPos;
	public Camera cam;
	
	private Vector3 itemBackSettingWorldPoint;
	
	void OnEnable ()
	{
		Debug.Log ("OnEnable");
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("position", itemBackSettingWorldPoint, "time", 1.5f));
	}
	
	// Use this for initialization
	void Start ()
	{
        Vector3 screenPoint = cam.WorldToScreenPoint(transform.position);
        
		itemBackSettingWorldPoint = Vector3.zero;
		
		// The centre test uses integer division of Screen.width; for example, with a width of
		// 1024, objects left of x 512 go to the left edge.
		if(screenPoint.x < Screen.width / 2)
		{
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(0, screenPoint.y, screenPoint.z)) 
										+ cam.transform.right * (renderer.bounds.size.x / 2 + offsetXPos);
		}
		else
		{
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(Screen.width, screenPoint.y, screenPoint.z)) 
										- cam.transform.right * (renderer.bounds.size.x / 2 + offsetXPos);
		}
		
		iTween.MoveTo(gameObject, iTween.Hash("position", itemBackSettingWorldPoint, "time", 1.5f));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
