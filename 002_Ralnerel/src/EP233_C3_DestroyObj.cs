/*
 * When this object is destroyed, it sends "CompleteNDestroy" to the scene object named
 * "SaveNumber", if one was found at Start.
 */
using UnityEngine;

public class EP233_C3_DestroyObj : MonoBehaviour
{
	public GameObject DestroyObj;

	// Use this for initialization
	void Start()
	{
		if( GameObject.Find("SaveNumber") != null ) DestroyObj = GameObject.Find("SaveNumber");
	}

	void OnDestroy()
	{
		// Sent with the default options, so Unity logs an error if nothing on that object handles
		// the message.
		if( DestroyObj != null ) DestroyObj.SendMessage( "CompleteNDestroy" );
	}
}
