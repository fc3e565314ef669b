/*
 * While flag is set, turns each microphone sound into an ActionStart message and shows a reminder
 * dialog after 10 seconds without sound. Start begins sensing on both the QuickMenu's and the
 * Plugin object's MicComponent, but only the QuickMenu one is polled. startListener and
 * stopListener switch polling on and off.
 */
using UnityEngine;

public class InputSound_OnOff : MonoBehaviour
{
	public GameObject pluginObj;
	public GameObject MoveWhale;
	public GameObject successActionItem;
	public GameObject dialog;
	MicComponent micCom;
	private float time;
	public float oldTime;
	public bool flag;
	// Use this for initialization
	void Start ()
	{
		GameObject quickMenu = GameObject.FindGameObjectWithTag("QuickMenu");
		micCom = quickMenu.GetComponent<MicComponent>();
		micCom.StartSoundSenser(1,100);

		pluginObj = GameObject.Find("Plugin");
		pluginObj.GetComponent<MicComponent>().StartSoundSenser(1,100);

		oldTime = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(flag){
			if(micCom.isSounded){
				Debug.Log("Input sound: ");
				oldTime = Time.time;
				successActionItem.SendMessage("ActionStart");
				// Clearing isSounded makes each detected sound trigger only once.
				micCom.isSounded = false;
			}
			timeCHK();
		}
	}
	
	void timeCHK(){
		// oldTime is not reset when listening starts, so a start more than 10 seconds after the
		// last reset shows the dialog on the first polled frame.
		if(oldTime + 10 <= Time.time){
			oldTime = Time.time;
			dialog.SetActive(true);
		}
	
	}

	public void startListener() {
		if (micCom != null) micCom.isSounded = false;
		flag = true;
		Debug.Log("start");

	}

	public void stopListener() {
		flag = false;
		Debug.Log("end");

	}


}
