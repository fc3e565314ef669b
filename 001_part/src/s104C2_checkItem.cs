/*
 * Makes this object a two-tap target. Each tap whose raycast hits it within 100 units turns on the
 * next touchEff entry. The first tap sends TouchEvent to controller. The second sends
 * SetSuccessStep with index, stops further checks and deactivates the object. On iPhone it reacts
 * to the first touch's Began phase, elsewhere to mouse button 0, and taps while paused are
 * ignored.
 */
using UnityEngine;

public class s104C2_checkItem : MonoBehaviour {
	
	public int index;
	public Camera cam;
	public GameObject[] touchEff;
	public int successTotalCount;
	public GameObject controller;
	
	bool bEnd;
	Ray ray;
	RaycastHit hit;
	int count;
	
	GameObject particleClone;
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(bEnd == true)
			return;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			if (Input.touchCount > 0 && Input.touches [0].phase == TouchPhase.Began) {
				ray = cam.ScreenPointToRay (Input.touches [0].position);
				if (Physics.Raycast (ray, out hit, 100f)) {			
					if(Time.timeScale == 0) return;
										
					CheckProcess (hit);
				}
			}
		} else {
			if (Input.GetMouseButtonDown (0)) {
				ray = cam.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit, 100f)) {
					if(Time.timeScale == 0) return;
					
					CheckProcess (hit);
				}
			}
		}
	}
	
	public void CheckProcess(RaycastHit hit)
	{
		if(hit.transform.gameObject == this.gameObject)
		{	
			// touchEff needs at least two entries; count selects the entry before it increases,
			// and after the second tap bEnd stops Update, so no further taps are read.
			touchEff[count].SetActive(true);
			
			if(count == 0)
				controller.SendMessage("TouchEvent",SendMessageOptions.DontRequireReceiver);
			else if(count == 1)
			{	
				bEnd = true;
				controller.SendMessage("SetSuccessStep",index,SendMessageOptions.DontRequireReceiver);
				this.gameObject.SetActive(false);
			}
			
			count ++;
		}
	}
}
