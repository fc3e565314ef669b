/*
 * Makes one draggable game piece that the first game's manager drives. After SetDefaultPosition
 * supplies the camera and StartGame enables touch, a press whose ray first hits this collider
 * starts a drag. Each held frame then moves the piece with the pointer, keeping it inside the
 * camera view. Trigger callbacks keep isCheck up to date, and the manager reads it through
 * CheckCollision along with GetIsDrag and GetIsEnd. On release the manager calls FindPlace,
 * RePosition or GoUIDefaultPosition. The manager also uses this component on target slots
 * (ShowNumber, the trigger scaling) and on 3D figures (FindLine, GoDefaultPosition).
 */
using UnityEngine;
using System.Collections;

public class EP221_C1_Child : MonoBehaviour {
		
	/// <summary>
	/// Assigned only in SetDefaultPosition, and Update dereferences it as soon as touch is enabled,
	/// so it must be set before StartGame.
	/// </summary>
	private Camera UICamera;
	private Vector3 DefaultPosition;
	private Vector3 DefaultScale;
	private bool isTouchEnable;
	private bool isDrag;
	private Vector3 scrSpace;
	private Vector3 offset;
	/// <summary>
	/// Last accepted drag position, used to undo one axis of a move that would push the piece past
	/// a viewport edge.
	/// </summary>
	private Vector3 LastPosition;
	/// <summary>
	/// True while a trigger overlap is reported, and read by the manager through CheckCollision.
	/// </summary>
	private bool isCheck;
	private bool isFind;
	private GameObject Eff_Touch;

	// Use this for initialization
	void Awake () {
	
		// DefaultScale is the base for trigger scaling, and DefaultPosition is replaced later by
		// SetDefaultPosition.
		DefaultPosition = transform.position;
		DefaultScale = transform.localScale;
		// If several children contain "eff", the last one is kept. If none does, Eff_Touch stays
		// null and SetEff_Touch does nothing.
		for (int i = 0; i < transform.childCount; i++) {
			if(transform.GetChild(i).name.Contains("eff")){
				Eff_Touch = transform.GetChild(i).gameObject;
			}
		}
	}
	
