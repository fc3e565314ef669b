/*
 * Animates a popup window and clears the items inside it. OpenWindows disables the touch
 * controller, shows the background, and tweens the window to the origin at full scale over one
 * second. CloseWindows tweens it back to the last position given to Set_Position while scaling it
 * to zero, and re-enables touch right away. When the move finishes, DestroyItems resets the drag
 * panel and deletes the spawned children of itemPerant.
 */
using UnityEngine;

[System.Serializable]
public class pritevioWorld_Popup_Window : MonoBehaviour
{
	public GameObject game_controller;
    public GameObject touch_controller;
    public GameObject windows_background;
	public GameObject itemPerant;
    
    public UIPanel dragPanel;
    
    Vector3 default_position;
	
	void  Start (){
        // Start resets the return point to the origin, so a Set_Position call made before Start is
        // overwritten.
        default_position = new Vector3(0,0,0);
    }
	
	void  Update (){
	}
    
    public virtual void  Set_Position (Vector3 vPos){
        default_position = vPos;
    }
    
	public virtual void  OpenWindows (){
        // SendMessage with default options logs an error if touch_controller has no DisableTouch
        // method.
        touch_controller.SendMessage("DisableTouch");
        
        windows_background.SetActive(true);
        
		iTween.MoveTo(gameObject,new Vector3(0,0,0),1);
		iTween.ScaleTo(gameObject,new Vector3(1,1,1),1);
        
	}
    
    public virtual void  CloseWindows (){
        
        // Only the move tween has the completion callback, so item cleanup runs when the position
        // tween ends, not the scale tween.
        iTween.MoveTo(gameObject,iTween.Hash("position", default_position,"time", 1f,"easetype", iTween.EaseType.linear,"oncomplete", "DestroyItems", "oncompletetarget", gameObject ));
        iTween.ScaleTo(gameObject,new Vector3(0,0,0),1);
        
        // Touch comes back at the start of the closing animation, not after it finishes.
        touch_controller.SendMessage("EnableTouch");
        
        windows_background.SetActive(false);
	}
    
    public virtual void  DestroyItems (){
        
        // Resets the NGUI panel clip to centre (0, -50) with size 12000 by 700 and puts the panel
        // back at its origin, so the next window starts unscrolled.
        dragPanel.clipRange = new Vector4(0,-50,12000,700);
        dragPanel.gameObject.transform.localPosition = new Vector3(0,0,0);
        
        
        foreach(Transform child in itemPerant.transform) 
	    {
	     	// The child named "Items" is kept and all other children are destroyed; Destroy
	     	// removes them at the end of the frame.
	     	if(child.name != "Items" )
            {
                GameObject.Destroy(child.gameObject);
            }
	    }
        
    }
	

}
