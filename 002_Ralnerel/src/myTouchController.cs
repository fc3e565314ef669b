/*
 * Base for click-and-drag interaction. Subclasses override the virtual hooks, which this class
 * calls from Unity's Update and FixedUpdate. On press it raycasts from targetCamera, and an object
 * whose name is in touchTargetNameList becomes touchTarget, its grab offset is stored and
 * touchBegan runs. While the button is held and ObjDragMode is on, FixedUpdate moves the target
 * under the pointer, applies the blocked directions, records the move in isDirection and calls
 * drag. On release, ObjDragMode briefly hides the target's collider so the object beneath can be
 * passed to dragAndDropAction, and then touchRelease runs.
 */
using UnityEngine;
using System.Collections;

public class myTouchController : MonoBehaviour {
	public bool AutoEnabler=true;

	public Camera targetCamera;
	public string[] touchTargetNameList;
	/// <summary>
	/// 드래그모드 활성화
	/// </summary>
	public bool ObjDragMode;
	public bool isBlockDragLeft;
	public bool isBlockDragRight;
	public bool isDragBlock;
	private bool isBlockDragTop;
	private bool isBlockDragBottom;

	/// <summary>
	/// 터치 입력 활성화
	/// </summary>
	public bool touchEnable;
		public GameObject touchTarget;
		Vector3 scrSpace;
		public Vector3 offset;
		Vector3 originPos;
		Vector3 curPosition;

		public bool isDragAble;

	/// <summary>
	/// Set on each moved step: 1 when x fell, 2 when x rose, 3 when y rose and 4 when y fell, with
	/// x checked first. 0 means no change, and it is reset on release.
	/// </summary>
	public int isDirection=0;
	/// <summary>
	/// 오브젝트를 터치할때 실행될 메소드
	/// </summary>
	/// <param name="touchTarget">Touch target.</param>
	public virtual void touchBegan(GameObject touchTarget){}
	/// <summary>
	/// 오브젝트를 릴리즈 할때 실행될 메소드
	/// </summary>
	/// <param name="touchTarget">Touch target.</param>
	public virtual void touchRelease(GameObject touchTarget){}
	/// <summary>
	/// 오브젝트를 터치상태에서 원하는 Layer에 놓을때 실행될 메소드
	/// </summary>
	/// <param name="selectedTarget">Selected target.</param>
	public virtual void dragAndDropAction(GameObject selectedTarget){}
	public virtual void update(){}
	public virtual void fixedUpdate(){}
	public virtual void drag(GameObject dragTarget){}
	void Update(){
		update();

		if(targetCamera==null){return;}

		Ray touchRay=targetCamera.ScreenPointToRay(Input.mousePosition);//마우스 포지션으로 RAY생성
		
		if(Input.GetMouseButtonDown(0) && touchEnable){
			Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2f);
			Vector3 inputPt = targetCamera.ScreenToWorldPoint(mousePos);
			touchTarget=GetTouchObject();

			// touchTarget is already stored here, so an unlisted hit also makes the release and
			// FixedUpdate checks fail until the next press.
			if(!touchTargetTrace(touchTarget)){return;}
			
			if(touchTarget!=null){
				originPos=touchTarget.transform.position;
				scrSpace=targetCamera.WorldToScreenPoint(touchTarget.transform.position);
				// The offset is the object's position minus the pointer's world point at the
				// object's screen depth. Dragging therefore keeps the grabbed spot under the
				// pointer: grabbing 0.3 right of centre gives an x offset of -0.3.
				offset=touchTarget.transform.position-targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,scrSpace.z));
				touchBegan(touchTarget);

