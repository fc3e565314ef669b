using UnityEngine;

public class WaitTouchController : MonoBehaviour {
	public Camera cam;
	//for mouse touch
	private Ray ray;
	private RaycastHit hit;
	//Touchable Object
	public GameObject waitTouch;
	//It's a sign represent waiting for touch(Maybe have like a finger image) 
	public GameObject guide;
	//What will happen when the waiting time is a lapse without touching
	public GameObject waitActionItem;
	//Action when touch is complete
	public GameObject successActionItem;
	//delay time until the wait action is run
	public float waitDelayTime;
	//Time limit
	private float limitTime;
	//Action Start flag
	bool bActionStart = false;
	public bool initInStart =true;
	// Use this for initialization
	void Start () {
		if(initInStart)	{
			Init();
		}
	}

	void Init()
	{
		//Guide active
		if(guide){
			guide.SetActive(true);
		}
		//ActionStart
		ActionStart();
	}
	
	/// <summary>
	/// limitTime starts at 0, so the first Update already runs the wait action and then resets the
	/// timer to waitDelayTime.
	/// </summary>
	void ActionStart()
	{
		//Action flag on
		bActionStart = true;
	}
	
	// Update is called once per frame
	void Update () {
		//When the action flag is true
		if(bActionStart)
		{
			//If the mouse button
			if(Input.GetMouseButtonDown(0))
			{
				//for mouse position to ray
				ray = cam.ScreenPointToRay(Input.mousePosition);
				//If the ray hits the wait touch item
				if(Physics.Raycast(ray, out hit))
				{
					//Time skip state return(When the time is stopped)
					if(Time.timeScale == 0)
					{
						// While timeScale is 0 the whole rest of this Update, including the
						// countdown, is skipped.
						return;
					}
	
					// Raycast returns only the nearest hit, so the touch counts only when
					// waitTouch is the first collider under the pointer.
					if(hit.transform.gameObject == waitTouch)
					{
						//Start Delay reinitialization
						limitTime = waitDelayTime;
						//Wait Item Deactive
						waitTouch.SetActive(false);
						//Run SuccessItem ActionStart
						successActionItem.SendMessage("ActionStart");
						//Action flag off
						bActionStart = false;
						return;
					}
				}
			}
			//Subtract the time that passed from the limit time 
			limitTime -= Time.deltaTime;
			//When running out the time limit
			if(limitTime < 0)
			{
				//reset the limit time
				limitTime = waitDelayTime;
				
				//Wait Action Item Action start
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				//If you have a guide, re-append
				if(guide){
					// The guide is shown again on every timeout; bActionStart is cleared on a
					// successful touch, which stops the timer.
					guide.SetActive(true);
				}
			}
		}
	}
}
