/*
 * Sets up the home scene and handles taps on it. Start runs as a coroutine. It reads the state of
 * the episode manager found by the AppMgr tag, and picks one of four enter-home cutscenes. In
 * collection mode it also tints the collection items, then re-enables the colliders of the
 * collected ones after a delay. Each frame, InputListener raycasts a tap and dispatches on the
 * name of the hit object. The is_Open flags stop the star, door and letter actions from
 * overlapping. Other objects clear these flags through Set_Open, Set_Letter_Open or GoToHomeWorld.
 */
using UnityEngine;
using System.Collections;

public class Controller_HomeScene : MonoBehaviour 
{
	public string episodeName;
	public Mgr_Episode mgr_Episode;

	public GameObject letterBox_Controller;
	public GameObject letter;

	//Worlds GameObjects
	public GameObject obj_HomeWorld;
	public GameObject obj_StarWorld;
	public GameObject obj_CutScenes;

	public GameObject scene_startDeliveryDuck;
	public GameObject cutscene_Type0_EnterHome;
	public GameObject cutscene_Type1_EnterHome;
	public GameObject cutscene_Type2_EnterHome;
	public GameObject cutscene_Type3_EnterHome;
	public GameObject cutscene_EnterFriend;

	public GameObject cutscene_ZoomOutStar;
	public GameObject cutscene_ZoomInStar;
	public GameObject cutscene_GoToIntro;

	public GameObject texture_StarPocket;
	public GameObject effect_StarPocket;

	public GameObject[] obj_Collections;	
	public GameObject[] obj_ColliderCollections;	

	public GameObject starRoom_Star;
	public GameObject touch_Effect;
	/// <summary>
	/// Reused by Physics.Raycast in InputListener to carry the tapped object.
	/// </summary>
	private RaycastHit hit;

	public Camera targetCamera;

	/// <summary>
	/// When false, InputListener ignores taps. Set_On_Touch_Switch and Set_Off_Touch_Switch change
	/// it together with the touch effect.
	/// </summary>
	private bool onTouch_Switch;

	/// <summary>
	/// Door and star each block the other and block themselves, the door also blocks the letter,
	/// and an open letter blocks every tap.
	/// </summary>
	private bool is_Open_Door;
	private bool is_Open_Letter;
	private bool is_Open_Star;

	public GameObject cutscene_Out;

