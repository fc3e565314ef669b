/*
 * Shows Dialog_Wait every waitTime seconds while the timer runs. Other scripts pause and restart
 * the timer by sending timerStop and timerStart.
 */
using UnityEngine;

public class WaitDialogPlayer : MonoBehaviour {

	private bool isStop;
	private float stime;
	public float waitTime;

	public GameObject Dialog_Wait;
	// Use this for initialization
	void Start () {
		if(Dialog_Wait.activeSelf)
			Dialog_Wait.SetActive(true);
	}
	
	void timerStart()
	{
		stime = 0;
		isStop = false;
	}

	void timerStop()
	{
		isStop = true;
		stime = 0;
	}

	// Update is called once per frame
	void Update () {
		if(!isStop){
			stime += Time.deltaTime;
		
			if(stime >= waitTime){
				Dialog_Wait.SetActive(true);
				stime = 0;
			}
		}
	}
}
