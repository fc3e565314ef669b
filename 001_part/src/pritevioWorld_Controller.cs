/*
 * Runs a small state machine that steps from eSetup to eIntro to eTouchListner over two Update
 * frames and then waits. Set_eEnd makes the next frame move to eNothing, where the machine stops.
 * OpenWindows tells the popup where the clicked object is and then asks it to open, both through
 * SendMessage. With the default options, Unity logs an error if the popup has no receiver.
 */
using UnityEngine;

[System.Serializable]
internal enum PritevioWorldControllerSTATE{
	
	eNothing = 0,
	eSetup, 
	eIntro, 
	eTouchListner, 
	eEnd
	
}

[System.Serializable]
public class pritevioWorld_Controller : MonoBehaviour
{
	PritevioWorldControllerSTATE gameSTATE = PritevioWorldControllerSTATE.eSetup;
	
	public Camera targetCamera;
    public GameObject map_Object;
    public GameObject popup_windows;
    
    RaycastHit hit; 
    GameObject hitGameObject;
    private Ray ray;
    private Transform target;
    private Vector3 targetScreenPos;
    private Vector3 targetOffset;
    private bool onMouseDrag = false;
    private float mouseFirstTouchXpos = 0.0f;
    
    float _ENABLEDRAGDISTANCE = 10;
    bool isTouch = false;
	
	void  Start (){
		isTouch = true;
	}
	
	void  Update ()
	{
		GameState();
	}

	public virtual void  GameState ()
	{
		
		switch(gameSTATE)
		{
		case PritevioWorldControllerSTATE.eNothing:				return;
		// One transition runs per frame, so the listening state is reached on the second Update.
		case PritevioWorldControllerSTATE.eSetup: 				gameSTATE = PritevioWorldControllerSTATE.eIntro;				break;
		case PritevioWorldControllerSTATE.eIntro: 				gameSTATE = PritevioWorldControllerSTATE.eTouchListner;			break;
		case PritevioWorldControllerSTATE.eTouchListner: 		return;
		case PritevioWorldControllerSTATE.eEnd: 				gameSTATE = PritevioWorldControllerSTATE.eNothing;				break;
		
		}
	}
	
    
    public virtual void  OpenWindows (GameObject go){
        // The position is sent before the open request so the popup knows where to shrink back to
        // when it closes.
        popup_windows.SendMessage("Set_Position",go.gameObject.transform.position);
        popup_windows.SendMessage("OpenWindows");
    }
    
    public virtual void  Set_eTouchListner ()
	{
		gameSTATE = PritevioWorldControllerSTATE.eTouchListner;
	}
	
	public virtual void  Set_eEnd ()
	{
		// Once eEnd is set, the next frame moves to eNothing and the machine stays there.
		gameSTATE = PritevioWorldControllerSTATE.eEnd;
	}
	
	public virtual void  EnableTouch (){
		isTouch = true;
	}
    
	public virtual void  DisableTouch (){
		isTouch = false;
	}
}
