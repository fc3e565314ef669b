/*
 * Runs a paged horizontal map swipe and handles clicks on map icons. On a press with touch
 * enabled, a raycast within 50 units checks the hit name. A name starting "icon" sends that icon's
 * location name and id to DataManager, and "Exit" loads the scene saved by the home manager. A
 * press on "Map_Object" starts a drag in which the map follows the pointer in x, clamped to the
 * range -12.2 to -1.2. On release, moving more than _mouseMoveGap from the start position tweens
 * one page width (moveX) within five pages; otherwise the map springs back. Each tween disables
 * touch until its completion callback re-enables it and records the resting x.
 */
using UnityEngine;

[System.Serializable]
public class pritevioWorld_Touch_Controller : MonoBehaviour
{
	public GameObject pritevioWorld_controller;
	public GameObject DataManager;
	
	public float startXposition = 0.0f;
	public float _mouseMoveGap = 0.03f;
	
	public Camera targetCamera;
    public GameObject map_object;
	
	/// <summary>
	/// Page index, kept between 0 and 4 by the checks on release.
	/// </summary>
	int map_Iter = 0;
	
	float  moveX;
	/// <summary>
	/// Page widths for different aspect ratios; Get_Screen_Rate picks one into moveX.
	/// </summary>
	float  res4x3 = 2.665f ;
	float  res16x9 = 2.445f ;
	float  res16x10 = 2.53f ;
	float  speed = 0.25f ;                                                                 // map moving duration.s
	bool isTouch= true;

    RaycastHit hit;
    GameObject hitGameObject;
    private Ray ray;
    private Transform target;
    private Vector3 targetScreenPos;
    private Vector3 targetOffset;
    private bool onMouseDrag = false; 
    private float oldThisPosition; 
	
	void  Start (){
		startXposition = 0;
        Get_Screen_Rate();
    }
	