	// Use this for initialization
	IEnumerator Start () 
	{
		onTouch_Switch = true;
		is_Open_Star = false;
		is_Open_Door = false;
		is_Open_Letter = false;
		
		if(touch_Effect == null)
		{
			touch_Effect = (GameObject)Instantiate(Resources.Load("SceneDynamicData/Touch_Effects_Camera", typeof(GameObject)));
		}

		if(cutscene_Out == null)
		{
			// Assumes a root object named CutScenes with a child Cutscene_WaitOut when no
			// cutscene_Out is assigned in the inspector.
			GameObject cutscene= GameObject.Find("/CutScenes");
			Transform cutsceneTrans = cutscene.transform.FindChild("Cutscene_WaitOut");
			cutscene_Out = cutsceneTrans.gameObject;
		}

		if(targetCamera == null)
		{
			targetCamera = Camera.main;
		}
		

		if(starRoom_Star != null)
		{
			// The saved value 1 shows the star and 0 hides it. Any other value leaves the star as
			// it is. The first run saves 0.
			if(PlayerPrefs.HasKey(episodeName))
			{
				switch(PlayerPrefs.GetInt(episodeName))
				{
					case 0:
						starRoom_Star.SetActive(false);
					break;
					case 1:
						starRoom_Star.SetActive(true);
					break;
				}
			}
			else
			{
				PlayerPrefs.SetInt(episodeName, 0);
				starRoom_Star.SetActive(false);
			}
		}


		//if mode is EpisodeCollectionMode,
		//we need read data of checkbox. 
		GameObject obj_Episode = GameObject.FindWithTag("AppMgr");
		// A manager found by tag replaces the inspector value. If none is found, the inspector
		// value is kept.
		if(obj_Episode != null)
		{
			mgr_Episode = obj_Episode.GetComponent<Mgr_Episode>();
		}
		
		if(mgr_Episode != null)
		{
			if(mgr_Episode.bCollectionMode)
			{
				//Change Collection
				if(mgr_Episode.CheckSuccessCollection())
				{
					// Walks checkSuccessCollections in parallel with obj_Collections, so that
					// array needs at least as many entries.
					int _collectionNum = 0;
					foreach(GameObject collection in obj_Collections)
					{
						collection.SetActive(true);		
						if(mgr_Episode.checkSuccessCollections[_collectionNum])
						{
							// Collected items become opaque light grey (0.8). Uncollected ones
							// keep their material colour in this branch.
							Color tempColor = collection.renderer.material.color;
							tempColor.r = 0.8f;
							tempColor.g = 0.8f;
							tempColor.b = 0.8f;
							tempColor.a = 1.0f;

							collection.renderer.material.color = tempColor;
						}					
						
						_collectionNum++;
					}
					

					// Colliders are off while the cutscene plays. After the wait, only colliders
					// whose index is marked collected come back.
					foreach(GameObject collider in obj_ColliderCollections)
					{
						collider.SetActive(false);
					}

					cutscene_Type3_EnterHome.SetActive(true);

					if(texture_StarPocket != null)
					{
						texture_StarPocket.SetActive(true);
					}

					yield return new WaitForSeconds(20f);

					_collectionNum = 0;
					foreach(GameObject collider in obj_ColliderCollections)
					{
						if(mgr_Episode.checkSuccessCollections[_collectionNum])
						{
							collider.SetActive(true);
						}			
						
						_collectionNum++;
					}
				}
				else if(mgr_Episode.CheckSuccessChapter() && !mgr_Episode.bClearChapter)
				{
					// The chapter has just been cleared for the first time in collection mode, so
					// every item is shown black.
					foreach(GameObject collection in obj_Collections)
					{
						collection.SetActive(true);		
						Color tempColor = collection.renderer.material.color;
						tempColor.r = 0f;
						tempColor.g = 0f;
						tempColor.b = 0f;
						tempColor.a = 1.0f;

						collection.renderer.material.color = tempColor;
					}

					foreach(GameObject collider in obj_ColliderCollections)
					{
						collider.SetActive(false);
					}

					cutscene_Type1_EnterHome.SetActive(true);
					if(texture_StarPocket != null)
					{
						texture_StarPocket.SetActive(true);
					}

					// Marks the chapter cleared and resets its success state, so the next Start
					// takes the bClearChapter branch.
					mgr_Episode.bClearChapter = true;
					mgr_Episode.ResetSuccessChapter();
				}
				else if(mgr_Episode.bClearChapter)
				{
					// Collected items turn grey (0.8) and uncollected ones black, so the player
					// sees which are still missing.
					int _collectionNum = 0;
					foreach(GameObject collection in obj_Collections)
					{
						collection.SetActive(true);
						if(mgr_Episode.checkSuccessCollections[_collectionNum])
						{
							Color tempColor = collection.renderer.material.color;
							tempColor.r = 0.8f;
							tempColor.g = 0.8f;
							tempColor.b = 0.8f;
							tempColor.a = 1.0f;

							collection.renderer.material.color = tempColor;
						}
						else
						{
							Color tempColor = collection.renderer.material.color;
							tempColor.r = 0f;
							tempColor.g = 0f;
							tempColor.b = 0f;
							tempColor.a = 1.0f;
							
							collection.renderer.material.color = tempColor;
						}		
						
						_collectionNum++;
					}

					foreach(GameObject collider in obj_ColliderCollections)
					{
						collider.SetActive(false);
					}

					cutscene_Type2_EnterHome.SetActive(true);
					if(texture_StarPocket != null)
					{
						texture_StarPocket.SetActive(true);
					}
					if(mgr_Episode.CheckSuccessChapter())
					{
						mgr_Episode.ResetSuccessChapter();
					}

					yield return new WaitForSeconds(31f);
					
					_collectionNum = 0;
					foreach(GameObject collider in obj_ColliderCollections)
					{
						if(mgr_Episode.checkSuccessCollections[_collectionNum])
						{
							collider.SetActive(true);
						}			
						
						_collectionNum++;
					}
					// The friend cutscene runs only once, when nothing has been collected, because
					// EnterFriend sets bMeetFriend.
					if(!mgr_Episode.bMeetFriend && mgr_Episode.CheckNothingCollection())
					{
						EnterFriend();
					}
				}
				else
				{
					cutscene_Type0_EnterHome.SetActive(true);
					if(texture_StarPocket != null)
					{
						texture_StarPocket.SetActive(false);
					}
				}
			}
			else
			{
				// Outside collection mode the same cutscene choice is made, without tinting items
				// or touching colliders.
				if(mgr_Episode.CheckSuccessChapter() && !mgr_Episode.bClearChapter)
				{
					Debug.Log("mgr_Episode.CheckSuccessChapter");
					cutscene_Type1_EnterHome.SetActive(true);
					if(texture_StarPocket != null)
					{
						texture_StarPocket.SetActive(true);
					}

					mgr_Episode.bClearChapter = true;
					Debug.Log("mgr_Episode.bClearChapter = " + mgr_Episode.bClearChapter);
					mgr_Episode.ResetSuccessChapter();
				}
				else if(mgr_Episode.bClearChapter)
				{
					cutscene_Type2_EnterHome.SetActive(true);
					if(texture_StarPocket != null)
					{
						texture_StarPocket.SetActive(true);
					}

					if(mgr_Episode.CheckSuccessChapter())
					{
						mgr_Episode.ResetSuccessChapter();
					}
				}
				else
				{
					cutscene_Type0_EnterHome.SetActive(true);
					if(texture_StarPocket != null)
					{
						texture_StarPocket.SetActive(false);
					}
				}
			}
		}
		else
		{
			// With no manager, every item and collider is hidden and the default cutscene plays.
			foreach(GameObject collection in obj_Collections)
			{
				collection.SetActive(false);
			}
			foreach(GameObject collider in obj_ColliderCollections)
			{
				collider.SetActive(false);
			}

			cutscene_Type0_EnterHome.SetActive(true);
			if(texture_StarPocket != null)
			{
				texture_StarPocket.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		InputListener();
	}

	void InputListener()
	{
		// A tap counts only when the touch switch is on and no letter is open.
		if(Input.GetMouseButtonDown(0) && onTouch_Switch && !is_Open_Letter)
		{
			Debug.Log("Input.GetMouseButtonDown(0) && onTouch_Switch");
			Ray ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit, 100))
			{				
				// Taps that land while time is paused are dropped after the raycast.
				if(Time.timeScale == 0) return;
				
				// Each of star and door answers to two object names, a checkbox and the model
				// itself.
				switch(hit.transform.gameObject.name)
				{		
					case "CheckBox_Star":
					case "DLA_item_star_pocket":
					{
						Debug.Log("DLA_item_star_pocket");
						if(!is_Open_Star && !is_Open_Door)
						{
							Set_Disable_touch_Effect();
							is_Open_Star = true;
							GoToStarWorld();
						}
					}
					break;

					case "CheckBox_Door":
					case "homestart_door":
					{
						Debug.Log("homestart_door");
						if(!is_Open_Star && !is_Open_Door)
						{
							Set_Disable_touch_Effect();
							is_Open_Door = true;
							// is_Open_Door stays set here, so later star and door taps are ignored
							// until something calls Set_Open("door", false).
							cutscene_Out.SetActive(true);
						}
					}
					break;

					case "LetterBoxPrefabs_Level1":
					{
						if(!is_Open_Door)
						{
							// Opening the letter sets is_Open_Letter, which blocks all taps until
							// it is cleared through Set_Open or Set_Letter_Open.
							letter.SetActive(true);
							is_Open_Letter = true;
							Set_Disable_touch_Effect();
						}
					}
					break;
				}	
			}			
		}
	}

