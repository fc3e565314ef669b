/*
 * Slides this object to the nearer side edge of the camera view, and sends it back there whenever
 * it is re-enabled or receives an OnEnable message.
 */
using UnityEngine;

public class ep132_C3_itemUIMove : MonoBehaviour {
	public float offsetXPos;	
	public Camera cam;
	Vector3 itemBackSettingWorldPoint;
	// Use this for initialization

	void OnEnable(){
		Debug.Log("OnEnable");
		iTween.Stop(this.gameObject);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", itemBackSettingWorldPoint, "time", 1.5f));
	}

	void Start () {
		Vector3 backObjectPos = cam.WorldToScreenPoint(this.transform.position);

		itemBackSettingWorldPoint = Vector3.zero;

		// Screen.width / 2 is integer division, so 1280 gives 640. An object at screen x 400 goes
		// to the left edge, shifted inward by half its renderer width plus offsetXPos.
		if(backObjectPos.x < Screen.width / 2){
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(0, backObjectPos.y, backObjectPos.z))
			+ cam.transform.right * (this.renderer.bounds.size.x / 2 + offsetXPos);
		}else{
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(Screen.width, backObjectPos.y, backObjectPos.z))
			- cam.transform.right * (this.renderer.bounds.size.x / 2 + offsetXPos);
		}
		

		iTween.MoveTo(this.gameObject, iTween.Hash("position", itemBackSettingWorldPoint, "time", 1.5f));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
