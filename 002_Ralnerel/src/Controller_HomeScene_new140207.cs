/*
 * Sets up the home scene when it loads and handles taps on it. Start first shows one of two
 * entrance objects, chosen by a stored PlayerPrefs value. If an object tagged AppMgr carries a
 * Mgr_Episode, Start then shows, tints or hides the collection items, their colliders and the star
 * pocket according to that manager's collection and chapter flags. Update raycasts each mouse
 * press and starts either the star-world zoom-in or the exit cutscene; is_Open_Star and
 * is_Open_Door ensure only one of these can start. Other objects drive the rest through public
 * methods: GoToHomeWorld returns from the star world, the touch-switch setters gate input, and
 * Set_Open and Get_Open expose the two flags by a string key.
 */
using UnityEngine;
using System.Collections;

public class Controller_HomeScene_new140207 : MonoBehaviour {
	// GameObject.
	public string episodeName;
	/// <summary>
	/// Shared by every raycast in InputListener and read only right after Physics.Raycast has
	/// filled it.
	/// </summary>
	private RaycastHit hit;
	/// <summary>
	/// Gates InputListener so that taps are ignored while it is false; Start sets it true, and
	/// Set_On_Touch_Switch and Set_Off_Touch_Switch change it together with touch_Effect.
	/// </summary>
	private bool onTouch_Switch;
	/// <summary>
	/// While either this flag or is_Open_Star is true, taps on the star box and the door do
	/// nothing, so the two transitions cannot overlap; GoToHomeWorld clears is_Open_Star, and in
	/// this class is_Open_Door is cleared only through Set_Open.
	/// </summary>
	private bool is_Open_Door;
	private bool is_Open_Star;
	public Mgr_Episode mgr_Episode;
	public GameObject obj_HomeWorld;
	public GameObject obj_StarWorld;
	public GameObject obj_CutScenes;
	// Transforms.
	public GameObject Enter_FromStarWorld;
	public GameObject Enter_FromChapter;
	public GameObject cutscene_ZoomOutStar;
	public GameObject cutscene_ZoomInStar;
	public GameObject cutscene_GoToIntro;
	public GameObject texture_StarPocket;
	public GameObject effect_StarPocket;
	/// <summary>
	/// Paired by position with obj_ColliderCollections and mgr_Episode.checkSuccessCollections:
	/// element i of each array is tinted or re-enabled according to entry i.
	/// </summary>
	public GameObject[] obj_Collections;
	public GameObject[] obj_ColliderCollections;
	public GameObject Enter_StarBox;
	public GameObject touch_Effect;
	public Camera targetCamera;
	public GameObject cutscene_Out;
	
