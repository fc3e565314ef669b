/*
 * Runs a gift box that the player clicks open to see which clothing gifts have been granted, and
 * lets them toggle each gift on or off. A left click on the box mesh reads three gift-box values
 * from the shared dataManager and fans matching icon pairs out around a ring of back planes with
 * iTween. While the panel is open, clicks hit icons through the UI camera instead. Each icon's
 * "check" child flips, and the matching "On" or "Off" part under replacePars_Object is activated.
 * A click that hits nothing closes the panel. level2HomeManager is told whether the gift box is
 * open so other panels and view effects stay in step.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start must run before any click is handled, because Update depends on homeManager, dataMgr and
/// the part lookups that Start fills in.
/// </summary>
public class GiftBoxController : MonoBehaviour {

	/// <summary>
	/// When this is not null or empty, Start and each box-open click pass it to
	/// dataMgr.GetEpisodeData before the GB1–GB3 values are read.
	/// </summary>
	public string episodeName;
	/// <summary>
	/// Each gift array is indexed 0 and 1 by CreateUI_Icons, so each must hold at least two
	/// objects. CloseUI_Back walks every entry, so no entry may be null.
	/// </summary>
	public GameObject[] capGiftObject;
	public GameObject[] footGiftObject;
	public GameObject[] lowerGiftObject;
	public GameObject[] upperGiftObject;
	/// <summary>
	/// Gift number 5 in CreateUI_Icons selects this array; cap, foot, lower and upper are numbers 1
	/// to 4.
	/// </summary>
	public GameObject[] dressGiftObject;

	/// <summary>
	/// CreateUI_Back reads arrBackPlanePosition[i] for every entry, so this array may hold at most
	/// the six positions Start adds.
	/// </summary>
	public GameObject[] backPlane;

	//ceremonyPartsChange
	const int _REPLACEPARTSCOUNT = 5;
	/// <summary>
	/// Parent whose children are looked up by name in Get_ReplaceParts; it must be assigned before
	/// Start runs.
	/// </summary>
	public GameObject replacePars_Object;
	
	/// <summary>
	/// The four name/Transform array pairs share one index order: 0 cap, 1 foot, 2 lower, 3 upper,
	/// 4 dress. Update's name dispatch relies on that order.
	/// </summary>
	string[] replacePritevioParts_String = new string[_REPLACEPARTSCOUNT];
	/// <summary>
	/// Filled by Get_ReplaceParts. If a child name is not found, the slot stays null and the
	/// matching click in Update would throw when it calls SetActive.
	/// </summary>
	Transform[] replacePritevioParts = new Transform[_REPLACEPARTSCOUNT];
	
	string[] replaceBootsParts_String = new string[_REPLACEPARTSCOUNT];
	Transform[] replaceBootsParts = new Transform[_REPLACEPARTSCOUNT];
	
	/// <summary>
	/// The "return" arrays hold the "_Off" children; Update activates these when an icon's check is
	/// turned off.
	/// </summary>
	string[] returnPritevioParts_String = new string[_REPLACEPARTSCOUNT];
	Transform[] returnPritevioParts = new Transform[_REPLACEPARTSCOUNT];
	
	string[] returnBootsParts_String = new string[_REPLACEPARTSCOUNT];
	Transform[] returnBootsParts = new Transform[_REPLACEPARTSCOUNT];
	
	/// <summary>
	/// Camera used for the ray while the panel is open; icons and back planes must have colliders
	/// that this ray can reach within 20 units.
	/// </summary>
	public Camera UI2DCamera;
	
	/// <summary>
	/// Static, so every GiftBoxController shares one reference; each instance's Start reassigns it
	/// from the object named "dataManager".
	/// </summary>
	static dataManager dataMgr; //Class Reference;
	level2HomeManager homeManager; //Class Reference;

	/// <summary>
	/// Centre of the ring that the back planes collapse into on close. Its z of 10 keeps the planes
	/// behind icons, which use z 5.
	/// </summary>
	Vector3 baseBackPlanePosition=new Vector3(-9.2f,-205.85f,10);
	/// <summary>
	/// Icons shrink back to this same centre point at z 5 when the panel closes.
	/// </summary>
	Vector3 baseIconPosition=new Vector3(-9.2f,-205.85f,5);

	/// <summary>
	/// Six ring slots filled in Start. CreateUI_Icons places each box's pair of icons in opposite
	/// slots: 0 and 3, 1 and 4, 2 and 5.
	/// </summary>
	ArrayList arrBackPlanePosition=new ArrayList();
	ArrayList arrIconPosition=new ArrayList();
	
	/// <summary>
	/// Chooses the click mode in Update: true sends rays through UI2DCamera to the icons, false
	/// sends them through Camera.main to the box mesh.
	/// </summary>
	bool isOpenBackPlane;
	public AudioClip openningSound;
	 
	/// <summary>
	/// Finds the replace parts first, then the home manager, then builds the ring, then binds
	/// dataMgr. GameObject.Find returns null for a missing name, so a scene without "L2HomeManager"
	/// or "dataManager" throws here.
	/// </summary>
	public virtual void Start()
	{
		
		// Must come before any click, since Update indexes the part arrays directly.
		Get_ReplaceParts();
		GetHomeManager();

		// Six points on a ring around (-9.2, -205.85): index 0 is top, then clockwise through
		// upper right, lower right, bottom, lower left and upper left. For example, slot 3 at y
		// -208.4 is 2.55 below the centre and slot 0 is 2.55 above.
		arrBackPlanePosition.Add(new Vector3(-9.2f,-203.3f,10));
		arrBackPlanePosition.Add(new Vector3(-6.75f,-204.65f,10));
		arrBackPlanePosition.Add(new Vector3(-6.75f,-207.2f,10));
		arrBackPlanePosition.Add(new Vector3(-9.2f,-208.4f,10));
		arrBackPlanePosition.Add(new Vector3(-11.65f,-207.2f,10));
		arrBackPlanePosition.Add(new Vector3(-11.65f,-204.65f,10));

		// Same x/y as the back plane slots but at z 5, so each icon sits in front of its plane.
		arrIconPosition.Add(new Vector3(-9.2f,-203.3f,5));
		arrIconPosition.Add(new Vector3(-6.75f,-204.65f,5));
		arrIconPosition.Add(new Vector3(-6.75f,-207.2f,5));
		arrIconPosition.Add(new Vector3(-9.2f,-208.4f,5));
		arrIconPosition.Add(new Vector3(-11.65f,-207.2f,5));
		arrIconPosition.Add(new Vector3(-11.65f,-204.65f,5));

		// The panel starts closed, so the first click is tested against the gift box mesh.
		isOpenBackPlane = false;

		// Looks up the dataManager once here; CreateUI_Icons later reads GB1–GB3 through this
		// reference.
		GameObject getDataMgr = GameObject.Find("dataManager");
		dataMgr = getDataMgr.GetComponent<dataManager>();
		
		// Episode data is loaded here and again on every box-open click, so values that change
		// between opens are picked up.
		if (!string.IsNullOrEmpty (episodeName))
			dataMgr.GetEpisodeData (episodeName);
	}
	/// <summary>
	/// Fills the twenty name strings, then resolves each to a child Transform of
	/// replacePars_Object. Only the Transform arrays are read afterwards, by Update.
	/// </summary>
	public virtual void Get_ReplaceParts()
	{
		
		// Each slot's name differs only in the character prefix and the "_On"/"_Off" suffix, so a
		// new slot needs the same name added to all four arrays at the same index.
		replacePritevioParts_String[0] = "Pritevio_Cap_On";
		replacePritevioParts_String[1] = "Pritevio_Foot_On";
		replacePritevioParts_String[2] = "Pritevio_Lower_On";
		replacePritevioParts_String[3] = "Pritevio_Upper_On";
		replacePritevioParts_String[4] = "Pritevio_Dress_On";
		
		replaceBootsParts_String[0] = "Boots_Cap_On";
		replaceBootsParts_String[1] = "Boots_Foot_On";
		replaceBootsParts_String[2] = "Boots_Lower_On";
		replaceBootsParts_String[3] = "Boots_Upper_On";
		replaceBootsParts_String[4] = "Boots_Dress_On";
		
		returnPritevioParts_String[0] = "Pritevio_Cap_Off";
		returnPritevioParts_String[1] = "Pritevio_Foot_Off";
		returnPritevioParts_String[2] = "Pritevio_Lower_Off";
		returnPritevioParts_String[3] = "Pritevio_Upper_Off";
		returnPritevioParts_String[4] = "Pritevio_Dress_Off";
		
		returnBootsParts_String[0] = "Boots_Cap_Off";
		returnBootsParts_String[1] = "Boots_Foot_Off";
		returnBootsParts_String[2] = "Boots_Lower_Off";
		returnBootsParts_String[3] = "Boots_Upper_Off";
		returnBootsParts_String[4] = "Boots_Dress_Off";
		
		// One pass per slot fills the same index in all four Transform arrays.
		int i = 0;
		
		for(i = 0; i < _REPLACEPARTSCOUNT; i++)
		{
			// The strings are already strings, so ToString changes nothing; FindChild looks the
			// name up under replacePars_Object's transform.
			replacePritevioParts[i] = replacePars_Object.gameObject.transform.FindChild(replacePritevioParts_String[i].ToString());
			replaceBootsParts[i] = replacePars_Object.gameObject.transform.FindChild(replaceBootsParts_String[i].ToString());
			returnPritevioParts[i] = replacePars_Object.gameObject.transform.FindChild(returnPritevioParts_String[i].ToString());
			returnBootsParts[i] = replacePars_Object.gameObject.transform.FindChild(returnBootsParts_String[i].ToString());
		}	
	
	}
	
	/// <summary>
	/// Caches level2HomeManager. Update calls it on every click for touch and open-panel checks,
	/// and the open/close paths use it to set the "giftbox" flag and view effects.
	/// </summary>
	public virtual void GetHomeManager()
	{
		GameObject getMgrObj = GameObject.Find("L2HomeManager");
		homeManager = getMgrObj.GetComponent<level2HomeManager>();
	}
	
	/// <summary>
	/// Handles only left-button presses. The home manager must allow touch, and the stickerbook,
	/// door and letter panels must all be closed; otherwise the click is ignored.
	/// </summary>
	public virtual void Update()
	{
		RaycastHit hit = new RaycastHit();
		GameObject target = null;
		// Both rays come from the same mouse position; only one is cast, depending on
		// isOpenBackPlane.
		Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		Ray uiRay=UI2DCamera.ScreenPointToRay(Input.mousePosition);

		if(Input.GetMouseButtonDown(0)) 
		{
			if(homeManager.GetTouch() && !homeManager.Get_Open("stickerbook")&& !homeManager.Get_Open("door")&& !homeManager.Get_Open("letter"))
			{
				//back plane locate
				if(isOpenBackPlane)
				{
					// While open, a ray that hits something is dispatched by object name. A ray
					// that hits nothing within 20 units closes the panel.
					if(Physics.Raycast(uiRay, out hit, 20.0f))
					{
						// A hit while time is paused is ignored. The no-hit close branch has no
						// such check, so a miss still closes the panel during a pause.
						if(Time.timeScale == 0)return;
						
						// Dispatch uses the hit object's name, so icon objects must carry these
						// exact names; any other name hit here does nothing.
						target = hit.transform.gameObject;
						string tName = target.name;
						
						// Every branch below follows one pattern: if the icon's check is showing,
						// hide it and activate that slot's "_Off" part; otherwise show it and
						// activate the "_On" part. For example, clicking Boots_Cap with its check
						// hidden shows the check and activates Boots_Cap_On, which is slot 0.
						if(tName == "Boots_Cap")            
						{   
							// The toggle reads the icon's own "check" child, so the on/off state
							// lives in the scene rather than in this class.
							if(Get_Check_Icon_Active(target))
							{
								// Only the chosen part is set active here; nothing in this class
								// ever deactivates the "_On" or "_Off" parts.
								Check_Icon_Control(target, false);
								returnBootsParts[0].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replaceBootsParts[0].gameObject.SetActive(true);
							}
						}
						else if(tName == "Boots_Foot")          
						{     
							if(Get_Check_Icon_Active(target))
							{
								Check_Icon_Control(target, false);						
								returnBootsParts[1].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replaceBootsParts[1].gameObject.SetActive(true);
							}
						}
						else if(tName == "Boots_Lower")         
						{        
							if(Get_Check_Icon_Active(target))
							{
								Check_Icon_Control(target, false);
								returnBootsParts[2].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replaceBootsParts[2].gameObject.SetActive(true);
							}
						}
						else if(tName == "Boots_Upper")           
						{   
							if(Get_Check_Icon_Active(target))
							{
								Check_Icon_Control(target, false);	
								returnBootsParts[3].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replaceBootsParts[3].gameObject.SetActive(true);
							}
						}
						else if(tName == "Boots_Dress")             
						{   
							if(Get_Check_Icon_Active(target))
							{
								Check_Icon_Control(target, false);	
								returnBootsParts[4].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replaceBootsParts[4].gameObject.SetActive(true);
							}
						}
						else if(tName == "Pritevio_Cap")             
						{      
							if(Get_Check_Icon_Active(target))
							{
								Check_Icon_Control(target, false);
								returnPritevioParts[0].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replacePritevioParts[0].gameObject.SetActive(true);
							}
						}
						else if(tName == "Pritevio_Foot")            
						{    
							if(Get_Check_Icon_Active(target))
							{
								Check_Icon_Control(target, false);
								returnPritevioParts[1].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replacePritevioParts[1].gameObject.SetActive(true);
							}
							
						}
						else if(tName == "Pritevio_Lower")             
						{        
							if(Get_Check_Icon_Active(target))
							{
								Check_Icon_Control(target, false);
								returnPritevioParts[2].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replacePritevioParts[2].gameObject.SetActive(true);
							}
	
						}
						else if(tName == "Pritevio_Upper")               
						{     
							if(Get_Check_Icon_Active(target))
							{
								Check_Icon_Control(target, false);
								returnPritevioParts[3].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replacePritevioParts[3].gameObject.SetActive(true);
							}
						}
						else if(tName == "Pritevio_Dress")
						{     
							if(Get_Check_Icon_Active(target))
							{
								Check_Icon_Control(target, false);
								returnPritevioParts[4].gameObject.SetActive(true);
							}else{
								Check_Icon_Control(target, true);
								replacePritevioParts[4].gameObject.SetActive(true);
							}
						}

					}else{
						// Closing shrinks the planes and icons, then clears the "giftbox" flag and
						// turns the home manager's view effect back on.
						CloseUI_Back();
						homeManager.Set_Open("giftbox", false);
						
						// Pairs with Set_Disable_View_Effect in the open branch, so every open
						// followed by a close restores the effect once.
						homeManager.Set_Enable_View_Effect();
					}

				}else{
					// While closed, clicks are cast from the main camera and only the box mesh
					// reacts.
					if(Physics.Raycast(ray, out hit, 20.0f))
					{
						// A click on the box while paused is ignored.
						if(Time.timeScale == 0)return;
						
						target = hit.transform.gameObject;
						string tName = target.name;

						// Order matters here: the data is refreshed before CreateUI_Icons reads
						// GB1–GB3, so the icons reflect the current episode.
						if(tName == "GiftBoxMesh")
						{
							if (!string.IsNullOrEmpty (episodeName))
								dataMgr.GetEpisodeData (episodeName);

							// Uses the AudioSource on this GameObject; openningSound must be
							// assigned or nothing audible plays.
							audio.PlayOneShot(openningSound);

							// The icons are started before the back planes, but both tween for 0.5
							// s, so they appear together.
							CreateUI_Icons();
							CreateUI_Back();
							// Marks the panel open in the home manager and hides the view effect;
							// CloseUI_Back clears the flag again.
							homeManager.Set_Open("giftbox", true);
							homeManager.Set_Disable_View_Effect();
						}
					}
				}//if
			}
			
		}

		
	}
	
	/// <summary>
	/// Returns whether the icon's direct child named "check" is active. An icon without that child
	/// throws a NullReferenceException.
	/// </summary>
	public virtual bool Get_Check_Icon_Active(GameObject target)
	{
		// The lookup goes through target.gameObject, which is target itself since target is
		// already a GameObject.
		Transform targetCheck = target.gameObject.transform.FindChild("check");
		return targetCheck.gameObject.active;
	}

	/// <summary>
	/// Shows or hides the icon's "check" child; it is the only writer of the state that
	/// Get_Check_Icon_Active reads.
	/// </summary>
	public virtual void Check_Icon_Control(GameObject target, bool b)
	{
		Transform targetCheck = target.gameObject.transform.FindChild("check");
		targetCheck.gameObject.SetActive(b);
	}

	/// <summary>
	/// Sets the open flag and tweens each back plane from wherever it is to its ring slot, growing
	/// it to scale 0.25 over 0.5 s with a bounce.
	/// </summary>
	public virtual void CreateUI_Back()
	{
		// The flag is set before the tweens finish, so the next click already uses the UI ray even
		// while the planes are still moving.
		isOpenBackPlane = true;
		
		// Plane i goes to slot i; with six slots, a seventh plane would index past the end of
		// arrBackPlanePosition.
		for(int i = 0 ; i < backPlane.Length ; i++)
		{
			iTween.MoveTo(backPlane[i].gameObject, (Vector3)arrBackPlanePosition[i], 0.5f);

			// Icons grow to 0.2 in CreateUI_Icons, a little smaller than the 0.25 planes behind
			// them.
			iTween.ScaleTo(backPlane[i].gameObject, iTween.Hash("x",0.25f,"y",0.25f,"z",0.25f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce" ));
		}
	}
	
	/// <summary>
	/// Clears both the home manager flag and the local flag, then shrinks every back plane and
	/// every active icon to scale 0 at the ring centre over 0.5 s.
	/// </summary>
	public virtual void CloseUI_Back()
	{
		// Update's no-hit branch sets this same flag again right after calling here, so the flag
		// ends up false either way.
		homeManager.Set_Open("giftbox", false);
		isOpenBackPlane = false;

		for(int i = 0 ; i < backPlane.Length ; i++)
		{
			// All planes collapse to one point at z 10, which is also the point CreateUI_Back
			// starts them from on the next open.
			iTween.MoveTo(backPlane[i].gameObject, baseBackPlanePosition, 0.5f);
			
			// The close tween uses linear easing, while opening uses easeOutBounce.
			iTween.ScaleTo(backPlane[i].gameObject, iTween.Hash("x",0f,"y",0f,"z",0f, "time",0.5f, "delay", 0, "easetype", "linear" ));
		}

		// Only icons that CreateUI_Icons activated are tweened. They are shrunk to zero scale but
		// stay active, and their check children keep their state for the next open.
		foreach(GameObject cap in capGiftObject)
		{
			// The five loops differ only in which gift array they walk; each sends active icons to
			// baseIconPosition at z 5.
			if(cap.active)
			{
				iTween.MoveTo(cap.gameObject, baseIconPosition, 0.5f);
				
				iTween.ScaleTo(cap.gameObject, iTween.Hash("x",0f,"y",0f,"z",0f, "time",0.5f, "delay", 0, "easetype", "linear" ));
			}
		}
		
		foreach(GameObject foot in footGiftObject)
		{
			if(foot.active)
			{
				iTween.MoveTo(foot.gameObject, baseIconPosition, 0.5f);
				
				iTween.ScaleTo(foot.gameObject, iTween.Hash("x",0f,"y",0f,"z",0f, "time", 0.5f, "delay", 0, "easetype", "linear" ));
			}
		}
		
		foreach(GameObject lower in lowerGiftObject)
		{
			if(lower.active)
			{
				iTween.MoveTo(lower.gameObject, baseIconPosition, 0.5f);
				
				iTween.ScaleTo(lower.gameObject, iTween.Hash("x",0f,"y",0f,"z",0f, "time",0.5f, "delay", 0, "easetype", "linear" ));
			}
		}
		
		foreach(GameObject upper in upperGiftObject)
		{
			if(upper.active)
			{
				iTween.MoveTo(upper.gameObject, baseIconPosition, 0.5f);
				
				iTween.ScaleTo(upper.gameObject, iTween.Hash("x",0f,"y",0f,"z",0f, "time",0.5f, "delay", 0, "easetype", "linear" ));
			}
		}
		
		foreach(GameObject dress in dressGiftObject)
		{
			if(dress.active)
			{
				iTween.MoveTo(dress.gameObject, baseIconPosition, 0.5f);
				
				iTween.ScaleTo(dress.gameObject, iTween.Hash("x",0f,"y",0f,"z",0f, "time",0.5f, "delay", 0, "easetype", "linear" ));
			}
		}

	}
	
	/// <summary>
	/// Reads GB1, GB2 and GB3 in turn. Each value above zero picks one gift type by number (1 cap,
	/// 2 foot, 3 lower, 4 upper, 5 dress) and shows both objects of that type in a pair of opposite
	/// ring slots. Values of 0 or less, or above 5, show nothing for that box.
	/// </summary>
	public virtual void CreateUI_Icons()
	{
		// Box 1 uses slots 0 and 3, which are the top and bottom of the ring.
		int giftBox_01 = dataMgr.GB1;          
		
		if(giftBox_01 > 0)  
		{
			int giftNum = dataMgr.GB1;
			
			// Each case activates element 0 and element 1 of one gift array, starts a 0.5 s move
			// to its slot, sets its depth, and starts a bounce scale to 0.2.
			switch(giftNum)
			{
			    // For example, GB1 = 1 activates capGiftObject[0], sending it to the top slot at
			    // (-9.2, -203.3, 5), and capGiftObject[1], sending it to the bottom slot at (-9.2,
			    // -208.4, 5).
			    case 1:
					capGiftObject[0].SetActive(true);
					iTween.MoveTo(capGiftObject[0].gameObject, (Vector3)arrIconPosition[0], 0.5f);

					// posZ and pos are declared in case 1 but belong to the whole switch block,
					// which is why the later cases assign them without declaring them.
					float posZ = 0;
					Vector3 pos = capGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					capGiftObject[0].gameObject.transform.position = pos;
			        // Sets the icon's current z to 0 right after the move is requested; the target
			        // slot itself carries z 5.
			        iTween.ScaleTo(capGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));

					// The second object of the pair goes to the slot three positions on, directly
					// across the ring.
					capGiftObject[1].SetActive(true);
					iTween.MoveTo(capGiftObject[1].gameObject, (Vector3)arrIconPosition[3], 0.5f);

					posZ = 0;
					pos = capGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					capGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(capGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
					
   			    // Same steps as case 1 with the foot gift objects in the same two slots.
   			    case 2:
					footGiftObject[0].SetActive(true);
					iTween.MoveTo(footGiftObject[0].gameObject, (Vector3)arrIconPosition[0], 0.5f);

					posZ = 0;
					pos = footGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					footGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(footGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					footGiftObject[1].SetActive(true);
					iTween.MoveTo(footGiftObject[1].gameObject, (Vector3)arrIconPosition[3], 0.5f);

					posZ = 0;
					pos = footGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					footGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(footGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
					
   				case 3:
					lowerGiftObject[0].SetActive(true);
					iTween.MoveTo(lowerGiftObject[0].gameObject, (Vector3)arrIconPosition[0], 0.5f);

					posZ = 0;
					pos = lowerGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					lowerGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(lowerGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					lowerGiftObject[1].SetActive(true);
					iTween.MoveTo(lowerGiftObject[1].gameObject, (Vector3)arrIconPosition[3], 0.5f);

					posZ = 0;
					pos = lowerGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					lowerGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(lowerGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
					
				case 4:
					upperGiftObject[0].SetActive(true);
					iTween.MoveTo(upperGiftObject[0].gameObject, (Vector3)arrIconPosition[0], 0.5f);

					posZ = 0;
					pos = upperGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					upperGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(upperGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					upperGiftObject[1].SetActive(true);
					iTween.MoveTo(upperGiftObject[1].gameObject, (Vector3)arrIconPosition[3], 0.5f);

					posZ = 0;
					pos = upperGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					upperGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(upperGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
						
				case 5:
					dressGiftObject[0].SetActive(true);
					iTween.MoveTo(dressGiftObject[0].gameObject, (Vector3)arrIconPosition[0], 0.5f);

					posZ = 0;
					pos = dressGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					dressGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(dressGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					dressGiftObject[1].SetActive(true);
					iTween.MoveTo(dressGiftObject[1].gameObject, (Vector3)arrIconPosition[3], 0.5f);

					posZ = 0;
					pos = dressGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					dressGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(dressGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
				
				// Gift numbers outside 1–5 leave box 1's slots empty without raising an error.
				default:
				break;
			}
		}

		//box_2
		int giftBox_02 = dataMgr.GB2;          
		
		// Box 2 repeats box 1's switch but uses slots 1 and 4, the upper-right and lower-left. If
		// two boxes hold the same gift number, the same two objects are sent to both slot pairs,
		// because both boxes index the same arrays.
		if(giftBox_02 > 0)  
		{
			int giftNum = dataMgr.GB2;
			
			switch(giftNum)
			{
			    case 1:
					capGiftObject[0].SetActive(true);
					// For example, GB2 = 1 sends capGiftObject[0] to (-6.75, -204.65, 5) and
					// capGiftObject[1] to (-11.65, -207.2, 5).
					iTween.MoveTo(capGiftObject[0].gameObject, (Vector3)arrIconPosition[1], 0.5f);

					float posZ = 0;
					Vector3 pos = capGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					capGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(capGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));

					capGiftObject[1].SetActive(true);
					iTween.MoveTo(capGiftObject[1].gameObject, (Vector3)arrIconPosition[4], 0.5f);

					posZ = 0;
					pos = capGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					capGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(capGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
					
   			    case 2:
					footGiftObject[0].SetActive(true);
					iTween.MoveTo(footGiftObject[0].gameObject, (Vector3)arrIconPosition[1], 0.5f);

					posZ = 0;
					pos = footGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					footGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(footGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					footGiftObject[1].SetActive(true);
					iTween.MoveTo(footGiftObject[1].gameObject, (Vector3)arrIconPosition[4], 0.5f);

					posZ = 0;
					pos = footGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					footGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(footGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
					
   				case 3:
					lowerGiftObject[0].SetActive(true);
					iTween.MoveTo(lowerGiftObject[0].gameObject, (Vector3)arrIconPosition[1], 0.5f);

					posZ = 0;
					pos = lowerGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					lowerGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(lowerGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					lowerGiftObject[1].SetActive(true);
					iTween.MoveTo(lowerGiftObject[1].gameObject, (Vector3)arrIconPosition[4], 0.5f);

					posZ = 0;
					pos = lowerGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					lowerGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(lowerGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
					
				case 4:
					upperGiftObject[0].SetActive(true);
					iTween.MoveTo(upperGiftObject[0].gameObject, (Vector3)arrIconPosition[1], 0.5f);

					posZ = 0;
					pos = upperGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					upperGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(upperGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					upperGiftObject[1].SetActive(true);
					iTween.MoveTo(upperGiftObject[1].gameObject, (Vector3)arrIconPosition[4], 0.5f);

					posZ = 0;
					pos = upperGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					upperGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(upperGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
						
				case 5:
					dressGiftObject[0].SetActive(true);
					iTween.MoveTo(dressGiftObject[0].gameObject, (Vector3)arrIconPosition[1], 0.5f);
					
					posZ = 0;
					pos = dressGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					dressGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(dressGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					dressGiftObject[1].SetActive(true);
					iTween.MoveTo(dressGiftObject[1].gameObject, (Vector3)arrIconPosition[4], 0.5f);

					posZ = 0;
					pos = dressGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					dressGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(dressGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
				
				default:
				break;
			}
		}

		//box_3
		int giftBox_03 = dataMgr.GB3;          
		
		// Box 3 uses the remaining pair, slots 2 and 5, the lower-right and upper-left, so three
		// boxes with different gifts fill all six ring slots.
		if(giftBox_03 > 0)  
		{
			int giftNum = dataMgr.GB3;
			
			switch(giftNum)
			{
			    case 1:
					capGiftObject[0].SetActive(true);
					// For example, GB3 = 1 sends capGiftObject[0] to (-6.75, -207.2, 5).
					iTween.MoveTo(capGiftObject[0].gameObject, (Vector3)arrIconPosition[2], 0.5f);

					float posZ = 0;
					Vector3 pos = capGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					capGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(capGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));

					capGiftObject[1].SetActive(true);
					// Slot 5 at (-11.65, -204.65, 5) mirrors slot 2 across the ring centre.
					iTween.MoveTo(capGiftObject[1].gameObject, (Vector3)arrIconPosition[5], 0.5f);

					posZ = 0;
					pos = capGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					capGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(capGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
					
   			    case 2:
					footGiftObject[0].SetActive(true);
					iTween.MoveTo(footGiftObject[0].gameObject, (Vector3)arrIconPosition[2], 0.5f);

					posZ = 0;
					pos = footGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					footGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(footGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					footGiftObject[1].SetActive(true);
					iTween.MoveTo(footGiftObject[1].gameObject, (Vector3)arrIconPosition[5], 0.5f);

					posZ = 0;
					pos = footGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					footGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(footGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
					
   				case 3:
					lowerGiftObject[0].SetActive(true);
					iTween.MoveTo(lowerGiftObject[0].gameObject, (Vector3)arrIconPosition[2], 0.5f);

					posZ = 0;
					pos = lowerGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					lowerGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(lowerGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					lowerGiftObject[1].SetActive(true);
					iTween.MoveTo(lowerGiftObject[1].gameObject, (Vector3)arrIconPosition[5], 0.5f);

					posZ = 0;
					pos = lowerGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					lowerGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(lowerGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
					
				case 4:
					upperGiftObject[0].SetActive(true);
					iTween.MoveTo(upperGiftObject[0].gameObject, (Vector3)arrIconPosition[2], 0.5f);

					posZ = 0;
					pos = upperGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					upperGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(upperGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					upperGiftObject[1].SetActive(true);
					iTween.MoveTo(upperGiftObject[1].gameObject, (Vector3)arrIconPosition[5], 0.5f);

					posZ = 0;
					pos = upperGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					upperGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(upperGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
						
				case 5:
					dressGiftObject[0].SetActive(true);
					iTween.MoveTo(dressGiftObject[0].gameObject, (Vector3)arrIconPosition[2], 0.5f);


					posZ = 0;
					pos = dressGiftObject[0].gameObject.transform.position;
					pos.z = posZ;
					dressGiftObject[0].gameObject.transform.position = pos;
			        iTween.ScaleTo(dressGiftObject[0].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
					
					dressGiftObject[1].SetActive(true);
					iTween.MoveTo(dressGiftObject[1].gameObject, (Vector3)arrIconPosition[5], 0.5f);

					posZ = 0;
					pos = dressGiftObject[1].gameObject.transform.position;
					pos.z = posZ;
					dressGiftObject[1].gameObject.transform.position = pos;
			        iTween.ScaleTo(dressGiftObject[1].gameObject, iTween.Hash("x", 0.2f , "y", 0.2f, "z", 0.2f, "time", 0.5f, "delay", 0, "easetype", "easeOutBounce"));
				break;
				
				// As with the other boxes, an unmatched GB3 value adds no icons.
				default:
				break;
			}
		}

	}
}
