/*
 * Runs the level-2 home screen. Start clears the door and map flags, fetches the manager through
 * the object named "L2HomeManager", and plays an entry action chosen from the saved
 * "level2LastPlace" string. Each frame, a left click is handled only when touch is enabled and
 * neither flag is open. Its raycast within 20 units is routed by the hit object's name: the door
 * saves "home" and opens the main menu, and "PritevioWorld" saves the current scene name and opens
 * that transition. Other objects read and set the flags through Set_Open, Get_Open and
 * Get_Open_Count.
 */
using UnityEngine;

[System.Serializable]
public class level2HomeManager : MonoBehaviour
{
	RaycastHit hit; 
    GameObject hitGameObject;
    private Ray ray;
	
	public Camera targetCamera;
	
	/// <summary>
	/// Starts false, so clicks are ignored until SetTouch(true) or Set_Enable_Touch runs.
	/// </summary>
	bool bTouch = false;
	
	public GameObject goToMainMenu;
	public GameObject goToPritevioWorld;
	public GameObject fromChapter_Action;
	public GameObject fromPritevioWorld_Action;
	public GameObject touch_Effect;
	
	/// <summary>
	/// GameObject.Find returns null when no object has that name, and the GetComponent call on it
	/// then throws NullReferenceException.
	/// </summary>
	level2HomeManager homeManager;
	
	bool is_Open_Door = false;
	bool is_Open_Map = false;
	
	void  Start (){
		
		is_Open_Door = false;
		is_Open_Map = false;

		GetHomeManager();
		Enter_Intro();
	}
	
	/// <summary>
	/// With no saved place nothing plays. Any value other than "pritevioWorld" plays the chapter entry.
	/// </summary>
	public virtual void  Enter_Intro (){
		if(PlayerPrefs.HasKey("level2LastPlace"))
		{
			var place = PlayerPrefs.GetString("level2LastPlace");
			if(place == "chapter")
				fromChapter_Action.SetActive(true);
			else if(place == "pritevioWorld")
				fromPritevioWorld_Action.SetActive(true);
			else 
				fromChapter_Action.SetActive(true);
		}
	}
	
	void  Update (){
		UserInput();
	}
	
	public virtual void  GetHomeManager (){
		var HomeMgr = GameObject.Find("L2HomeManager");
		homeManager = HomeMgr.GetComponent("level2HomeManager") as level2HomeManager;
	}
	
	public virtual bool  GetTouch (){
		return bTouch;
	}
	
	public virtual void  SetTouch ( bool  b){
		this.touch_Effect.SetActive(b);
		this.bTouch = b;
	}
	
	public virtual void  Set_Disable_Touch (){
		this.touch_Effect.SetActive(false);
		this.bTouch = false;
	}
	public virtual void  Set_Enable_Touch (){
		this.touch_Effect.SetActive(true);
		this.bTouch = true;
	}
	public virtual void  Set_Disable_View_Effect (){
		this.touch_Effect.SetActive(false);
	}
	public virtual void  Set_Enable_View_Effect (){
		this.touch_Effect.SetActive(true);
	}
	
	public virtual void  UserInput (){
        // The ray is rebuilt every frame, even when the click below is not handled.
        ray = targetCamera.ScreenPointToRay(Input.mousePosition);
		
		// An open door or an open map blocks all clicks until Set_Open clears it.
		if(bTouch && Input.GetMouseButtonDown(0) && !this.is_Open_Door && !this.is_Open_Map)
		{
			
			if(Physics.Raycast(ray,out hit,20))
			{
				if(Time.timeScale==0)
					return;
				
				hitGameObject = hit.transform.gameObject;
				
				var name = hitGameObject.name;
				
				switch(name)
				{
					case "homestart_door":
						// Touch is switched off and the door flag set before the menu appears, so
						// later clicks are ignored.
						Set_Disable_Touch();
						this.is_Open_Door = true;
						Save_level2LastPlace("home");
						goToMainMenu.SetActive(true);
						break;
					
					case "PritevioWorld":
						// pritevioWorld_Touch_Controller reads this key when its Exit object is
						// hit and loads the scene stored here.
						PlayerPrefs.SetString("Return Level2 Episode Name",Application.loadedLevelName);
						// Touch stays enabled on this path, so further clicks are still processed.
						goToPritevioWorld.SetActive(true);
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Keys other than "door" and "map" are ignored; Get_Open returns false for them.
	/// </summary>
	public virtual void  Set_Open ( string s ,  bool  b ){
		
		switch(s)
		{
			case "door":
				this.is_Open_Door = b;
				break;
			
			case "map":
				this.is_Open_Map = b;
				break;
		}
	}
	
	public virtual bool  Get_Open ( string s ){
		switch(s)
		{
			case "door":
				return this.is_Open_Door;
			case "map":
				return this.is_Open_Map;
		}
		return false;
	}
	
	
	/// <summary>
	/// Returns 0, 1 or 2, one for each open flag.
	/// </summary>
	public virtual int  Get_Open_Count (){
		int count = 0;
		
		if(this.is_Open_Door)
			count++;
			
		if(this.is_Open_Map)
			count++;
		
		return count;
	}
	
	public virtual void  Save_level2LastPlace ( string name ){
		PlayerPrefs.SetString("level2LastPlace",name);
	}
	

}
