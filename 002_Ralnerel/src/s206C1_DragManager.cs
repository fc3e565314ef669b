/*
 * Handles pressing and dragging clouds. Pressing a Respawn-tagged object that reports SMALL pops
 * it and fires the fail item. Pressing any other tagged object sends it MouseDown and shows the
 * guide; the object follows the pointer until release, when it gets MouseUp and the guide is
 * hidden.
 */
using UnityEngine;

public class s206C1_DragManager : MonoBehaviour
{
	public Camera cam;
	private bool bMousePress = false;
	
	GameObject target;
	
	public GameObject failActionItem;
	public GameObject guideActiveItem;
	public GameObject guideDiactiveItem;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown(0) && CheckPressItem()) {
			// Every object tagged Respawn must carry s206C1_Cloud02, since its state is read here.
			if(target.GetComponent<s206C1_Cloud02>().GetState() == s206C1_Cloud02.SMALL) {
				target.SendMessage("StartAnimation", SendMessageOptions.DontRequireReceiver);
				failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			} else {
				
				target.SendMessage("MouseDown", SendMessageOptions.DontRequireReceiver);
				guideActiveItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				bMousePress = true;
			}
		} else if(Input.GetMouseButtonUp(0)) {
			bMousePress = false;

			if(target != null)
				target.SendMessage("MouseUp", SendMessageOptions.DontRequireReceiver);

			guideDiactiveItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

		}
		
		if (bMousePress && target != null) {
			// A depth of -cam.z maps the pointer onto the z = 0 plane for a camera looking along
			// z, while the object keeps its own z.
			Vector3 pos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,-cam.transform.position.z));
			Vector3 mousePostion = new Vector3(pos.x, pos.y, target.transform.position.z);
			target.transform.position = mousePostion;
		}
		
	}
	
	bool CheckPressItem()
	{
		RaycastHit hit;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray , out hit, 20) ) {
			
			// 대화중이면 적용 안함
			if(Time.timeScale == 0) 
				return false;
			
			if(hit.transform.gameObject.tag == "Respawn") {
				target = hit.transform.gameObject;
				return true;
			}
		}
		
		// Cleared on a miss so a later release does not send MouseUp to an earlier cloud.
		target = null;
		return false;
	}
}
