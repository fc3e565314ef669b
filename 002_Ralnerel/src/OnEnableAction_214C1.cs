/*
 * Each time this object is enabled, it either sends string_Message to obj_Target or, when bDisable
 * is set, deactivates obj_Target instead.
 */
using UnityEngine;

public class OnEnableAction_214C1 : MonoBehaviour {

	public GameObject obj_Target;
	public string string_Message;
	public bool bDisable;
	
	void OnEnable ()
	{
		if(bDisable == false) {
			obj_Target.SendMessage( string_Message, SendMessageOptions.DontRequireReceiver );
		} else {
			obj_Target.SetActive(false);
		}
	}

	void Start () {
	}
	
	void Update () {
	}
}
