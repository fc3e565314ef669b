/*
 * Makes a star bob up and down by moving a separate target transform and snapping this object onto
 * it each physics step, and spins it three full turns when it is clicked. SetSmallMove starts a
 * smaller bob around smallMove_target. SetStart, reached by message, turns that bob off and starts
 * the larger bob around target. Both bobs share the same direction flags, range and speed, which
 * is why SetStart stops the small bob first. Update raycasts clicks through runningCamera, and
 * clicks stay off while a spin runs.
 */
using UnityEngine;

public class FollowTarget_Object_ep115_c1 : MonoBehaviour {
	
	public Transform target;
	public Transform smallMove_target;

	public bool bStart;

	public float heightMinRange;
	public float heightMaxRange = 0.025f;

	public float BaseSpeed = 0.01f;
	public float speedMinRange;
	public float speedMaxRange = 0.001f;

	Transform myTransform;
	private float targetHeight;
	private float smallTargetHeight;
	private float targetHeightRange;
	private float targetMoveSpeed;
	private bool bObjectUp;
	private bool bObjectDown;

	private RaycastHit hit;
	private Ray ray;
	public Camera runningCamera;
	public bool enableClick;
	private float starRotationZ;
	public float starRotationAngle = 360f;
	private bool bRotate;
	private bool bSmallMove;
	public GameObject rotateSound;

	void Awake(){
		myTransform = this.gameObject.transform;
		// Resting heights are read once, so each bob swings around these fixed centres rather than
		// the target's current y.
		targetHeight = target.transform.position.y;
		smallTargetHeight = smallMove_target.transform.position.y;
	}

	// Use this for initialization
	void Start() {
		this.gameObject.transform.rotation = target.transform.rotation;
	}
	
	void FixedUpdate ()
	{
		// Each step moves smallMove_target by targetMoveSpeed, and crossing centre ± range flips
		// direction. Each return to the bottom picks a new range of 0.05 plus a random extra and a
		// speed of half BaseSpeed plus a random extra; with the defaults that speed is 0.005 to
		// 0.006 per step.
		if(bSmallMove){
			if(bObjectUp)
			{
				Vector3 vec = new Vector3(0, targetMoveSpeed,0);
				smallMove_target.position += vec;
				if(smallMove_target.position.y > smallTargetHeight + targetHeightRange)
				{
					bObjectUp = false;
					bObjectDown = true;
				}
			}
			else if(bObjectDown)
			{
				Vector3 vec = new Vector3(0, targetMoveSpeed,0);
				smallMove_target.position -= vec;
				if(smallMove_target.position.y < smallTargetHeight - targetHeightRange)
				{
					bObjectUp = true;
					bObjectDown = false;
					targetHeightRange = 0.05f+Random.Range(heightMinRange, heightMaxRange);
					targetMoveSpeed = BaseSpeed*0.5f + Random.Range(speedMinRange,speedMaxRange);
				}
			}
			myTransform.transform.position = smallMove_target.position;
		}

		// Clicks open once the large bob has started, but not while a spin is running.
		if(bStart&&!bRotate){
			enableClick = true;
		}

		if(bStart)
		{
			if(bObjectUp)
			{
				Vector3 vec = new Vector3(0, targetMoveSpeed,0);
				target.position += vec;
				if(target.position.y > targetHeight + targetHeightRange)
				{
					bObjectUp = false;
					bObjectDown = true;
				}
			}
			else if(bObjectDown)
			{
				Vector3 vec = new Vector3(0, targetMoveSpeed,0);
				target.position -= vec;
				if(target.position.y < targetHeight - targetHeightRange)
				{
					bObjectUp = true;
					bObjectDown = false;
					// With the default fields the new range is 0.1 to 0.125 and the speed is 0.01
					// to 0.011 per step.
					targetHeightRange = 0.1f+Random.Range(heightMinRange, heightMaxRange);
					targetMoveSpeed = BaseSpeed + Random.Range(speedMinRange,speedMaxRange);
				}
			}
			myTransform.transform.position = target.position;
		}
	}

	void Update(){

		if(Input.GetMouseButtonDown(0) && enableClick)
		{
			ray = runningCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit, 100))
			{
				if(Time.timeScale == 0) // no click
					return;

				if(gameObject == hit.transform.gameObject)
				{
					bRotate = true;
					rotateSound.SetActive(true);
				}
			}
		}

		// Clearing enableClick stops a second click from restarting the spin, and FixedUpdate
		// leaves it off while bRotate is set.
		if(bRotate){
			enableClick = false;
			StarRotation();
		}
	}

	/// <summary>
	/// It stops the small bob first so the shared flags and range restart for the large bob, moving
	/// up first.
	/// </summary>
	void SetStart()
	{
		SetSmallMoveStop();
		bStart = true;
		bObjectUp = true;
		bObjectDown = false;
		targetHeightRange = 0.1f+Random.Range(heightMinRange, heightMaxRange);
		targetMoveSpeed = BaseSpeed + Random.Range(speedMinRange,speedMaxRange);
	}
	void SetStop()
	{
		bStart = false;
	}

	public void SetSmallMove(){
		if(smallMove_target != null){
			bSmallMove = true;
			bObjectUp = true;
			bObjectDown = false;
			targetHeightRange = 0.05f + Random.Range(heightMinRange, heightMaxRange);
			targetMoveSpeed = BaseSpeed + Random.Range(speedMinRange,speedMaxRange);
		}
	}

	/// <summary>
	/// Clearing smallMove_target also makes later SetSmallMove calls do nothing.
	/// </summary>
	public void SetSmallMoveStop(){
		bSmallMove = false;
		if(smallMove_target != null){
			smallMove_target = null;
		}
	}

	void StarRotation(){
		// The angle grows by starRotationAngle degrees per second, replacing any other rotation.
		// At 360 it passes 1080 (three turns) after three seconds, then resets to zero and
		// re-enables clicks.
		starRotationZ += Time.deltaTime * starRotationAngle;
		gameObject.transform.rotation = Quaternion.Euler(0,0,starRotationZ);
		if(starRotationZ > 360f*3){
			transform.localRotation = Quaternion.Euler(Vector3.zero);
			bRotate = false;
			enableClick = true;
			starRotationZ = 0;
		}
	}

	/// <summary>
	/// Snaps the star onto target so the large bob starts from there.
	/// </summary>
	public void SetRunningStartPos(){
		myTransform.transform.position = target.position;
	}

}