	public virtual void  TouchListener (){
        
        ray = targetCamera.ScreenPointToRay(Input.mousePosition);
       	
        // A press is handled only when no target is held, so a second press during a hold is
        // ignored.
        if (null == target && Input.GetMouseButtonDown(0))
		{
			if( GetTouch() == false)
				return;
				
            if(Physics.Raycast(ray,out hit,50))
            {
                target = hit.transform;
                
                string itemName = target.name;
				// Hit objects need names of at least four characters, because Substring(0, 4)
				// throws on shorter ones.
				itemName = itemName.Substring(0,4);
                
				if(itemName == "icon")
				{
					// The location name is sent before CreateItem; both SendMessage calls log an
					// error if DataManager lacks the method.
					DataManager.SendMessage("SaveCurrentLocationName",target.gameObject.GetComponent<pritevioWorld_Icon>().Get_LocationName());
					DataManager.SendMessage("CreateItem",target.gameObject.GetComponent<pritevioWorld_Icon>().Get_id());
				}else if(itemName == "Exit"){
					Application.LoadLevel(PlayerPrefs.GetString("Return Level2 Episode Name"));
				}

				// Icon and Exit actions run before this pause check, so they still work while
				// paused.
				if(Time.timeScale==0 || target.name == "Background_Alpha")
					return;
                
				// Only the map starts a drag, but target stays set for other hits so the release
				// branch still runs ReSetValue.
				if(target.name != "Map_Object")
					return;
				
				onMouseDrag = true;
				startXposition = map_object.gameObject.transform.position.x;
                targetScreenPos = targetCamera.WorldToScreenPoint(target.position);
                // The offset between the map and the pointer's world point keeps the grabbed spot
                // under the pointer, at the map's own screen depth.
                targetOffset = target.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
            }
        }else if (target && Input.GetMouseButtonUp(0) )
        {
        	if(GetTouch())
			{
        		// Example: start x -3.645 with a gap of 0.03; releasing with the map at -3.5 is
        		// 0.145 to the right, so it pages Right if map_Iter is above 0.
        		if(startXposition+_mouseMoveGap <= map_object.gameObject.transform.position.x)
	        	{
	        		if(map_Iter > 0)
		        		movePlane("Right");
	        		
	        	}else if(startXposition-_mouseMoveGap >= map_object.gameObject.transform.position.x)
	        	{
	        		if(map_Iter < 4)
	        			movePlane("Left");
	        			
				}
			}
			
        	// movePlane calls ReSetValue, which clears onMouseDrag, so the spring-back runs only
        	// when no page move started.
        	if(onMouseDrag)
        		CancleMove(startXposition);
        			
			ReSetValue();
        }
        
        
        if (target && onMouseDrag && GetTouch())
        {
	        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z); 
	
	        Vector3 mousePoint = targetCamera.ScreenToWorldPoint(mousePos) + targetOffset;
	        
            // Only x follows the pointer, and the checks below keep it between -12.2 and -1.2.
            Vector3 vPos = map_object.gameObject.transform.position;
            vPos.x = mousePoint.x;
            map_object.gameObject.transform.position = vPos;
            
	        
	        // limit = rear
	        if(map_object.gameObject.transform.position.x > -1.2f)
	        {
	        	var rear = -1.2f;
		        Vector3 rearPos = map_object.gameObject.transform.position;
	            rearPos.x = rear;
	            map_object.gameObject.transform.position = rearPos;
	            
	        }
	        //limit = front
	        if( map_object.gameObject.transform.position.x < -12.2f)
	        {
	        	var front = -12.2f;
		        Vector3 frontPos = map_object.gameObject.transform.position;
	            frontPos.x = front;
	            map_object.gameObject.transform.position = frontPos;
	           
	        }
        }
    }
    
    public virtual void  ReSetValue (){
		onMouseDrag = false; 
		startXposition = 0;
		target = null;
	}
	
    void  Update (){
        TouchListener();
    }
    
    public virtual void  Get_Screen_Rate (){
        // Adding 0.0f forces float division. Example: 1080/1920 = 0.5625 falls in the 16:9 band,
        // and 768/1024 = 0.75 falls in the 4:3 band.
        var screenRate = (Screen.height + 0.0f)/(Screen.width + 0.0f);
        
        if(screenRate >= 0.70f && screenRate <0.79f)
        {
            moveX = res4x3;
            
        }else if(screenRate >= 0.50f && screenRate <0.59f)
        {
            moveX = res16x9;
            
        }else if(screenRate >= 0.60f && screenRate <0.69f)
        {
            moveX = res16x10;
            
        }else{
            // Ratios outside the bands, including the gaps such as 0.59 to 0.60 and any portrait
            // screen, use the 16:9 width.
            moveX = res16x9;
        }
    }
    
    public virtual void  movePlane (string goDirection ){
        switch(goDirection){
        case "Left":
        	DisableTouch();
        	
            // The destination is measured from startXposition, not from the dragged position, so
            // pages land on exact steps. Example: a start of -1.2 with width 2.445 goes to -3.645.
            map_Iter = map_Iter + 1;
            Vector3 pos = map_object.gameObject.transform.position;
            pos.x = startXposition;
            pos.x = pos.x - moveX;
            // The completion callback re-enables touch and records the new resting x.
            iTween.MoveTo(map_object.gameObject, iTween.Hash("position", pos, "time", speed , "easeType", iTween.EaseType.easeInQuad, "oncomplete", "EnableTouch", "oncompletetarget", gameObject ));
			
            break;
        case "Right":
        	DisableTouch();
        	
            map_Iter = map_Iter - 1;
            Vector3 posB = map_object.gameObject.transform.position;
            posB.x = startXposition;
            posB.x = posB.x + moveX;
            iTween.MoveTo(map_object.gameObject, iTween.Hash("position", posB, "time", speed , "easeType", iTween.EaseType.easeInQuad, "oncomplete", "EnableTouch", "oncompletetarget", gameObject ));
			
            break;
        }
		// ReSetValue zeroes startXposition; EnableTouch sets it again when the tween ends.
		ReSetValue();
    }
    
	public virtual void CancleMove (float targetPos )
	{
		DisableTouch();
			
        // Tweens only x back to the position where the drag started, taking half the page duration
        // with an elastic ease.
        iTween.MoveTo(map_object.gameObject, iTween.Hash("x", targetPos, "time", speed*0.5f , "easeType", iTween.EaseType.easeOutElastic, "oncomplete", "EnableTouch", "oncompletetarget", gameObject ));
	}

	public virtual void  EnableTouch (){
		isTouch = true;
      	// The resting position is captured here so the next swipe is measured from where the map
      	// actually stopped.
      	startXposition =  map_object.gameObject.transform.position.x;
	}
    
	public virtual void  DisableTouch (){
		isTouch = false;
	}

    public virtual bool  GetTouch (){
        return isTouch;
	}

}
