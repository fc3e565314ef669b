/*
 * Spawns a touch effect where a ray from TouchCamera hits an object tagged TargetPoint, once
 * EffectStart01 or EffectStart02 has switched input on. effectIndex picks effectTouch01 when it is
 * 0 or effectTouch02 when it is 1; the starting value of -1 spawns nothing.
 */
using UnityEngine;

public class TouchEffect_010_c1 : MonoBehaviour {
    public Camera TouchCamera;

    public GameObject effectTouch01;
    public GameObject effectTouch02;

    public int effectIndex = -1;

    public bool isInputUser;

    RaycastHit hit;
    
    Vector3 posEffect;
    
	void Start () {
        effectIndex = -1;
        this.isInputUser = false;
    }

	void Update () {
        CheckTouchInput();
	}

    void CheckTouchInput()
    {
        if( this.isInputUser == false )
            return;

        Ray ray;
        if(SHGameBase.GetTouch(TouchCamera, out ray))
        {
            if( Physics.Raycast(ray, out hit) ) {
                // Touches are ignored while time is paused.
                if( Time.timeScale == 0.0f )
                    return;
                Debug.Log("CheckTouchInput :: Ray hit object=" + hit.transform.gameObject);
                if(hit.transform.gameObject.CompareTag("TargetPoint") == true) {
                    switch( effectIndex ) {
                        case 0:
                        if(effectTouch01 != null) {
                            posEffect = hit.point;
                            // The copy is activated explicitly, so an inactive template object
                            // still produces a visible effect.
                            Object objEffectBubble = Instantiate (effectTouch01, posEffect, Quaternion.identity);
                            ((GameObject) objEffectBubble).SetActive (true);
                        }	
                        break;
                        case 1:
                        if(effectTouch02 != null) {
                            posEffect = hit.point;
                            Object objEffectBubble = Instantiate (effectTouch02, posEffect, Quaternion.identity);
                            ((GameObject) objEffectBubble).SetActive (true);
                        }	
                        break;
                    }
                }
            }
        }
    }
	


    /// <summary>
    /// Both starters enable input and choose the effect. Nothing in this class turns input off
    /// again.
    /// </summary>
    void EffectStart01()
    {
        this.isInputUser = true;
        effectIndex = 0;
    }
    
    void EffectStart02()
    {
        this.isInputUser = true;
        effectIndex = 1;
    }
}