	public void Set_On_Touch_Switch()
	{
		touch_Effect.SetActive(true);
		onTouch_Switch = true;
	}

	public void Set_Off_Touch_Switch()
	{
		touch_Effect.SetActive(false);
		onTouch_Switch = false;
	}

	public bool Get_Touch_Switch()
	{
		return onTouch_Switch;
	}

	public void Set_Enable_touch_Effect()
	{
		touch_Effect.SetActive(true);
	}

	public void Set_Disable_touch_Effect()
	{
		touch_Effect.SetActive(false);
	}

	/// <summary>
	/// Unknown keys are ignored here, and Get_Open returns false for them.
	/// </summary>
	public void Set_Open(string s, bool b)
	{
		switch(s)
		{
			case "door":
				is_Open_Door = b;
			break;
			case "star":
				is_Open_Star = b;
			break;
			case "letter":
				is_Open_Letter = b;
			break;
		}
	}
	public bool Get_Open(string s)
	{
		switch(s)
		{
			case "star":
				return is_Open_Star;
			case "door":
				return is_Open_Door;
			case "letter":
				return is_Open_Letter;
			default:
				return false;
		}
	}
	public void Set_Letter_Open(bool b)
	{
		is_Open_Letter = b;
	}

	/// <summary>
	/// Switches back from the star world and replays the zoom-out cutscene through its Restart
	/// message. The intro cutscene plays only the first time after a chapter clear, guarded by
	/// bFirstStarWorld. The touch effect comes back after 2 seconds.
	/// </summary>
	public void GoToHomeWorld()
	{
		obj_HomeWorld.SetActive(true);
		obj_StarWorld.SetActive(false);
		obj_CutScenes.SetActive(true);

		cutscene_ZoomOutStar.SetActive(true);
		cutscene_ZoomOutStar.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);

