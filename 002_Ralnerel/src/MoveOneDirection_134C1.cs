/*
 * Moves obj along one axis to the matching coordinate of targetPos after delayTime, leaving its
 * other coordinates unchanged. ActionStart does the move, and a direction other than "x", "y" or
 * "z" moves nothing.
 */
using UnityEngine;
using System.Collections;

public class MoveOneDirection_134C1 : MonoBehaviour {
	public float delayTime;
	public GameObject obj;
	public GameObject targetPos;	
	
	public string direction;//x y z
	public float time = 1;
	public iTween.EaseType easeType = iTween.EaseType.easeOutExpo;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	IEnumerator ActionStart()
	{
		// targetPos is read after the wait, so its position at that moment is used.
		yield return new WaitForSeconds(delayTime);
		if(direction == "x")
		{
			iTween.MoveTo(obj,iTween.Hash("x" , targetPos.transform.position.x, "time" , time,"easetype" ,easeType ));
		}else if(direction == "y")
		{
			iTween.MoveTo(obj,iTween.Hash("y" , targetPos.transform.position.y, "time" , time,"easetype" ,easeType ));
		}else if(direction == "z")
		{
			iTween.MoveTo(obj,iTween.Hash("z" , targetPos.transform.position.z, "time" , time,"easetype" ,easeType ));
		}
	}
}
