/*
 * Blacks out each listed object's material at Start, then on ActionStart tweens every one back to
 * white over fadeInTime with iTween.
 */
using UnityEngine;

public class BlackMatFadeIn_E110_W1 : MonoBehaviour {
	public GameObject[] objs;
	public float fadeInTime;
	public iTween.EaseType easetype;
	
	void Start () 
	{
		for(int i = 0;i < objs.Length;i++)
			objs[i].renderer.material.color = new Color(0,0,0,1);
	}
	
	void ActionStart()
	{
		for (int i=0; i<objs.Length; i++) 
			iTween.ColorTo(objs[i], iTween.Hash("color", new Color(1,1,1,1), "time", fadeInTime, "easetype", easetype));
	}
}
