/*
 * While the painter accepts paint, holding the pointer casts a ray through every collider within
 * 100 units. Each listed target point touched is counted once and animated. When all have been
 * touched, the game controller is told that this target succeeded, and painting is switched off.
 */
using UnityEngine;

public class TouchAction_e105_w2_1 : MonoBehaviour {

	
	// Ray cast
	RaycastHit[] hits;
	public Camera cam;
	
	//objects used as the brush
	public SanPainter_e105 painter;

	public GameController_e105_w2_game GameController;
	
	public GameObject[] targetPoints;
	
	bool isSuccess = false;
	int successCount = 0;
	
	int targetIndex;
	
	// Use this for initialization
	void Start () {
		isSuccess = false;
		successCount = 0;

		string[] names = name.Split('_');

		if(names[1] != null && names[1] != string.Empty)
		{
			// The round index comes from the number after the first underscore in the object's
			// name, minus one. For example, "Touch_2" gives 1 and reports Success02.
			targetIndex = int.Parse(names[1])-1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (painter.paintable) {
			CheckInput ();
		}
	}
	
	// Check user input
	void CheckInput () {
		
		if(!isSuccess)
		{
			if (Time.timeScale == 0.0f) {
				return;
			}
			
			// First press
			if (Input.GetMouseButtonDown(0)) {
				Debug.Log("UiTouchAction :: Button Down!!");
			}
			
			if (Input.GetMouseButton(0)) {
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				
				// Array that stores the results
				hits = Physics.RaycastAll(ray, 100.0f);
				
				// Any held pointer counts as activity, so the controller's ten-second Wait timer
				// restarts.
				GameController.ResetWaitTime();
				
				// For each hit,
				for ( int i = 0; i < hits.Length; i++ ) {
					if(hits[i].transform.gameObject.CompareTag("TargetPoint"))
					{
						for (int k = 0; k < targetPoints.Length; k++)
						{
							if(hits[i].transform.gameObject == targetPoints[k])
							{
								GameController.sndTouchStar.Play();
								// Disabling the collider takes the star out of later raycasts, so
								// holding on it does not count it twice.
								targetPoints[k].GetComponent<BoxCollider>().enabled = false;
								targetPoints[k].animation.Play("star_rotate_01");
								if(++successCount == targetPoints.Length)
								{
									Debug.Log("All Successed~~~~~~~~~~");
									
									GameController.SuccessTarget(targetIndex);
									isSuccess = true;
									
									painter.paintable = false;
								}
							}
						}
					}
				}
			}
		}
	}
}
