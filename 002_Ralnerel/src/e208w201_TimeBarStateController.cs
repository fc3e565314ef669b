/*
 * Recolours the time bar line and plays an alarm when SetColor arrives, and stops the alarm on
 * ActionStop.
 */
using UnityEngine;

public class e208w201_TimeBarStateController : MonoBehaviour
{
	public LineRenderer timebar;
	public Color		changeColor;
	public AudioSource	audioAlarm;

	void Start ()
	{
		
	}
	
	void Update ()
	{
	}

	void SetColor()
	{
		timebar.material.color = changeColor;
		audioAlarm.Play();
	}

	void ActionStop()
	{
		audioAlarm.Stop();
	}
}
