/*
 * Lets the user drag any collider that a mouse-down ray hits, but only while the touchEnable
 * object is active; this object's own BoxCollider follows that object's active state. Two optional
 * timers run alongside the drag. A stand-by timer starts in Awake and is cancelled by the first
 * press. A drag timer starts on the first press. When either timer expires, touch is disabled, any
 * drag is dropped, and the timer is zeroed so it cannot restart. That timer's end-action object is
 * then activated.
 */
using UnityEngine;

[System.Serializable]
		public class MagnifyingGlassDrag : MonoBehaviour
{
	public Camera targetCamera;
	public GameObject touchEnable;

	private Transform target;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;

	private Ray ray;
	private RaycastHit hit;

	private bool  onMouseDrag;

	public float standByTime;
	public GameObject endStandByAction;
	private float standByStartTime;
	private bool  standByTimeCheck;

	public float dragEnableTime;
	public GameObject endDragAction;
	private float dragEnableStartTime;
	private bool  dragEnableTimeCheck;

	public virtual void Awake()
	{
		// A stand-by time of zero or less leaves this timer off, and the flag stops a second Awake
		// call from restarting it.
		if (standByTime > 0 && standByTimeCheck != true)
			{
				standByStartTime = Time.time;
				standByTimeCheck = true;
			}

		gameObject.GetComponent<BoxCollider>().enabled
				= touchEnable.activeSelf;
	}

	public virtual void Start ()
	{
		if (targetCamera == null) targetCamera = Camera.mainCamera;
	}

	public virtual void Update ()
	{
		bool Enable = true;

		if (touchEnable.activeSelf) {

			InputListener();

			if (gameObject.GetComponent<BoxCollider>().enabled == false)
				gameObject.GetComponent<BoxCollider>().enabled = true;

		}



		// Example: with a dragEnableTime of 5 and a first press at 12.0 s, touch ends on the first
		// frame where Time.time reaches 17.0.
		if (dragEnableTimeCheck == Enable)
		{
			if (Time.time - dragEnableStartTime >= dragEnableTime)
			{
				touchDisableListener();

				dragEnableTime 			= 0;
				dragEnableTimeCheck		= false;

				onMouseDrag = false;
				
				target = null;

				endDragAction.SetActive(true);
			}
		}


		if (standByTimeCheck == Enable)
		{
			if (Time.time - standByStartTime >= standByTime)
			{
				touchDisableListener();

				standByTimeCheck 		= false;
				standByStartTime		= 0;
				standByTime				= 0;

				onMouseDrag 			= false;
				target 					= null;
				endStandByAction.SetActive(true);
			}
		}
	}


	public virtual void InputListener ()
	{
		bool 		Enable = true;

		ray = targetCamera.ScreenPointToRay (Input.mousePosition);

		//시작
		if(null == target && Input.GetMouseButtonDown(0))
		{
				// Only the first press starts the drag timer. The flag stays set until expiry, and
				// expiry zeroes dragEnableTime, so later presses never restart it.
				if (dragEnableTime > 0 && dragEnableTimeCheck != true)
				{
					dragEnableStartTime = Time.time;
					dragEnableTimeCheck = true;
				}


			if (standByTimeCheck == Enable)
			{
				standByTimeCheck 		= false;
				standByStartTime		= 0;
				standByTime				= 0;
			}

				onMouseDrag = true;
				if (Physics.Raycast(ray, out hit, 50f))
				{
						target = hit.transform;

						targetScreenPos 	= targetCamera.WorldToScreenPoint(target.position);

						// The offset keeps the grab point under the cursor. Reusing the target's
						// screen depth keeps it at the same distance from the camera while it is
						// dragged.
						targetOffset 		= target.transform.position
												- targetCamera.ScreenToWorldPoint(new Vector3(
													Input.mousePosition.x,
													Input.mousePosition.y,
													targetScreenPos.z));
				}
		}
		else if (target && Input.GetMouseButtonUp(0))
		{
			onMouseDrag = false;
			target = null;
		}

		if (target && onMouseDrag)
		{
				Vector3 	vec 		= new Vector3(Input.mousePosition.x
												, Input.mousePosition.y
												, targetScreenPos.z);
				Vector3 	PosVector	= targetCamera.ScreenToWorldPoint (vec) + targetOffset;
				target.position = PosVector;
		}
	}


	public virtual void touchEnableListener()
	{
		touchEnable.SetActive(true);
		gameObject.GetComponent<BoxCollider>().enabled
				= touchEnable.activeSelf;
	}
	

	public virtual void touchDisableListener()
	{
		touchEnable.SetActive(false);
		gameObject.GetComponent<BoxCollider>().enabled
				= touchEnable.activeSelf;
	}	
}
