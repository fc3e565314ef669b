/*
 * After StartAction, repeat first runs at 0.3 seconds and then every waitTime seconds, swapping
 * which set is shown, eyes or offEyes.
 */
using UnityEngine;

public class RobotEyeBlink_e209W1G2 : MonoBehaviour {
	public GameObject[] eyes;
	public GameObject[] offEyes;
	
	public float waitTime;
	private float sTime;
	private bool isAction;
	private bool isOn;
	private bool isOff = true;

	// Use this for initialization
	void Start ()
	{
	
	}

	void StartAction()
	{
		sTime = 0;
		InvokeRepeating("repeat", 0.3f, waitTime);
	}

	void StopAction()
	{

	}

	void repeat()
	{
		if (isOn) {
			isOn = false;
			isOff = true;
		} else {
			isOn = true;
			isOff = false;
		}
		for (int i=0; i<eyes.Length; i++) {
			eyes [i].SetActive (isOn);
			// offEyes is indexed within eyes' length, so it needs at least as many entries as
			// eyes.
			offEyes[i].SetActive(isOff);
		}
	}

	void Update ()
	{
	}
}