				isDragAble=true;
			}
		}
		if(Input.GetMouseButtonUp(0) && touchEnable){
			if(!touchTargetTrace(touchTarget)){return;}
			if(touchTarget!=null){
				isDirection=0;
				if(ObjDragMode){

					// With the collider off, the raycast finds what lies under the dragged object.
					// AutoEnabler turns the collider back on 0.1 s later, and otherwise it stays
					// off.
					touchTarget.collider.enabled=false;
					GameObject selectedTarget=GetTouchObject();
					if(AutoEnabler){
						StartCoroutine("colliderEnabler",touchTarget);
					}
					dragAndDropAction(selectedTarget);
				}
				
					touchRelease(touchTarget);
				touchTarget=null;

				isDragAble=false;
			}
		}
	}
	void FixedUpdate(){
		fixedUpdate();
		if(targetCamera==null){return;}
		
		if(!touchTargetTrace(touchTarget)){return;}
		// In this mode drag is called every fixed step, and the class moves nothing itself.
		if(isDragBlock){
			drag(touchTarget);
		}else{
			if(!isDragAble||!ObjDragMode||touchTarget==null){return;}
			
			Vector3 curScreenSpace=new Vector3(Input.mousePosition.x,Input.mousePosition.y,scrSpace.z);
			curPosition=targetCamera.ScreenToWorldPoint(curScreenSpace)+offset;
			
			// Each block flag stops movement one way: isBlockDragLeft keeps x from going below its
			// current value, so the object can only move right.
			if(isBlockDragTop){
				if(curPosition.y>=touchTarget.transform.position.y){
					curPosition.y=touchTarget.transform.position.y;
				}
			}
			if(isBlockDragBottom){
				if(curPosition.y<=touchTarget.transform.position.y){
					curPosition.y=touchTarget.transform.position.y;
				}
			}
			if(isBlockDragLeft){
				if(curPosition.x<=touchTarget.transform.position.x){
					curPosition.x=touchTarget.transform.position.x;
				}
			}
			if(isBlockDragRight){
				if(curPosition.x>=touchTarget.transform.position.x){
					curPosition.x=touchTarget.transform.position.x;
				}
			}
			Vector3 prePosition=touchTarget.transform.position;
			touchTarget.transform.position=new Vector3(curPosition.x,curPosition.y, curPosition.z);
			if(prePosition.x>touchTarget.transform.position.x){
				isDirection=1;
			}else if(prePosition.x<touchTarget.transform.position.x){
				isDirection=2;
			}else if(prePosition.y<touchTarget.transform.position.y){
				isDirection=3;
			}else if(prePosition.y>touchTarget.transform.position.y){
				isDirection=4;
			}else{
				isDirection=0;
			}
			// drag runs only when x or y changed, so a change in z alone does not count.
			if((prePosition.x>touchTarget.transform.position.x)||(prePosition.x<touchTarget.transform.position.x)||(prePosition.y<touchTarget.transform.position.y)||(prePosition.y>touchTarget.transform.position.y)){
				drag(touchTarget);
			}
		}
	}
	bool touchTargetTrace(GameObject touchTarget){//i/f 메소드 체크
		if(touchTarget!=null){
			for(int i=0;i<touchTargetNameList.Length;i++){
				if(touchTargetNameList[i].Equals(touchTarget.name)){
					return touchTargetNameList[i].Equals(touchTarget.name);
				}
			}
		}
		return false;
	}
	GameObject GetTouchObject(){//Get Selected Item
		RaycastHit hit;
		GameObject target=null;
		Ray touchRay=targetCamera.ScreenPointToRay(Input.mousePosition);//마우스 포지션으로 RAY생성
		if(Physics.Raycast(touchRay.origin, touchRay.direction * 10,out hit)){
			target=hit.collider.gameObject;
		}
		return target;
	}
	IEnumerator colliderEnabler(GameObject target){
		yield return new WaitForSeconds(0.1f);
		target.collider.enabled=true;
	}
	//퀴즈재도전등
	public void targetColliderDisabler(){
		StartCoroutine("colliderDisabler",touchTarget);
	}
	/// <summary>
	/// The target is captured when targetColliderDisabler is called, so a release during the 0.2 s
	/// wait doesn't change which collider gets disabled.
	/// </summary>
	IEnumerator colliderDisabler(GameObject target){
		yield return new WaitForSeconds(0.2f);
		target.collider.enabled=false;
	}
}
