/*
 * Slides an object to the nearer left or right edge of the screen. Init converts its position to
 * screen space and picks the edge on the same side. It turns that edge point back into world
 * space, keeping the object's screen height and depth. UITween then moves the object there
 * linearly over tweenTime.
 */
using UnityEngine;

public class UI_ItemBackPushToSideTween : MonoBehaviour {
	
	public float offsetXPos;
	public float tweenTime = 1.0f;
	
	public Camera cam;
	public Vector3 itemBackSettingWorldPoint;
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Init()
	{
		Vector3 cameraCheckScreenPoint = cam.WorldToScreenPoint(transform.position);
		itemBackSettingWorldPoint = Vector3.zero;
		
		// The point is inset by half the renderer width plus offsetXPos along the camera's right
		// axis. This keeps the whole object on screen, with the gap set by offsetXPos.
		if(cameraCheckScreenPoint.x < Screen.width / 2)
		{
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(0, cameraCheckScreenPoint.y, cameraCheckScreenPoint.z)) + cam.transform.right * (renderer.bounds.size.x/2 + offsetXPos);
		}
		else
		{
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(Screen.width, cameraCheckScreenPoint.y, cameraCheckScreenPoint.z)) - cam.transform.right * (renderer.bounds.size.x/2 + offsetXPos);
		}
	}
	
	void UITween()
	{
		ITweenMoveTo(gameObject, itemBackSettingWorldPoint, tweenTime, 0f);
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos,
	                         float v_time, float v_delay){
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos,
			"time", v_time, "delay", v_delay, "easeType", iTween.EaseType.linear
			));
	}
}
