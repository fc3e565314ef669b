/*
 * Handles one spare part placed against a matching slot. Start records the part's position and,
 * when both rotation objects are set, the rotation object's angles. The trigger callbacks remember
 * an overlapping object whose name contains this part's name, and pass accent messages to nested
 * "iron_" objects. CheckObject then judges the placement. A match plays the success effect, hides
 * both objects and notifies CallBackObject. A miss plays the fail effect and tweens the part home,
 * turning its collider back on when the tween ends.
 */
using UnityEngine;

public class EP240_C1_Spare : MonoBehaviour {

	private GameObject TargetObj = null;
	public GameObject RotationObject = null;
	public GameObject TargetRotation = null;
	public GameObject Eff_Success = null;
	public GameObject Eff_Fail = null;
	public GameObject CallBackObject = null;
	
	public string o___________o1 = "--GameObject----------------------";
	private Vector3 vDefaultPosition = Vector3.zero;
	public float fMoveTime = 1f;
	private Vector3 vDefaultRotation = Vector3.zero;
	
	public string o___________o2 = "--eff----------------------";
	
	public string o___________o3 = "--CallBack----------------------";
	public string CallBackFunctionName = "CheckObjectComplete";
	
	// Use this for initialization
	void Start () 
	{
		if(RotationObject != null && TargetRotation != null)
		{
			// The default rotation is only captured when both objects are set, and SelectSpare and
			// UnSelectSpare check the same pair, so vDefaultRotation is only applied once it holds
			// a real value.
			vDefaultRotation = RotationObject.transform.eulerAngles;
		}
		vDefaultPosition = gameObject.transform.position;
	}
	
	public void ReSetSpare()
	{
		gameObject.transform.position = vDefaultPosition;
		TargetObj = null;
		// CheckObject disables the collider, so a reset has to turn it back on for triggers to
		// work again.
		collider.enabled = true;
	}
	
void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.name.Contains("iron_") == true && other.transform.parent.gameObject.name.Contains("iron_") == true)
		{
			other.gameObject.SendMessage("OnChildAccent");
		}
		
		// Matching is by substring: a part named "bolt" matches "bolt_hole". Any non-matching
		// collider that enters clears TargetObj, so the most recent entry decides.
		if(other.gameObject.name.Contains(gameObject.name) == true)
		{
			TargetObj = other.gameObject;
		}
		else 
		{
			TargetObj = null;
		}
	}
	
	void OnTriggerExit(Collider other) 
	{
		if(other.gameObject.name.Contains("iron_") == true && other.transform.parent.gameObject.name.Contains("iron_") == true)
		{
			other.gameObject.SendMessage("OffChildAccent");
		}
		// Exiting only clears the target when the leaving object is the remembered one, judged by
		// name.
		if(TargetObj != null && other.gameObject.name.Contains(TargetObj.name) == true)
		{
			TargetObj = null;
		}
	}
	
	public void CheckObject()
	{
		// The collider stays off during the check. The success path deactivates this object, and
		// the fail path re-enables the collider through CheckObjectComplete.
		collider.enabled = false;
		if(TargetObj != null && TargetObj.name.Contains(gameObject.name) == true)
		{
			GameObject go = Instantiate( Eff_Success, TargetObj.transform.position, TargetObj.transform.rotation) as GameObject;
			// The effect takes the target's x and y but keeps the prefab's own z, so it renders at
			// its designed depth.
			go.transform.position = new Vector3(TargetObj.transform.position.x, TargetObj.transform.position.y, Eff_Success.transform.position.z);
			
			go.SetActive(true);
			TargetObj.SetActive(false);
			gameObject.transform.position = vDefaultPosition;
			gameObject.SetActive(false);
			
			// The message goes to CallBackObject, not to this object, even though the default name
			// matches this class's CheckObjectComplete.
			CallBackObject.SendMessage(CallBackFunctionName);
		}
		else 
		{
			GameObject go = Instantiate( Eff_Fail, transform.position, transform.rotation) as GameObject;
			go.transform.position = new Vector3(transform.position.x, transform.position.y, Eff_Fail.transform.position.z);
			
			go.SetActive(true);
			TargetObj = null;
			
			// Stops any running tween first, so the return move does not fight an earlier one.
			iTween.Stop(gameObject);
			// When the move finishes after fMoveTime seconds, iTween calls CheckObjectComplete
			// here, re-enabling the collider.
			iTween.MoveTo(gameObject, iTween.Hash("position", vDefaultPosition, "time", fMoveTime, "oncomplete", "CheckObjectComplete", "oncompletetarget", gameObject));
		}
	}
	
	public void CheckObjectComplete()
	{
		collider.enabled = true;
	}
	
	public void SelectSpare() 
	{
		if(RotationObject != null && TargetRotation != null)
		{
			RotationObject.transform.eulerAngles = TargetRotation.transform.eulerAngles;
		}
	}
	
	public void UnSelectSpare() 
	{
		if(RotationObject != null && TargetRotation != null)
		{
			RotationObject.transform.eulerAngles = vDefaultRotation;
		}
	}
}
