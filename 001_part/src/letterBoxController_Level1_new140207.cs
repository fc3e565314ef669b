/*
 * Opens the letter when the user clicks LetterBoxPrefabs_Level1 through the room camera. This
 * works only after On_Door and while time is running, and the open state is reported to the home
 * scene controller through SendMessage. A letter data manager, found by name, is kept in a static
 * field, so every instance shares the last one found. isPlayDeliveryScene checks it. If
 * DidYouGetTheLetter is false, home touch is switched off, the delivery scene is activated and
 * SetData(1) is called. Otherwise home touch is switched back on.
 */
using UnityEngine;

[System.Serializable]
public class letterBoxController_Level1_new140207 : MonoBehaviour {

	public GameObject letterObj;
	public GameObject letterWaitEffect;
	public GameObject homeScene_Controller;


	//data
	private letterConfig letterCfg;
	/// <summary>
	/// Static, so a GetData call from any instance replaces the manager seen by all instances.
	/// </summary>
	private static letterDataManager_new140207 dataMgr;
	
	private RaycastHit hit;
	private GameObject hitGameObj;
	private Ray ray;

	private	bool isOpen_Door;

	public virtual void Start () 
	{
		GetConfig();
		GetData();
	}

	public virtual void End_Letter_Switch()
	{
		homeScene_Controller.SendMessage( "Set_Letter_Switch", false );
	}

	public virtual void GetConfig()
	{
		Debug.Log("letterBoxController - GetConfig()");
		
		GameObject getLetterCfg = GameObject.Find("_letterConfig");

		if( !getLetterCfg )
			Debug.Log("Not Find letterCfg");
		
		letterCfg = (letterConfig)getLetterCfg.GetComponent("letterConfig");
		
		// Cleared on load so that clicks stay ignored until On_Door sets it.
		isOpen_Door = false;
	}

	public virtual void GetData()
	{
		Debug.Log("letterBoxController - GetData()");

		GameObject getDataMgr = GameObject.Find("letterDataManager");
		
		if( !getDataMgr )
			Debug.Log("Not Find letterCfg");
		
		dataMgr = (letterDataManager_new140207)getDataMgr.GetComponent("letterDataManager_new140207");
		// The data manager's config and saved state are loaded in this order, right after it is
		// found.
		dataMgr.GetConfig();
		dataMgr.GetData();
	}


	public virtual void Update () 
	{
		UserInput ();
	}

	public virtual void isPlayDeliveryScene()
	{
		if( !dataMgr.DidYouGetTheLetter() )
		{
			Debug.Log(" isPlayDeliveryScene()" );
			homeScene_Controller.SendMessage( "Set_Off_Touch_Switch" );
			letterCfg.startDeliveryDuckScene.SetActive( true );
			
			dataMgr.SetData(1);
		}
		else
		{
			homeScene_Controller.SendMessage( "Set_On_Touch_Switch" );
		}
	}

	public virtual void UserInput()
	{
		ray = letterCfg.pritevioRoomMainCamera.ScreenPointToRay( Input.mousePosition );

		if ( Input.GetMouseButtonDown (0) && isOpen_Door )
		{
			if (Physics.Raycast( ray, out hit, 20 ))
				{
					// A Time.timeScale of zero means paused, so clicks on the box are dropped.
					if( Time.timeScale == 0 )
						return;
				
					hitGameObj = hit.transform.gameObject;
				
					string hitObjectName = hitGameObj.name;
					
					if( hitObjectName == "LetterBoxPrefabs_Level1" )
					{
					ReSet_letterPrefabs();
					}
				}
		}
	}

	public virtual void ReSet_letterPrefabs()
	{
		homeScene_Controller.SendMessage( "Set_Letter_Open", true );
		homeScene_Controller.SendMessage( "Set_Disable_touch_Effect" );
		

		letterCfg.letterPrefabs.SetActive(true);
		letterCfg.letter.SendMessage("TouchMe");
		letterCfg.letter.SendMessage("SetTouch_Enable");

	}


	public virtual void On_Door ()
	{
		isOpen_Door = true;
	}
}
