/*
 * Opens the letter when the user clicks the object named LetterBoxPrefabs_Level1 through the room
 * camera. This only works after On_Door has been called and while time is not paused. Opening
 * tells the home scene controller, through SendMessage, that the letter is open and touch effects
 * are off. It then shows the letter prefab and has the letter run TouchMe and enable its touch.
 */
using UnityEngine;

[System.Serializable]
public class letterBoxController_Level1 : MonoBehaviour {

	public GameObject letterObj;
	public GameObject letterWaitEffect;
	public GameObject homeScene_Controller;


	//data
	private letterConfig letterCfg;
	
	private RaycastHit hit;
	private GameObject hitGameObj;
	private Ray ray;

	private	bool isOpen_Door;

	public virtual void Start () 
	{
		GetConfig();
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
		
		// Resetting the flag here keeps clicks ignored until On_Door runs after Start.
		isOpen_Door = false;
	}

	public virtual void Update () 
	{
		UserInput ();
	}


	public virtual void UserInput()
	{
		ray = letterCfg.pritevioRoomMainCamera.ScreenPointToRay( Input.mousePosition );

		// Both a fresh press and the door flag are required. A press before On_Door does nothing.
		if ( Input.GetMouseButtonDown (0) && isOpen_Door )
		{
			if (Physics.Raycast( ray, out hit, 20 ))
				{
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
