/*
 * Slides this object over 1.5 s from Start to the screen edge nearest its position, keeping its
 * screen height and depth.
 */
using UnityEngine;

public class ep126_C2_itemUIMove : MonoBehaviour {

	public float offsetXPos;
	
	public Camera cam;
	
	private Vector3 itemBackSettingWorldPoint;

	// Use this for initialization
	void Start () {
		Vector3 imageScreenPoint = cam.WorldToScreenPoint(transform.position);
		itemBackSettingWorldPoint = Vector3.zero;
		// An object left of centre goes to the left edge, moved inward by half its renderer width
		// plus offsetXPos. For example, x 300 on a 1024-wide screen is below 512, so it goes left.
		if(imageScreenPoint.x < Screen.width/2)
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(0, imageScreenPoint.y, imageScreenPoint.z)) + cam.transform.right*(renderer.bounds.size.x/2+offsetXPos);
		else
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(Screen.width, imageScreenPoint.y, imageScreenPoint.z)) - cam.transform.right*(renderer.bounds.size.x/2+offsetXPos);
		
		iTween.MoveTo(gameObject, iTween.Hash("position",itemBackSettingWorldPoint, "time",1.5f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
