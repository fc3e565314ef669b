/*
 * Opens the letter when the user clicks the object named LetterBoxPrefabs through the room camera.
 * The click is ignored while the home manager reports the sticker book, gift box or door as open,
 * or while time is paused. Start finds the home manager and the shared letterConfig by object
 * name, so both must exist at that point. isShow_DeliveryDuck uses saved player preferences to
 * decide whether to play the delivery scene, which plays once per episode.
 */
using UnityEngine;

[System.Serializable]
		public class letterBoxController : MonoBehaviour
{
	public GameObject letterObj;
	public level2HomeManager myHomeManager;


	//	data
	private letterConfig letterCfg;

	private level2HomeManager homeManager;

	//-----------------------------------------------
	//		Built_in Function
	//-----------------------------------------------

	public virtual void Start()
	{
		GetHomeManager ();
		GetConfig();
	}


	public virtual void GetHomeManager()
	{
		GameObject homeManagerObj = GameObject.Find("L2HomeManager");
		homeManager = (level2HomeManager)homeManagerObj.GetComponent("level2HomeManager");
	}


	public virtual void GetConfig()
	{
		GameObject getLetterCfg = GameObject.Find("_letterConfig");
		letterCfg = (letterConfig)getLetterCfg.GetComponent("letterConfig");
	}


	public virtual void Update () 
	{
		UserInput ();
	}



	public virtual void UserInput()
	{
		RaycastHit hit;
		GameObject hitObject = null;

		Ray ray = letterCfg.pritevioRoomMainCamera.ScreenPointToRay( Input.mousePosition );


		if (Input.GetMouseButtonDown (0))
		{

			// Any one of these panels being open swallows the click.
			if( homeManager.Get_Open( "stickerbook" ) == true )
				return;

			if( homeManager.Get_Open( "giftbox" ) == true )
				return;

			if( homeManager.Get_Open( "door" ) == true )
				return;

			if (Physics.Raycast( ray, out hit, 20 ))
				{
					if( Time.timeScale == 0 )
						return;

					hitObject = hit.transform.gameObject;
				
					string hitObjectName = hitObject.name;


					if( hitObjectName == "LetterBoxPrefabs" )
					{
						// The letter is recorded as open and home touch is disabled before the
						// letter prefab is shown and told to run TouchMe.
						homeManager.Set_Open( "letter", true );
						homeManager.Set_Disable_Touch();
						letterCfg.letterPrefabs.SetActive(true);
						letterCfg.letter.SendMessage("TouchMe");
					}
				}
		}
	}


	public virtual void isShow_DeliveryDuck ()
	{
		string tmpStr = null;
		string INT_isShowDeliveryDuck = letterCfg.goEnglishEpisodeName.ToString() + "_isShowDeliveryDuck";
		int tmpShowDuck;
		
		if( PlayerPrefs.HasKey( "level2LastPlace" ) )
		{
			tmpStr = PlayerPrefs.GetString( "level2LastPlace" );
		}
		else
		{
			tmpStr = "none";
		}

		if( PlayerPrefs.HasKey( INT_isShowDeliveryDuck ) )
		{
			tmpShowDuck = PlayerPrefs.GetInt( INT_isShowDeliveryDuck );
		}
		else
		{
			tmpShowDuck = 0;
		}
		
		// The scene plays only when the last saved place is "chapter" and the episode's flag is
		// missing or zero. Storing 1 makes every later call take the else branch, which re-enables
		// touch on the inspector-assigned manager.
		if( tmpStr == "chapter" && tmpShowDuck <= 0 )
		{
			Debug.Log ( "Show Delivery Duck" );
			
			PlayerPrefs.SetInt( INT_isShowDeliveryDuck, 1 );
			
			letterCfg.startDeliveryDuckScene.SetActive( true );
		}
		else
		{
			Debug.Log ( "Not Show Delivery Duck" );
			Debug.Log ( "tmpStr = " + tmpStr );
			Debug.Log ( "tmpShowDuck = " + tmpShowDuck );
			
			myHomeManager.Set_Enable_Touch();
		}
	}
}
