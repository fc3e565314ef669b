/*
 * Plays a scripted jaguar sequence. A tap on target turns the character, sends it along the points
 * under pathParent and moves the camera to the last point's height. Update watches the animator,
 * and once the jump state passes half its length it ends the jump. It then either turns the
 * character to turnJump, whose tween calls JumpPath2 to jump along pathParent2, or, after that
 * second jump, shows the next scene. bActing marks a jump in progress, and isJump marks that the
 * second jump has started.
 */
using UnityEngine;

public class JaguarController_133_c2 : MonoBehaviour {

	#region Camera Mode
    public GameObject camParent = null;
	public Camera cam;
	Ray ray;
	RaycastHit hit;
    /// <summary>
    /// Camera-parent y used by CameraMoving, set by JumpToBalance.
    /// </summary>
    private float moveCamParentHeight = 0;

	#endregion

	public GameObject character = null;


	private bool isRunning = false;
	private float dir = 0;

	public GameObject touchSound;
	public GameObject jumpSound;
	public float camMoveDelay = 0.6f;
	public float jaguarTurnTime = 0.5f;

	public GameObject nextScene;
	bool bActing = false;

	public GameObject waitObject;

	/// <summary>
	/// Length of each path tween; jumpDelay postpones its start.
	/// </summary>
	private float jumpTime = 0.6f;
	public float jumpDelay = 0.6f;
	public float jumpGab = 0.5f;
	public int pointLength = 5;
	public GameObject target;
	public GameObject pathParent;
	public GameObject pathParent2;

	#region roar sound
    public GameObject roarSound;
    #endregion

	//2
	public float turnJump;
	public float turnCamera;
	private bool isJump = false;
	public GameObject turnScene;

	// Use this for initialization