	/// <summary>
	/// Runs as a coroutine so that the collection branches can wait before re-enabling colliders;
	/// the flags are reset first, so taps work while it is waiting.
	/// </summary>
	IEnumerator Start(){
		onTouch_Switch = true;
		is_Open_Star = false;
		is_Open_Door = false;
		// A stored value of 999 or more selects the star-world entrance and any lower value
		// selects the chapter entrance; only the branches that play the zoom-out cutscene reset
		// the value to 0.
		if(PlayerPrefs.GetInt("Return Level1 Episode Index")>=999){
			Enter_FromStarWorld.SetActive(true);
		}
		else{
			Enter_FromChapter.SetActive(true);	
		}
		
		// 享좔팔홍蕨끝.
		GameObject obj_Episode = GameObject.FindWithTag("AppMgr");
		if( obj_Episode!=null ){
			mgr_Episode = obj_Episode.GetComponent<Mgr_Episode>();
		}
		if(mgr_Episode!=null){
			// In collection mode the branches are tried in order: a finished collection, then a
			// chapter completed but not yet marked clear, then an already cleared chapter, then
			// none of these.
			if(mgr_Episode.bCollectionMode){
				// 羚巾踞놓쇌.
				if(mgr_Episode.CheckSuccessCollection()){
					// 꿴璂냥묘.
					int i=0;
					// Shows every item and tints the completed ones light grey (0.8), leaving the
					// others in their material colour; i walks checkSuccessCollections in step
					// with obj_Collections.
					foreach(GameObject collection in obj_Collections){
						collection.SetActive(true);	
						if(mgr_Episode.checkSuccessCollections[i]){
							Color tempColor = collection.renderer.material.color;
							tempColor.r = 0.8f;
							tempColor.g = 0.8f;
							tempColor.b = 0.8f;
							tempColor.a = 1.0f;
							collection.renderer.material.color = tempColor;
						}
						i++;
					}
					// Colliders stay off during the wait below so that items cannot be tapped;
					// after 20 seconds only the colliders whose entry is true are switched back
					// on.
					foreach(GameObject collider in obj_ColliderCollections){
						collider.SetActive(false);	
					}
					if(texture_StarPocket!=null){
						texture_StarPocket.SetActive(true);
					}
					yield return new WaitForSeconds(20.0f);
					i=0;
					foreach(GameObject collider in obj_ColliderCollections){
						if(mgr_Episode.checkSuccessCollections[i]){
							collider.SetActive(true);
						}
						i++;
					}
				}
				else if(mgr_Episode.CheckSuccessChapter()&&!mgr_Episode.bClearChapter){
					// 寮홍囹냥묘.
					foreach(GameObject collection in obj_Collections){
						// On a chapter that has just been completed, every item is shown and
						// painted black, whatever checkSuccessCollections holds.
						collection.SetActive(true);	
						Color tempColor = collection.renderer.material.color;
						tempColor.r = 0.0f;
						tempColor.g = 0.0f;
						tempColor.b = 0.0f;
						tempColor.a = 1.0f;
						collection.renderer.material.color = tempColor;
					}
					foreach(GameObject collider in obj_ColliderCollections){
						collider.SetActive(false);	
					}
					if(texture_StarPocket!=null){
						texture_StarPocket.SetActive(true);
					}
					// Marking the chapter clear and resetting its success state makes the next
					// Start take the bClearChapter branch instead of this one.
					mgr_Episode.bClearChapter = true;
					mgr_Episode.ResetSuccessChapter();
				}
				else if(mgr_Episode.bClearChapter){
					// 脖浬넜夠.
					int i=0;
					foreach(GameObject collection in obj_Collections){
						// Completed items become grey (0.8) and the rest become black, so the
						// player can see which items remain.
						collection.SetActive(true);	
						if(mgr_Episode.checkSuccessCollections[i]){
							Color tempColor = collection.renderer.material.color;
							tempColor.r = 0.8f;
							tempColor.g = 0.8f;
							tempColor.b = 0.8f;
							tempColor.a = 1.0f;
							collection.renderer.material.color = tempColor;
						}
						else{
							Color tempColor = collection.renderer.material.color;
							tempColor.r = 0.0f;
							tempColor.g = 0.0f;
							tempColor.b = 0.0f;
							tempColor.a = 1.0f;
							collection.renderer.material.color = tempColor;
						}
						i++;
					}
					foreach(GameObject collider in obj_ColliderCollections){
						collider.SetActive(false);	
					}
					if(texture_StarPocket!=null){
						texture_StarPocket.SetActive(true);
					}
					if(mgr_Episode.CheckSuccessChapter()){
						// 쇱꿴離빈였ힸ寮홍槨젯菱땡쀼망 ResetSuccessChapter().
						mgr_Episode.ResetSuccessChapter();	
					}
					
					// This branch waits 31 seconds, compared with 20 in the finished-collection
					// branch, before re-enabling the colliders of completed items.
					yield return new WaitForSeconds(31f);
					i=0;
					foreach(GameObject collider in obj_ColliderCollections){
						if(mgr_Episode.checkSuccessCollections[i]){
							collider.SetActive(true);
						}
						i++;
					}
					
					// 흼늚죗놓迦捺槨 COLLECTION 句口棍淚藤속。
					if(!mgr_Episode.bMeetFriend && mgr_Episode.CheckNothingCollection()){
						EnterFriend();
					}
				}
				else {
					// When there is no finished collection and no cleared chapter, a value of 999
					// or more plays the zoom-out cutscene and resets the value to 0, so the next
					// load uses the chapter entrance; otherwise all items, colliders and the star
					// pocket are hidden.
					if(PlayerPrefs.GetInt("Return Level1 Episode Index")>=999){
						cutscene_ZoomOutStar.SetActive(true);
						PlayerPrefs.SetInt("Return Level1 Episode Index",0);
					}
					else{
						// 014 껸呢륩蛟。境넜
						foreach(GameObject collection in obj_Collections){
							collection.SetActive(false);	
						}
						foreach(GameObject collider in obj_ColliderCollections){
							collider.SetActive(false);	
						}
						if(texture_StarPocket!=null){
							texture_StarPocket.SetActive(false);
						}
					}
				}
			}
			else {
				// Outside collection mode only the star pocket is switched; items and colliders
				// keep whatever state the scene gives them.
				if(mgr_Episode.CheckSuccessChapter()&&!mgr_Episode.bClearChapter){
					// 寮홍囹냥묘.
					Debug.Log("mgr_Episode.CheckSuccessChapter");
					if(texture_StarPocket!=null){
						texture_StarPocket.SetActive(true);
					}
					mgr_Episode.bClearChapter = true;
					Debug.Log("mgr_Episode.bClearChapter = "+mgr_Episode.bClearChapter);
					mgr_Episode.ResetSuccessChapter();
				}
				else if(mgr_Episode.bClearChapter){
					// 寮홍囹묩안혼.
					if(texture_StarPocket!=null){
						texture_StarPocket.SetActive(true);
					}
					if(mgr_Episode.CheckSuccessChapter()){
						// 쇱꿴離빈였ힸ寮홍槨젯菱땡쀼망 ResetSuccessChapter().
						mgr_Episode.ResetSuccessChapter();	
					}
				}
				else{
					if(PlayerPrefs.GetInt("Return Level1 Episode Index")>=999){
						cutscene_ZoomOutStar.SetActive(true);
						PlayerPrefs.SetInt("Return Level1 Episode Index",0);
					}
					else{
						// 014 껸呢륩蛟。境넜
						if(texture_StarPocket!=null){
							texture_StarPocket.SetActive(false);
						}
					}
				}
			}
		}
		else {
			// Without a manager, the same fallback runs as in the last collection branch.
			if(PlayerPrefs.GetInt("Return Level1 Episode Index")>=999){
				cutscene_ZoomOutStar.SetActive(true);
				PlayerPrefs.SetInt("Return Level1 Episode Index",0);
			}
			else{
				// 014 껸呢륩蛟。境넜
				foreach(GameObject collection in obj_Collections){
					collection.SetActive(false);	
				}
				foreach(GameObject collider in obj_ColliderCollections){
					collider.SetActive(false);	
				}
				if(texture_StarPocket!=null){
					texture_StarPocket.SetActive(false);
				}
			}
		}
	}
	
