/*
 * Adds each timed span, in whole seconds, to a running total saved under the PlayTime preference;
 * StartPlayTime must run before CalculatePlayTime, which counts the span once.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PlayTimeCheck : MonoBehaviour
{
	int totalPlayTime;
	DateTime t1;
	TimeSpan t2;
	bool bStartTimeCheck;
	
	public void Start(){
		totalPlayTime = PlayerPrefs.GetInt("PlayTime",0);
	}
	public void StartPlayTime(){
		bStartTimeCheck = true;
		t1=DateTime.Now;
	}
	public void CalculatePlayTime(){
		if(bStartTimeCheck){
			t2=DateTime.Now-t1;
			// The cast drops fractions: 90.7 seconds adds 90.
			int spendTime=(int)t2.TotalSeconds;
			Debug.Log("time : "+spendTime);
			
			bStartTimeCheck=false;
			totalPlayTime+=spendTime;
			PlayerPrefs.SetInt("PlayTime",totalPlayTime);
		}
	}
}
