/*
 * At start, moves UIObj to a viewport point on UICam while keeping its depth from the camera, then
 * offsets it by MarginsLength in world units; it is not repositioned afterwards.
 */
using UnityEngine;

public class e211_W3_UiPosition : MonoBehaviour {

    public Camera UICam;
    public GameObject UIObj;

    //화면상 비율값
    public Vector3 ViewPortAlignRate = Vector3.zero;

    //화면 테두리 간격값
    public Vector3 MarginsLength = Vector3.zero;


	// Use this for initialization
	void Start () {
        if(UIObj == null)
        {
            UIObj = this.gameObject; 
        }

        Vector3 WorldPos = UICam.WorldToViewportPoint(UIObj.transform.position);
        UIObj.transform.position = UICam.ViewportToWorldPoint(new Vector3(ViewPortAlignRate.x , ViewPortAlignRate.y,WorldPos.z)) + MarginsLength; 
	}
	

}
