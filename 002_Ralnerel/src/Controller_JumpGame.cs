/*
 * Runs a walk-and-jump minigame in which two ActorChar characters walk toward pos_End while
 * sound_MoveSong plays. Start plays a scripted tutorial of two jumps guided by a hand pointer,
 * then hands control to TimeCheck, which re-runs itself every 0.2 seconds. While the song plays,
 * TimeCheck keeps actor_Boots near actor_Pritevio. When the song stops it scatters the stars,
 * stops both actors and moves to next_SceneName. During play, Update turns taps on the background
 * into jumps and taps on the tambourine into claps. Other objects call SetSuccessBox and
 * SetCollisionBox to decide whether the next jump catches a star.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/OutDoor/Instrument_Huteolrandom/Controller_JumpGame")]
public class Controller_JumpGame : MonoBehaviour
{
	/// <summary>
	/// Sets the length of the game: TimeCheck keeps looping only while this source is playing.
	/// </summary>
	public AudioSource sound_MoveSong;
	public AudioSource sound_Jump;
	public AudioSource sound_CatchStar;
	public AudioSource sound_MusicInstrument;
	
	public GameObject obj_Cam;
	
	public ActorChar actor_Pritevio;
	public ActorChar actor_Boots;
	
	public Transform pos_Start;
	public Transform pos_End;
	
	/// <summary>
	/// Written from outside through SetSuccessBox and read at each jump to choose between a
	/// catching and a plain jump.
	/// </summary>
	public bool bSuccessBox;
	private float distance;
	
	/// <summary>
	/// Receives SetFollowStar on a catching jump; SetSuccessBox(false) clears it.
	/// </summary>
	public GameObject collisionBox;

	public GameObject[] stars;

	// Component Values
	private Transform pos_Pritevio;
	private Transform pos_Boots;
	
	private bool bJumping;
	private float startJumpingTime;
	
	private bool bClap;
	
	//TouchEffect
	public Camera ui_Camera;
	public Transform preUfo;
	
	private bool bTouchEffect;
	private Vector3 touchPos;
	
	// Move speed
	public string next_SceneName = "episode13_chapter2a";
	
	public float speed_Pritevio = 1;
	/// <summary>
	/// Derived each TimeCheck tick from speed_Pritevio as 1, 2 or 5 times it; never set directly.
	/// </summary>
	private float speed_Boots = 1;
  
  //tutorial
  public GameObject tutorial_Hand;
  public Transform tutorial_Pos01;
  public Transform tutorial_Pos02;
  public Transform tutorial_Pos03;
  private Vector3 tempPos;
  private bool bIsTutorial;

	/// <summary>
	/// Caches both transforms before Start runs, so TimeCheck can read their positions every tick.
	/// </summary>
	void Awake()
	{
		pos_Pritevio = actor_Pritevio.transform;
		pos_Boots = actor_Boots.transform;
	}
	
	IEnumerator Start()
	{
    // Blocks taps in Update while the scripted tutorial jumps run, so the player cannot add jumps
    // of their own.
    bIsTutorial = true; 
		obj_Cam.SendMessage("SetFollow", true, SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(.5f);
		
		sound_MoveSong.Play();
		
		actor_Pritevio.MoveTo(pos_End.position, speed_Pritevio);
		// Both start at speed_Pritevio; TimeCheck then adjusts speed_Boots.
		actor_Boots.MoveTo(pos_End.position, speed_Pritevio);
		LookAkCamera();
		
		yield return new WaitForSeconds(.8f);
    iTween.MoveTo(tutorial_Hand, tutorial_Pos01.position, 2);
		yield return new WaitForSeconds(1.5f);

    // The touch effect is shown half a unit above the hand's target, not on it.
    tempPos = tutorial_Pos01.position;
    tempPos.y += .5f;
    StartCoroutine("TouchEffect", tempPos);
		JumpAction();
    yield return new WaitForSeconds(.3f);
    iTween.MoveTo(tutorial_Hand, tutorial_Pos02.position, 1.5f);
		yield return new WaitForSeconds(1.5f);

    tempPos = tutorial_Pos02.position;
    tempPos.y += .5f;
    StartCoroutine("TouchEffect", tempPos);
		JumpAction();
    yield return new WaitForSeconds(.3f);
    iTween.MoveTo(tutorial_Hand, tutorial_Pos03.position, 2f);
    bIsTutorial = false;
		// Start does not finish until TimeCheck ends, that is, until the song stops and the scene
		// change is requested.
		yield return StartCoroutine(TimeCheck());
	}
	
	/// <summary>
	/// Every 0.2 seconds, sets speed_Boots from the gap along x: 5 times Pritevio at a gap of 2 or
	/// more, 2 times from 0.5 up to 2, and back to Pritevio's speed under 0.5.
	/// </summary>
	IEnumerator TimeCheck()
	{
		yield return new WaitForSeconds(.2f);
		// Positive when Pritevio is ahead along x. With speed_Pritevio 1 and a gap of 1.2,
		// speed_Boots becomes 2 and MoveTo is issued again on every tick until the gap drops under
		// 0.5.
		distance = pos_Pritevio.position.x - pos_Boots.position.x;
		if(distance >= 2)
		{
			speed_Boots = speed_Pritevio*5;
			actor_Boots.MoveTo(pos_End.position, speed_Boots);
		}
		else if(distance < 2 && distance >= .5f)
		{
			speed_Boots = speed_Pritevio*2f;
			actor_Boots.MoveTo(pos_End.position, speed_Boots);
		}
		else if(distance < .5f)
		{
			// Resets only when Boots is currently boosted, so at an equal pace MoveTo is not
			// issued again on every tick.
			if(speed_Boots == speed_Pritevio*2f || speed_Boots == speed_Pritevio*5)
			{
				speed_Boots = speed_Pritevio;
				actor_Boots.MoveTo(pos_End.position, speed_Boots);
			}
		}
		
		// Loops by starting a new TimeCheck and waiting on it, which gives the next 0.2 second
		// tick.
		if(sound_MoveSong.isPlaying)
			yield return StartCoroutine(TimeCheck());
		else
		{
			obj_Cam.SendMessage("SetFollow", false, SendMessageOptions.DontRequireReceiver);
			
			RePositionStars();
			yield return new WaitForSeconds(4f);
			actor_Pritevio.Stop();
			actor_Boots.Stop();
			
			// When an object tagged AppMgr exists, it receives the scene name to handle the
			// change; otherwise the scene is loaded directly.
			GameObject AppMgr = GameObject.FindWithTag("AppMgr");
			if(AppMgr != null)
			{
				AppMgr.SendMessage("SetSceneName", next_SceneName, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				Application.LoadLevel(next_SceneName);
			}

			yield return null;
		}
	}
	
	void Update()
	{
		// With no ui_Camera assigned, taps are never handled.
		if(ui_Camera != null)
		{
			// Fires once per tap, on the frame the button goes down; bTouchEffect and bClap also
			// limit the effect and the clap.
			if(Input.GetMouseButtonDown(0))
			{
        if(bIsTutorial) return;
				RaycastHit hit;
				Ray ray = ui_Camera.ScreenPointToRay(Input.mousePosition);
				if ( Physics.Raycast(ray, out hit, 100) )
				{
					// Taps are ignored while the game is paused with a time scale of zero.
					if(Time.timeScale == 0)
					{
						return;
					}

					// The name of the hit object picks the action: the background plane jumps, the
					// tambourine button claps, and anything else is ignored.
					if(hit.transform.name == "BGPlane")
					{
						JumpAction();
						touchPos = hit.point;
						StartCoroutine("TouchEffect",touchPos);
					}
					else if(hit.transform.name == "TambourineButton")
					{
						MusicAction();
						touchPos = hit.point;
						StartCoroutine("TouchEffect",touchPos);
					}
				}
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				
			}
		}
	}
	
	/// <summary>
	/// bTouchEffect drops calls that arrive within 0.1 seconds of the last one. An existing object
	/// tagged UFO is moved with Position; preUfo is spawned only when none exists.
	/// </summary>
	IEnumerator TouchEffect(Vector3 pos)
	{
		if(!bTouchEffect)
		{
			bTouchEffect = true;
			GameObject ufo = GameObject.FindGameObjectWithTag("UFO");
			if(ufo == null)
			{
				Instantiate(preUfo, pos, Quaternion.identity);
			}
			else
			{
				ufo.SendMessage("Position", pos);
			}
			yield return new WaitForSeconds(.1f);
			bTouchEffect = false;
		}
	}
	
	
	/// <summary>
	/// Resets the move type to 0 after 1.22 seconds and clears bClap 0.3 seconds later, so claps
	/// can repeat at most about once every 1.52 seconds.
	/// </summary>
	IEnumerator TimeCheck_Music()
	{
		yield return new WaitForSeconds(1.22f);
		MoveType(0);
		
		yield return new WaitForSeconds(.3f);
		bClap = false;
		StopCoroutine("TimeCheck_Music");
	}
	
	void MoveType(float indextype)
	{
		actor_Pritevio.SetMoveType(indextype);
	}
	
	void MusicAction()
	{
		if(!bClap)
		{
			// bClap stays set until TimeCheck_Music clears it, so repeated taps before then do
			// nothing.
			bClap = true;
			MoveType(1);
			StartCoroutine("TimeCheck_Music");
			sound_MusicInstrument.Play();
		}
	}
	
	void JumpAction()
	{
		// Both actors jump to the same point. With Pritevio at x = 7 the target is x = 9, whatever
		// Boots' own position is.
		Vector3 jumpPos = actor_Pritevio.transform.position;
		// Every jump targets 2 units ahead along x from Pritevio's current position.
		jumpPos.x += 2;
		
		// On a catching jump the box is told to follow, the catch sound plays and Boots jumps as
		// well; otherwise only Pritevio's catching flag is cleared.
		if(bSuccessBox)
		{
			if(collisionBox != null)
				collisionBox.SendMessage("SetFollowStar", SendMessageOptions.DontRequireReceiver);
			
			actor_Pritevio.SetCatching(true);
			sound_CatchStar.Play();
			
			actor_Boots.JumpTo(jumpPos, 4);
		}
		else
		{
			actor_Pritevio.SetCatching(false);
		}
		
		bJumping = true;
		startJumpingTime = Time.time;
		actor_Pritevio.JumpTo(jumpPos, 3);
		sound_Jump.Play();
	}
	
	public void SetSuccessBox(bool bsuccess)
	{
		bSuccessBox = bsuccess;
		if(!bSuccessBox)
		{
			// Dropping the box means a later jump cannot send SetFollowStar to a box that no
			// longer counts.
			collisionBox = null;
		}
	}
	
	public void SetCollisionBox(GameObject box)
	{
		collisionBox = box;
	}
	
	/// <summary>
	/// Sends each star to a random point on a circle of radius 5 around it, over 15 seconds.
	/// randNum lies in [-2, 1.8) radians from vertical. At 0 the star goes straight up by 5; at -2
	/// it moves by about (-4.55, -2.08).
	/// </summary>
	void RePositionStars()
	{
		foreach(GameObject star in stars)
		{
			if(star != null)
			{
				star.SendMessage("SetStop", SendMessageOptions.DontRequireReceiver);
				
				Vector3 position = star.transform.position;
				
				float randNum = Random.value*3.8f - 2;
				Debug.Log("randNum = "+randNum);
				
				float radius = 5.0f;
				float x = Mathf.Sin(randNum)* radius;
				float y = Mathf.Cos(randNum)* radius;
				
				iTween.MoveTo(star, new Vector3(x+position.x, y+position.y, position.z), 15);
			}
		}
	}
	
	/// <summary>
	/// Turns both actors to face the camera; ResetLookAt turns them back toward pos_End.
	/// </summary>
	void LookAkCamera()
	{
		actor_Pritevio.LookAt(obj_Cam.transform, obj_Cam.transform.position, false);
		actor_Boots.LookAt(obj_Cam.transform, obj_Cam.transform.position, false);
	}
	
	void ResetLookAt()
	{
		actor_Pritevio.LookAt(pos_End, pos_End.position, false);
		actor_Boots.LookAt(pos_End, pos_End.position, false);
	}
}
