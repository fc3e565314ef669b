using UnityEngine;
using System.Collections;

public class ShowObjectAddTime : MonoBehaviour {
	//The gameObjects that will show up with time difference
	public GameObject[] showObejcts;
	
	//It used to remember the array index
	private int state;
	
	//The time difference between appearing on the next object as many as this time
	public float showBetweenTime = 1.0f;
	
	// Use this for initialization
	void Start ()
	{
		state = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void ActionStart()
	{
		// state persists between calls, so once every object has been shown, a later ActionStart
		// shows nothing.
		StartCoroutine("ShowObjects");
	}
	
	//Coroutine used to show up in order of showObjects array
	IEnumerator ShowObjects()
	{
		//Until appear the last object showObjects array
		while(showObejcts.Length - state > 0)
		{
			showObejcts[state].SetActive(true);
			state++;
			// The wait also follows the last object.
			yield return new WaitForSeconds(showBetweenTime);
		}
	}
}