	void Update () {
		InputListener();	
	}
	
	void InputListener(){
		// Only the frame of the press counts, and only while onTouch_Switch is on; Physics.Raycast
		// reports the nearest collider within 100 units.
		if( Input.GetMouseButtonDown(0) && onTouch_Switch ){
			Debug.Log("Input.GetMouseButtonDown(0) && onTouch_Switch");
			var ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100)){
				Debug.Log("hit.transform.gameObject.name = "+hit.transform.gameObject.name);
				// The pause check comes after the raycast, so while timeScale is 0 the hit name is
				// still logged but nothing else happens.
				if(Time.timeScale==0){
					return;
				}
				// Taps are routed by GameObject name, so these scene objects must keep exactly
				// these names; any other name does nothing.
				switch(hit.transform.gameObject.name){
				case "Enter_StarBox":
					Debug.Log("DLA_item_star_pocket");	
					// Both flags must be clear; setting is_Open_Star blocks further star and door
					// taps until GoToHomeWorld or Set_Open clears it.
					if(!is_Open_Star && !is_Open_Door){
						Set_Disable_touch_Effect();
						is_Open_Star = true;
						GoToStarWorld();
					}						
					break;
				case "CheckBox_Door":
				case "homestart_door":
					Debug.Log("homestart_door");
					if(!is_Open_Star && !is_Open_Door){
						Set_Disable_touch_Effect();
						is_Open_Door = true;
						cutscene_Out.SetActive(true);
					}						
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Turns input back on and shows touch_Effect; Set_Off_Touch_Switch does the reverse.
	/// </summary>
	public void Set_On_Touch_Switch(){
		touch_Effect.SetActive(true);
		onTouch_Switch = true;	
	}
	
	public void Set_Off_Touch_Switch(){
		touch_Effect.SetActive(false);
		onTouch_Switch = false;
	}
	
	public bool Get_Touch_Switch(){
		return onTouch_Switch;	
	}
	
	public void Set_Enable_touch_Effect(){
		touch_Effect.SetActive(true);
	}
	
	public void Set_Disable_touch_Effect(){
		touch_Effect.SetActive(false);	
	}
	
	/// <summary>
	/// Unknown keys are ignored here, and Get_Open returns false for them.
	/// </summary>
	public void Set_Open(string s, bool b){
		switch(s){
		case "door":
			is_Open_Door = b;
			break;
		case "star":
			is_Open_Star = b;
			break;
		}
	}
	
	public bool Get_Open(string s){
		switch(s){
		case "star":
			return is_Open_Star;
		case "door":
			return is_Open_Door;
		}
		return false;
	}
	
	
	/// <summary>
	/// Shows the home world and the cutscene holder, hides the star world, and restarts the
	/// zoom-out cutscene through a Restart message that is allowed to have no receiver.
	/// </summary>
	public void GoToHomeWorld(){
		obj_HomeWorld.SetActive(true);
		obj_StarWorld.SetActive(false);
		obj_CutScenes.SetActive(true);
		cutscene_ZoomOutStar.SetActive(true);
		cutscene_ZoomOutStar.SendMessage("Restart",SendMessageOptions.DontRequireReceiver);
		if(mgr_Episode!=null){
			// After a chapter clear in collection mode, with no collection yet and the friend not
			// yet met, marks the friend as met.
			if(mgr_Episode.bCollectionMode && mgr_Episode.bClearChapter && !mgr_Episode.bMeetFriend && mgr_Episode.CheckNothingCollection()){
				EnterFriend();
			}
			// bFirstStarWorld makes the intro cutscene play only on the first return after a
			// chapter clear.
			if(mgr_Episode.bClearChapter && !mgr_Episode.bFirstStarWorld){
				mgr_Episode.bFirstStarWorld = true;
				cutscene_GoToIntro.SetActive(true);
				cutscene_GoToIntro.SendMessage("Restart",SendMessageOptions.DontRequireReceiver);		
			}
		}
		is_Open_Star = false;
		// touch_Effect reappears 2 seconds later; onTouch_Switch is left unchanged here.
		Invoke("Set_Enable_touch_Effect",2.0f);
	}
	
	void EnterFriend(){
		if(mgr_Episode!=null){
			mgr_Episode.bMeetFriend = true;
		}
	}
	
	public void GoToStarWorld(){
		Debug.Log("GoToStarWorld();");
		cutscene_ZoomInStar.SetActive(true);
		cutscene_ZoomInStar.SendMessage("Restart",SendMessageOptions.DontRequireReceiver);
		effect_StarPocket.SetActive(false);
	}
	
	/// <summary>
	/// Stores the current scene's build index under the key that Start reads; an index of 999 or
	/// more would make Start choose the star-world entrance.
	/// </summary>
	public void Set_ReturnEpisodeIndexNumber(){
		PlayerPrefs.SetInt("Return Level1 Episode Index",Application.loadedLevel);
	}
	
	/// <summary>
	/// Stores 1 under the key named by episodeName and shows the star box, which InputListener
	/// recognises by its name.
	/// </summary>
	public void Get_Star(){
		PlayerPrefs.SetInt(episodeName,1);
		Enter_StarBox.SetActive(true);
	}
}
