/*
 * Times one scissors cut. ActionStart turns on and triggers the cut sound, and after ActionTime
 * seconds Update turns the sound off, resets the timer and sends ScissorsActionEnd to gameCon.
 */
using UnityEngine;

public class ScissorsController_133_c3 : MonoBehaviour {
	
	public GameController_133_c3_2 gameCon;
	
	public float ActionTime;
	private float delayTime;
	
	public GameObject cutSound;

	private	bool bActionStart;

	void Start () 
	{
		delayTime = ActionTime;
		bActionStart = false;
	}
	
	void Update () 
	{
		if( !bActionStart )
			return;

		delayTime -= Time.deltaTime;
		if( delayTime < 0  )
		{
			bActionStart = false;
			cutSound.SetActive(false);

			delayTime = ActionTime;
			gameCon.SendMessage("ScissorsActionEnd");
		}
	}
	
	void ActionStart()
	{
		cutSound.SetActive(true);
		cutSound.SendMessage("ActionStart");

		bActionStart = true;
	}
}
