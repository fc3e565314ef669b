/*
 * Each boostAfter call fades the day background's alpha down by 0.5 over 0.3 s. Two calls go from
 * 1 to 0.5 to 0, and later calls do nothing.
 */
using UnityEngine;

public class GameTimerController_218C2 : MonoBehaviour {

    public GameObject Day_Background;
    public GameObject Night_Background;
    public GameObject CheckTime_Sun;

    private float alphaVal = 1.0f;
	
	void Start () {
	    
	}
	
	void Update () {

	}

    public void boostAfter()
    {
        if(alphaVal != 0)
        {
            alphaVal -= 0.5f;

            iTween.ColorTo(Day_Background, iTween.Hash("a", alphaVal, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        }
    }
}
