/*
 * Spins the target picked by SetIndex around its y axis with iTween, after delayTime and over
 * playTime.
 */
using UnityEngine;

public class e207w4_RotateObject : MonoBehaviour {

    public GameObject[]             target;
    public float                    delayTime;
    public float                    playTime;
    public iTween.EaseType          easetype;

    private int                     selectIndex = 0;
	
    void Start () {
	
	}
	
    void Update () {
	
	}

    void ActionStart()
    {
        // iTween RotateBy amounts are full turns, so a y of 2 is two complete revolutions.
        iTween.RotateBy(target[selectIndex], iTween.Hash("amount", new Vector3(0,2,0), "delay",delayTime, "time", playTime, "easetype",easetype));
    }

    void SetIndex(int index)
    {
        selectIndex = index;
    }
}
