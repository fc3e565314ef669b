/*
 * Forwards every object entering this trigger to ControllerBox as a CrashObj message, ignoring a
 * missing receiver.
 */
using UnityEngine;

public class e211_W3_CrashCheckBox : MonoBehaviour {

    public GameObject ControllerBox;

	void Start () {
	
	}
	
	//지정해준 오브젝트와 충돌체크
	void OnTriggerEnter(Collider other)
	{
		ControllerBox.SendMessage("CrashObj" , other.gameObject , SendMessageOptions.DontRequireReceiver);
	}
}