	void SetEff_Touch(bool isShow){
		if(Eff_Touch != null){
			Eff_Touch.SetActive(isShow);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0) && isTouchEnable){
						
			Ray touchTouchRay;
			
	        RaycastHit touchTouchRayHit;
			touchTouchRay = this.UICamera.ScreenPointToRay(Input.mousePosition);
			
			GameObject OBJtoucheClicked = null;
			if(Physics.Raycast(touchTouchRay, out touchTouchRayHit, Mathf.Infinity)){
				OBJtoucheClicked = touchTouchRayHit.collider.gameObject;
				if(OBJtoucheClicked == this.gameObject){
					// The object's screen depth is kept in scrSpace.z so that pointer positions
					// convert back to world space at the same depth. offset keeps the grab point
					// so the piece does not jump. Example: object at x=2 and pointer mapped to
					// x=1.5 gives offset 0.5, so a pointer at 2.5 puts the object at 3.
					scrSpace = this.UICamera.WorldToScreenPoint (transform.position);
            		offset = transform.position - this.UICamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, scrSpace.z));
					isDrag = true;
					SetEff_Touch(false);
					
					// Assumes a scene object named "Cutscene" exists, because GetComponent is
					// called on the Find result directly.
					GameObject cutsceneObj = GameObject.Find("Cutscene");
					if(cutsceneObj.GetComponent<EP221_C1_CutSceneManager>() != null){
						cutsceneObj.GetComponent<EP221_C1_CutSceneManager>().PlayTouch();
					}
				}
			}
			
		}
		
		// Release is not handled here: isDrag stays true until the manager calls FindPlace,
		// RePosition or GoUIDefaultPosition.
		if(isDrag && Input.GetMouseButton(0)){
			
			Vector3 vTemp = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
			Vector3 curPosition = this.UICamera.ScreenToWorldPoint (vTemp) + offset;
			
			Vector3 vTempPosition;
			// The left edge is the centre minus half the collider's world width. If that edge
			// reaches viewport x 0 or less, only x reverts to the last accepted value, so the
			// piece can still slide vertically.
			vTempPosition = new Vector3(curPosition.x - (collider.bounds.size.x * 0.5f), curPosition.y ,curPosition.z);
			if(UICamera.WorldToViewportPoint(vTempPosition).x <= 0){
				curPosition = new Vector3(LastPosition.x, curPosition.y, curPosition.z);
			}
			
			vTempPosition = new Vector3(curPosition.x + (collider.bounds.size.x * 0.5f), curPosition.y ,curPosition.z);
			if(UICamera.WorldToViewportPoint(vTempPosition).x >= 1){
				curPosition = new Vector3(LastPosition.x, curPosition.y, curPosition.z);
			}
			
			vTempPosition = new Vector3(curPosition.x, curPosition.y ,curPosition.z);
			if(UICamera.WorldToViewportPoint(vTempPosition).y <= 0){
				curPosition = new Vector3(curPosition.x, LastPosition.y, curPosition.z);
			}
			
			// The bottom test uses the position itself, while the top test adds the full bounds
			// height.
			vTempPosition = new Vector3(curPosition.x, curPosition.y + collider.bounds.size.y ,curPosition.z);
			if(UICamera.WorldToViewportPoint(vTempPosition).y >= 1){
				curPosition = new Vector3(curPosition.x, LastPosition.y, curPosition.z);
			}
			
			transform.position = curPosition;
			
			// Stored after clamping, so the next frame's reverts go back to a position that passed
			// every edge test.
			LastPosition = transform.position;
		}
	}
	
	/// <summary>
	/// Only children with a renderer are changed: ones named "location" are shown and the rest are
	/// hidden, and touch is disabled.
	/// </summary>
	public void SetColorBlack(){
		
		isTouchEnable = false;
		for (int i = 0; i < transform.childCount; i++) {
			
			GameObject childObj = transform.GetChild(i).gameObject;
			
			if(childObj.gameObject.renderer != null){
				if(childObj.gameObject.name.Contains("location")){
					childObj.gameObject.SetActive(true);
				}else{
					childObj.gameObject.SetActive(false);
				}
			}
		}
	}
	
	public void ShowNumber(){
		isFind = true;
		gameObject.SetActive(false);
	}
	
	public void StartGame(){
		SetEff_Touch(true);
		isTouchEnable = true;
	}
	
	public void SetDefaultPosition(Camera UICam, Vector3 vPosition){
		UICamera = UICam;
		DefaultPosition = vPosition;
		transform.position = DefaultPosition;
	}
	
	public void RePosition(){
		GameObject cutsceneObj = GameObject.Find("Cutscene");
		if(cutsceneObj.GetComponent<EP221_C1_CutSceneManager>() != null){
			cutsceneObj.GetComponent<EP221_C1_CutSceneManager>().PlayWrong();
		}
		SetEff_Touch(true);
		isDrag = false;
		transform.position = DefaultPosition;
	}
	
	/// <summary>
	/// Places the figure at curPos. MoveAction then waits 1 s, plays "Move" at animator speed 5
	/// while iTween moves it 6 units along local z over 5 s, and finally restores the saved speed.
	/// </summary>
	public void GoDefaultPosition(Vector3 curPos){
		transform.position = curPos;
		StartCoroutine("MoveAction");
	}
	
	IEnumerator MoveAction(){
		
		float fCurrentSpeed = transform.gameObject.GetComponent<Animator>().speed;
		
		yield return new WaitForSeconds(1f);
		
		transform.gameObject.GetComponent<Animator>().speed = 5;
		transform.gameObject.GetComponent<Animator>().SetFloat("Speed" , 0.1f);
		transform.gameObject.GetComponent<Animator>().Play("Move");
		iTween.MoveAdd (gameObject ,iTween.Hash ("z" ,6f ,"easetype",iTween.EaseType.linear,"time" ,5f , "islocal", true));
		yield return new WaitForSeconds(5f);
		
		transform.gameObject.GetComponent<Animator>().speed = fCurrentSpeed;
		transform.gameObject.GetComponent<Animator>().SetFloat("Speed" , 0f);
	}
	
	/// <summary>
	/// Touch stays off for the 7 s that UIMoveAction takes, so the piece cannot be grabbed while it
	/// returns.
	/// </summary>
	public void GoUIDefaultPosition(){
		GameObject cutsceneObj = GameObject.Find("Cutscene");
		if(cutsceneObj.GetComponent<EP221_C1_CutSceneManager>() != null){
			cutsceneObj.GetComponent<EP221_C1_CutSceneManager>().PlayWrong();
		}
		isDrag = false;
		isTouchEnable = false;
		StartCoroutine("UIMoveAction");
	}
	
	IEnumerator UIMoveAction(){
		
		// Drops the piece 2 units below its default, waits 6 s, then tweens it back over 1 s
		// before touch and the hint effect return.
		transform.position = new Vector3(DefaultPosition.x, DefaultPosition.y - 2 , DefaultPosition.z);
		
		yield return new WaitForSeconds(6f);
		
		iTween.MoveTo (gameObject ,iTween.Hash ("position" ,DefaultPosition ,"easetype",iTween.EaseType.linear,"time" ,1f));
		yield return new WaitForSeconds(1f);
		
		SetEff_Touch(true);
		isTouchEnable = true;
	}
	
	/// <summary>
	/// The object is deactivated before being moved home, so the reset only matters if something
	/// reactivates it.
	/// </summary>
	public void FindPlace(){
		isFind = true;
		isDrag = false;
		isTouchEnable = false;
		gameObject.SetActive(false);
		transform.position = DefaultPosition;
	}
	
	public void FindLine(Vector3 curPos){
		isFind = true;
		transform.position = curPos;
	}
		
	public bool CheckCollision(){
		return isCheck;
	}
	
	public bool GetIsDrag(){
		return isDrag;
	}
	
	public bool GetIsEnd(){
		return isFind;	
	}
	
	/// <summary>
	/// Only objects named "location" grow, to 1.2x over 1 s, and the isCheck guard keeps a second
	/// overlap from restarting the tween. An exit clears isCheck even if another collider still
	/// overlaps, until the next OnTriggerStay sets it again.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(!isCheck && gameObject.name.Contains("location")){
			iTween.ScaleTo(gameObject , DefaultScale * 1.2f , 1f);
		}
		isCheck = true;
	}
	
	void OnTriggerStay(Collider other) {
		isCheck = true;
	}
	
	void OnTriggerExit(Collider other) {
		if(isCheck && gameObject.name.Contains("location")){
			iTween.ScaleTo(gameObject , DefaultScale , 0.5f);
		}
		isCheck = false;
	}
	
	IEnumerator ScaleChange(){
		while(isCheck){
			iTween.ScaleAdd(gameObject , transform.localScale * 1.2f , 1f);
			yield return new WaitForSeconds(1f);
		}
	}
}
