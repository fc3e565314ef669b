/*
 * Counts seconds from GameStart, and once clearTime is reached it shows Dialog_End and stops
 * counting.
 */
using UnityEngine;

public class GameTimer_e209W1G2 : MonoBehaviour {

	private float stime;
	public float clearTime;
	public GameObject Dialog_End;
	//================
	private bool isStop =true;
	//==================
	void Start ()
	{
		
	}

	private void GameStart()
	{
		isStop = false;
	}

	void Update ()
	{
		if (!isStop) {
			stime += Time.deltaTime;
			if (stime >= clearTime) {
				isStop = true;
				Dialog_End.SetActive(true);
			}
		}
	}
}
