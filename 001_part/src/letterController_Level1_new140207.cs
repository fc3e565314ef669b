/*
 * Controls the level-one letter. A drop tween of 20 units makes it touchable on arrival. A click
 * on t_letterCollider through the letter camera loads the episode scene. The letter rises and
 * closes on a click that hits nothing, while it is open and no home intro is open, or 10 seconds
 * after SetTimer. After the rise, DisableParent turns touch off and reports to the home scene
 * controller, through SendMessage, that the letter is closed and the home touch switch is on. It
 * then hides the parent and shows the start scene.
 */
using UnityEngine;

[System.Serializable]
public class letterController_Level1_new140207 : MonoBehaviour {

	public GameObject touchEffect;
	public GameObject startScene;
	public GameObject homeScene_Controller;

	private letterConfig letterCfg;
	private float startCheckTimer;

	private float _AUTOENDTIMER = 10.0f;
	private bool isCheckTimer;
	private bool isTouch;
	private bool isLetterOpen;

	private bool isHomeIntroOpen;


	public virtual void Start()
	{
		GetConfig();

		isLetterOpen = false;
	}

	public virtual void Update () 
	{
		UserInput ();

		// Polling runs only between SetTimer and Ending. Ending clears the flag, so each SetTimer
		// call yields at most one timed close.
		if( isCheckTimer == true )
			CheckTimer();
	}


	public virtual void GetConfig()
	{
		GameObject getLetterCfg = GameObject.Find("_letterConfig");
		letterCfg = (letterConfig)getLetterCfg.GetComponent("letterConfig");
	}

	public virtual void UserInput()
	{
		RaycastHit hit;
		GameObject hitObject = null;
		
		Ray ray = letterCfg.letterCamera.ScreenPointToRay( Input.mousePosition );

		if (Input.GetMouseButtonDown (0) && isTouch )
		{
			Debug.Log("=========== Input.GetMouseButtonDown (0) && isTouch===========");
			if (Physics.Raycast( ray, out hit, 20 ))
				{
					if( Time.timeScale == 0 )
						return;

					hitObject = hit.transform.gameObject;
				
					string hitObjectName = hitObject.name;
					
					if( hitObjectName == "t_letterCollider" )
					{
						Application.LoadLevel ( letterCfg.goEnglishEpisodeName.ToString() );
					}
				}
			else
				{
					// While a home intro is open, outside clicks are ignored, though the timer may
					// still close the letter.
					if( isLetterOpen == true && Get_isHomeIntroOpen() == false )
					{
						Ending ();
					}
					
				}

		} //if (Input.GetMouseButtonDown (0)
	}


	/// <summary>
	/// Example: with SetTimer at 30 s and the fixed 10-second limit, the letter closes on the first
	/// frame at or after 40 s.
	/// </summary>
	public virtual void CheckTimer()
	{
		if ( Time.time - startCheckTimer >= _AUTOENDTIMER )
		{
			Ending ();
		}
	}


	public virtual void SetTimer()
	{
		isCheckTimer = true;
		startCheckTimer = Time.time;
	}


	public virtual void Ending()
	{
		endUpAnimation();
		
		this.touchEffect.SetActive( false );
		
		isLetterOpen = false;

		isCheckTimer = false;
	}

	public virtual void Enable_isHomeIntroOpen()
	{
		isHomeIntroOpen = true;
	}


	public virtual void Disable_isHomeIntroOpen()
	{
		isHomeIntroOpen = false;
	}


	public virtual bool Get_isHomeIntroOpen()
	{
		return isHomeIntroOpen;
	}



	public virtual void startDropAnimation()
	{
		isLetterOpen = true;

		iTween.MoveTo( this.gameObject,
            	iTween.Hash(
				"y",			this.gameObject.transform.position.y - 20.0f,
				"time",			1,
				"delay",		0.5f,
				"easetype",		"easeOutSine",
				"oncomplete",	"TouchMe",
				"oncompletetarget", this.gameObject
               	));
	}



	/// <summary>
	/// No oncomplete callback runs and isLetterOpen stays false, so the letter arrives untouchable
	/// and empty-space clicks cannot close it until touch is enabled elsewhere.
	/// </summary>
	public virtual void startDropAnimation_NoAutoTouch()
	{
		iTween.MoveTo( this.gameObject,
            	iTween.Hash(
				"y",			this.gameObject.transform.position.y - 20.0f,
				"time",			1,
				"delay",		0.5f,
				"easetype",		"easeOutSine"
               	));
	}

	public virtual void endUpAnimation()
	{
		iTween.MoveTo( this.gameObject,
            	iTween.Hash(
				"y",			this.gameObject.transform.position.y + 20.0f,
				"time",			1,
				"delay",		0.5f,
				"easetype",		"easeOutSine",
				"oncomplete", "DisableParent",
				"oncompletetarget", this.gameObject
               	));
	}
	

	/// <summary>
	/// Touch goes off before the parent is hidden, so no further click is handled while the letter
	/// closes.
	/// </summary>
	public virtual void DisableParent()
	{
		SetTouch_Disable();
		homeScene_Controller.SendMessage( "Set_Letter_Open", false );

		// The home scene's touch switch comes back on only once the rise animation has finished.
		homeScene_Controller.SendMessage( "Set_On_Touch_Switch" );
		
		this.gameObject.transform.parent.active = false;
		
		
		startScene.SetActive ( true );
	}

	/// <summary>
	/// The drop tween's oncomplete callback and the letter box's TouchMe message both arrive here.
	/// </summary>
	public virtual void TouchMe()
	{
		this.touchEffect.SetActive( true );
		SetTouch_Enable();
	}

	public virtual void SetTouch_Enable()
	{
		isTouch = true;
		this.touchEffect.SetActive( true );
	}

	public virtual void SetTouch_Disable()
	{
		isTouch = false;
		this.touchEffect.SetActive( false );
	}
}
