/*
 * Drives the letter itself. It drops 20 units with iTween and, on landing, becomes touchable if
 * auto-enable is on. While it is touchable, clicking t_letterCollider through the letter camera
 * loads the scene named by goEnglishEpisodeName. Clicking empty space while the letter is open
 * raises it again. When that rise completes, the parent is hidden, the start scene is shown, and
 * the home manager is told the letter is closed and touch is enabled.
 */
using UnityEngine;

[System.Serializable]
public class letterController : MonoBehaviour {

	public GameObject touchEffect;
	public GameObject startScene;

	private letterConfig letterCfg;

	private float startCheckTimer;
	private float _AUTOENDTIMER = 10.0f;
	private bool isCheckTimer;

	private level2HomeManager homeManager;

	private bool isTouch;
	private bool isAutoEnableTouch;

	private bool isLetterOpen;

	public virtual void Start()
	{
		GetHomeManager();
		GetConfig();

		touchEffect.SetActive( false );
		isTouch = false;
		isAutoEnableTouch = true;
		isLetterOpen = false;
	}

	public virtual void Update () 
	{
		UserInput ();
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
	

	public virtual void UserInput()
	{
		RaycastHit hit;
		GameObject hitObject = null;
		
		Ray ray = letterCfg.letterCamera.ScreenPointToRay( Input.mousePosition );

		if (Input.GetMouseButtonDown (0) && isTouch )
		{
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
				// A click that hits no collider within 20 units counts as a click outside, and it
				// closes an open letter.
				if( isLetterOpen == true )
				{
					Ending ();
				}
			}
		}
	}


	public virtual void Ending()
	{
		endUpAnimation();
		
		this.touchEffect.SetActive( false );
		
		isCheckTimer = false;
		isLetterOpen = false;
	}


	public virtual void startDropAnimation()
	{
		isLetterOpen = true;
		// The oncomplete callback runs TouchMe after the 0.5 s delay and the 1 s move. This means
		// touch turns on only once the letter has landed.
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
	
	
	public virtual void endUpAnimation()
	{
		// Moves back up the same 20 units. DisableParent runs when this tween completes, about 1.5
		// s after Ending.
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
	
	
	
	public virtual void DisableParent()
	{
		this.gameObject.transform.parent.active = false;
		
		
		startScene.SetActive ( true );

		homeManager.Set_Open ( "letter", false );
		homeManager.Set_Enable_Touch ();
		
	}
	
	
	
	public virtual void TouchMe()
	{
		// With auto-enable switched off, the call from the drop tween leaves the letter
		// untouchable until touch is enabled another way.
		if( isAutoEnableTouch == true )
		{
			Debug.Log("========= function TouchMe()");
			this.touchEffect.SetActive( true );
			isTouch = true;
		}
	}


	public virtual void DontTouchMe()
	{
		Debug.Log("========= function DontTouchMe()");
		this.touchEffect.SetActive( false );
		isTouch = false;
	}


	public virtual void NoAutoEnableTouch()
	{
		Debug.Log("========= function NoAutoEnableTouch()");
		isAutoEnableTouch = false;
	}


	public virtual void YesAutoEnableTouch()
	{
		Debug.Log("========= function YesAutoEnableTouch()");
		isAutoEnableTouch = true;
	}
}
