/*
 * While flag is set by startListener, this checks the QuickMenu MicComponent every frame. On the
 * first detected sound it clears flag and isSounded and sends Sound_Listener to successActionItem,
 * so each startListener yields at most one notification.
 */
using UnityEngine;
using System.Collections;

public class e102w2_InputSoundSend : MonoBehaviour {

	public GameObject pluginObj;
	public GameObject MoveWhale;
	public GameObject successActionItem;
	public GameObject dialog;

	MicComponent micCom;
	public bool flag = false;

	// Use this for initialization
	void Start () {
		GameObject quickMenu = GameObject.FindGameObjectWithTag ("QuickMenu");
		micCom = quickMenu.GetComponent<MicComponent> ();
		micCom.StartSoundSenser (1, 100);	
	}
	
	// Update is called once per frame
	void Update () {
		if (!flag) return;
		   
		InputSound();
	}

	public void InputSound(){
		if (flag == true) {

			
			Debug.Log ("input sound flag : " + flag);
			if (micCom.isSounded) {
				flag = false;
				Debug.Log ("Input sound: ");
				micCom.isSounded = false;
				successActionItem.SendMessage ("Sound_Listener");
			}
		}
	}
	public void startListener(){
		if (micCom != null) micCom.isSounded = false;
		flag = true;
		Debug.Log("startlistener");
	}
	
	public void stopListener(){
		flag = false;
		Debug.Log("endlistener");
	}

	IEnumerator WaitTime(){
		yield return new WaitForSeconds(0.1f);
	}
}
