/*
 * Lets the player drag a target that follows the pointer, spins rotationTarget with the pointer's
 * motion, and grows while it keeps moving. Start shows the guide effect and messages
 * startActionItem. A press counts only if its raycast hits the target, which also hides the guide.
 * Each time delayTime seconds of moving drag build up, the target scales up by 1.2 over one second
 * and successActionItem is messaged. When the x scale reaches completeScale, input stops and
 * endActionItem is messaged.
 */
using UnityEngine;

public class Controller_making_snowman : MonoBehaviour {
	public Camera cam;
	public GameObject target;				//주 타켓 대상
	public GameObject rotationTarget;		//회전을 할 타겟(주타겟과 동일한 대상으로 둔다.)
	public float delayTime;
	
	public float completeScale = 5f;
	
	public GameObject successActionItem;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public AudioSource se_drag;
	public GameObject eff_guide;
	
	private bool mouseState = false;
	private bool bGameEnd = false;
	private Vector3 MousePos;
	private Vector3 OrignPos;
	private Vector3 PreMousePos = new Vector3(0,0,0);
	private float limitTime;
	
	// Use this for initialization
	void Start () {
		if(target == null) target = this.gameObject;
		OrignPos = target.transform.position;
		limitTime = delayTime;
		
		eff_guide.SetActive(true);
		startActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () {
		if(bGameEnd == true)
			return;
		
		if(Input.GetMouseButtonDown(0))
		{
			if(CheckClickItem() == true)
			{
				mouseState = true;
				eff_guide.SetActive(false);
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			se_drag.Stop();
			mouseState = false;
		}
		
		if(mouseState == true)
		{
			if(se_drag.isPlaying == false)
				se_drag.Play();
			
			// Passing the negated camera z as depth puts the point on the world z 0 plane when the
			// camera looks along +z.
			MousePos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-cam.transform.position.z));
			
			if (MousePos != PreMousePos) {
				// limitTime drains only on frames where the pointer moved; with delayTime 2, every
				// 2 seconds of movement triggers one growth step.
				limitTime -= Time.deltaTime;
					
				if (limitTime < 0) {
					limitTime = delayTime;
					// The 1.2 factor applies to the current x scale, which is a partial value if
					// an earlier tween is still running.
					float limit = target.transform.localScale.x*1.2f;
					successActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);	
					iTween.ScaleTo(target,iTween.Hash("x",limit,"y",limit,"z",limit,"time",1.0f));
				}
			}
			
			target.transform.position = new Vector3(MousePos.x,MousePos.y,target.transform.position.z);
			
			// A zero x means there is no previous sample yet, so the first frame does not rotate;
			// otherwise each world unit moved turns the object 50 degrees.
			if(PreMousePos.x != 0)
				rotationTarget.transform.Rotate(new Vector3((PreMousePos.y-MousePos.y)*50,-(PreMousePos.x-MousePos.x)*50,0));
			
			// The end is checked against the live scale, so it can fire partway through a growth
			// tween.
			if(target.transform.localScale.x >= completeScale)
			{
				bGameEnd = true;
				se_drag.Stop();
				endActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			}
			
			PreMousePos = MousePos;
		}
	}
	
	public bool CheckClickItem()
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit,20.0f))
		{
			if(Time.timeScale == 0) return false;
						
			if(target == hit.transform.gameObject)
				return true;
		}
		return false;
	}
}