		if(mgr_Episode != null)
		{
			if(mgr_Episode.bCollectionMode && mgr_Episode.bClearChapter && !mgr_Episode.bMeetFriend && mgr_Episode.CheckNothingCollection())
			{
				EnterFriend();
			}
			if(mgr_Episode.bClearChapter && !mgr_Episode.bFirstStarWorld)
			{
				mgr_Episode.bFirstStarWorld = true;
				cutscene_GoToIntro.SetActive(true);
				cutscene_GoToIntro.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
			}
		}		

		is_Open_Star = false;
		Invoke("Set_Enable_touch_Effect", 2f);
	}

	/// <summary>
	/// Hides all four enter-home cutscenes so only the friend cutscene plays, and records the
	/// meeting on the manager.
	/// </summary>
	void EnterFriend()
	{
		cutscene_Type0_EnterHome.SetActive(false);
		cutscene_Type1_EnterHome.SetActive(false);
		cutscene_Type2_EnterHome.SetActive(false);
		cutscene_Type3_EnterHome.SetActive(false);

		cutscene_EnterFriend.SetActive(true);
		cutscene_EnterFriend.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);

		if(mgr_Episode != null)
		{
			mgr_Episode.bMeetFriend = true;
		}
	}

	/// <summary>
	/// Does not switch worlds itself. It only starts the zoom-in cutscene and hides the pocket
	/// effect. GoToHomeWorld later clears is_Open_Star.
	/// </summary>
	public void GoToStarWorld()
	{
		Debug.Log("GoToStarWorld();");
		cutscene_ZoomInStar.SetActive(true);
		cutscene_ZoomInStar.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
		effect_StarPocket.SetActive(false);
	}

	public void isShow_DeliveryDuck()
	{
		// The key is the episode name plus the suffix _isShowDeliveryDuck, so each episode is
		// tracked separately.
		string isShow_DeliveryDuck = episodeName.ToString() + "_isShowDeliveryDuck";
		int isShowDeliveryDuck;
		if(PlayerPrefs.HasKey(isShow_DeliveryDuck))
		{
			isShowDeliveryDuck = PlayerPrefs.GetInt(isShow_DeliveryDuck);
		}
		else
		{
			isShowDeliveryDuck = 0;
		}
		// A missing key or a value of 0 or less saves 1 and plays the delivery duck scene. Later
		// calls just re-enable touch.
		if((isShowDeliveryDuck) <= 0)
		{
			PlayerPrefs.SetInt(isShow_DeliveryDuck, 1);
			scene_startDeliveryDuck.SetActive (true);
		}
		else
		{
			Set_Enable_touch_Effect();
			Set_On_Touch_Switch();	
		}
	}
	/// <summary>
	/// Saves 0, so the next isShow_DeliveryDuck call plays the delivery duck scene again.
	/// </summary>
	public void isShow_DeliveryDuck_Restore()
	{
		string isShow_DeliveryDuck = episodeName.ToString() + "_isShowDeliveryDuck";
		PlayerPrefs.SetInt(isShow_DeliveryDuck, 0);
		Debug.Log( "Success Restore data...." );
	}
}