	void Start () {	
		dir = 0;
		isRunning = false;
		bActing = false;
		isJump = false;

		if(waitObject != null)
		{
			waitObject.SetActive(true);
		}
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		//2
		if(bActing)
		{
			// The jump end is judged from the animation rather than the tween: it is past 0.51
			// normalized time in a state tagged jump.
			if(character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("jump"))
			{
				if(character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.51f)
				{
					Debug.Log("bActing---End");
					EndJumpToBalance();
					character.GetComponent<Animator>().SetBool("Jump", false);
					bActing = false;
					// After the first path it turns toward the second; once JumpPath2 has set
					// isJump, it shows the next scene instead.
					if(!isJump)
					{
					JaguarTurnNext();
					}
					else
					{
						ShowNextScene();
					}
				}
			}
		}

		if (Input.GetMouseButtonDown(0)){
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)){
				if (Time.timeScale == 0) {
					return;
				}
				
				// Only the target responds, and its collider is disabled on the first hit, so the
				// sequence starts once.
				if(hit.transform.gameObject == target)
				{
					target.collider.enabled = false;
					waitObject.SetActive(false);
					touchSound.SendMessage("ActionStart");
					ObjectTouch(hit.transform.gameObject);
				}
			}
		}
	}

	void ObjectTouch(GameObject obj){
		Vector3 angle = new Vector3(0, -90, 0);
		ITweenRotate(character, angle, jaguarTurnTime, 0.0f);

		SetJump();
	}

	/// <summary>
	/// JumpToBalance must run before CameraMoving, which reads the moveCamParentHeight it sets.
	/// </summary>
	void SetJump(){
		Vector3 jumpPos = target.transform.position;
		jumpPos.y += 0.1f;
		JumpToBalance(jumpPos);

		CameraMoving();
	}

	#region JumpMode
	void JumpToBalance(Vector3 balanceJumpPos){

		// Path points are pathParent's children found by the names "1" up to the child count; for
		// example, five children named 1 to 5 give five points in that order. A missing name makes
		// FindChild return null, and reading its position throws.
		int pointCount = pathParent.transform.childCount;

		Vector3[] jumpPath = new Vector3[pointCount];
		for(int i=0;i<jumpPath.Length;i++)
		{
			string tStr = (i+1).ToString();
			jumpPath[i] = pathParent.transform.FindChild(tStr).position;
		}

		// With a last point at y 2.0, the camera parent is sent to y 2.69.
		moveCamParentHeight = jumpPath[jumpPath.Length-1].y;
		moveCamParentHeight += 0.69f;

		OnJump();

		bActing = true;
		jumpSound.SendMessage("ActionStart");

		roarSound.SetActive(true);

		iTween.MoveTo(character, iTween.Hash("path", jumpPath, "time", jumpTime, "delay", jumpDelay, "easetype", "linear" ));
	}

	void OnJump(){
		character.GetComponent<Animator>().SetBool("Jump", true);
	}

	void EndJumpToGound()
	{
		character.GetComponent<Animator>().SetBool("Jump", false);
	}

	void EndJumpToBalance(){
		Debug.Log("JumpEnd");
		character.GetComponent<Animator>().SetBool("Jump", false);
	}
	
	#endregion

	#region CameraMode
	/// <summary>
	/// Moves the camera parent to moveCamParentHeight and 0.8 to the left over 1 second after
	/// camMoveDelay.
	/// </summary>
	void CameraMoving(){
		Vector3 tempPos = camParent.transform.position;
		tempPos.y = moveCamParentHeight;
		tempPos.x -= 0.8f;
		
		ITweenMoveTo (camParent, tempPos , 1.0f, camMoveDelay);
	}

	#endregion

	#region ITweenMode

	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time , float v_delay){
		iTween.MoveTo(  v_obj,  iTween.Hash( 	"position", v_pos ,  
		                                   	  "time", v_time , 
		                                   	  "delay", v_delay , "easeType" ,iTween.EaseType.linear));
	}

	/// <summary>
	/// Counts rotation calls for the debug log.
	/// </summary>
	float count = 0;
	public void ITweenRotate(GameObject v_obj , Vector3 v_angle, float v_time , float v_delay , string v_fName, GameObject v_fTarget){
		count ++;
		Debug.Log ("count : " + count);

		iTween.RotateTo(  v_obj,  iTween.Hash( 	"x", v_angle.x , 	"y",v_angle.y, 	"z", v_angle.z,
		                                	  "easeType" ,iTween.EaseType.linear, 		"time", v_time , 
		                                	 "delay", v_delay , 	"oncomplete", v_fName , 	"oncompletetarget" , v_fTarget));
	}
	
	public void ITweenRotate(GameObject v_obj , Vector3 v_angle, float v_time , float v_delay ){
		count ++;
		Debug.Log ("count : " + count);
		
		iTween.RotateTo(  v_obj,  iTween.Hash( 	"x", v_angle.x , 	"y",v_angle.y, 	"z", v_angle.z,
		                                      "easeType" ,iTween.EaseType.linear, 		"time", v_time , 
		                                      "delay", v_delay ));
	}

	/// <summary>
	/// The rotation's completion callback runs JumpPath2 on this object, chaining the turn into the
	/// second jump.
	/// </summary>
	public void JaguarTurnNext(){
		Vector3 angle = new Vector3(0, turnJump, 0);
		ITweenRotate(character, angle, jaguarTurnTime, 0.0f, "JumpPath2", this.gameObject);
	}

	/// <summary>
	/// Turns to turnCamera after a delay of jaguarTurnTime, then calls ShowNextScene.
	/// </summary>
	public void JaguarTurnCamera(){
		Vector3 angle = new Vector3(0, turnCamera, 0);
		ITweenRotate(character, angle, jaguarTurnTime, jaguarTurnTime, "ShowNextScene", this.gameObject);
	}

	void ShowNextScene(){
		// Does nothing unless nextScene is set.
		if(nextScene != null)
		{
			turnScene.SetActive(true);
			nextScene.SetActive(true);
		}
	}

	/// <summary>
	/// Builds the path from pathParent2 the same way as JumpToBalance, but does not move the
	/// camera; setting isJump makes Update show the next scene when this jump ends.
	/// </summary>
	void JumpPath2(){
		int pointCount = pathParent2.transform.childCount;
		
		Vector3[] jumpPath = new Vector3[pointCount];

		for(int i=0;i<jumpPath.Length;i++)
		{
			string tStr = (i+1).ToString();

			jumpPath[i] = pathParent2.transform.FindChild(tStr).position;
		}

		OnJump();
		bActing = true;
		jumpSound.SendMessage("ActionStart");
		isJump = true;
		
		iTween.MoveTo(character, iTween.Hash("path", jumpPath, "time", jumpTime, "delay", jumpDelay, "easetype", "linear" ));
	}
	#endregion
}
