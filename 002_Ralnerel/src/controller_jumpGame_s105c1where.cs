/*
 * Start runs a scripted tutorial. It turns camera follow on, plays the song and walks the first
 * membersCount actors to pos_End. It then moves a guide hand across three points with two scripted
 * jumps before handing over to TimeCheck. TimeCheck repeats every 0.2 s, adjusting follower
 * speeds, until the song stops. It then turns camera follow off, scatters the stars, and after 4 s
 * stops the actors and starts the end action. SetSuccessBox and SetCollisionBox decide whether a
 * jump catches a star. AddMembers lengthens the walking line.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Jump-and-catch scene. Members walk to pos_End while the song plays, and taps on BGPlane make
/// Pritevio and Boots jump.
/// </summary>
public class controller_jumpGame_s105c1where : MonoBehaviour
{
	/// <summary>
	/// Indexes into actors; TimeCheck treats each actor as following the one before it.
	/// </summary>
	const int PRITEVIO = 0;
	const int BOOTS= 1;
	const int BENY = 2;
	const int TICO = 3;
	const int ISA= 4;

	public AudioSource sound_MoveSong;
	public AudioSource sound_Jump;
	public AudioSource sound_CatchStar;
	public AudioSource sound_MusicInstrument;

	public GameObject obj_Cam;
	public ActorChar actor_Pritevio;
	public ActorChar actor_Boots;

	public ActorChar[] actors;

	public Transform pos_Start;
	public Transform pos_End;

	public bool bSuccessBox;
	public string next_SceneName = "episode13_chapter2a";
	public float speed_Pritevio = 1.0f;
	/// <summary>
	/// Holds the current speed of each follower; entries start at 0 and index 0 is never set.
	/// </summary>
	float[] speed_members = new float[5];
	float distance;
	/// <summary>
	/// Starts with Pritevio and Boots walking. AddMembers raises it, and pos_actors has room for 5.
	/// </summary>
	int membersCount = 2;

	public GameObject collisionBox;

	public GameObject[] stars;
	public GameObject endActionItem;

	Transform pos_Pritevio;
	Transform pos_Boots;
	Transform[] pos_actors;

	bool bJumping;
	float startJumpingTime;
	
	bool bClap;

	public Camera ui_Camera;
	public Transform preUfo;
	bool bTouchEffect = false;
	Vector3 touchPos;
	
	Vector3 tempPos;
	
	public GameObject tutorial_Hand;
	public Transform tutorial_Pos01;
	public Transform tutorial_Pos02;
	public Transform tutorial_Pos03;
	bool bIsTutorial;

	void Awake ()
	{
		// Only the first membersCount slots are filled here; AddMembers fills the rest as members
		// join.
		pos_actors = new Transform[5];
		
		for(int i = 0; i < membersCount; i++)
		{
			pos_actors[i] = actors[i].transform;
		}		
	}	
	
	IEnumerator Start ()
	{
		bIsTutorial = true;
		
		obj_Cam.SendMessage("SetFollow", true, SendMessageOptions.DontRequireReceiver);
		
		yield return new WaitForSeconds(0.5f);
		
		sound_MoveSong.Play();

		for(int i = 0; i < membersCount; i++)
		{
			actors[i].MoveTo(pos_End.position, speed_Pritevio, null);
		}
		LookAkCamera();
		yield return new WaitForSeconds(0.8f);

		iTween.MoveTo(tutorial_Hand, tutorial_Pos01.position, 2.0f);
		
		yield return new WaitForSeconds(2.0f);
		
		// The scripted tap effect appears 0.5 units above the hand's target point.
		tempPos = tutorial_Pos01.position;
		tempPos.y += 0.5f;
		StartCoroutine("TouchEffect", tempPos); 
		JumpAction();
		
		yield return new WaitForSeconds(0.3f);
		
		iTween.MoveTo(tutorial_Hand, tutorial_Pos02.position, 1.5f);
		
		yield return new WaitForSeconds(2.0f);
		
		tempPos = tutorial_Pos02.position;
		tempPos.y += 0.5f;
		StartCoroutine("TouchEffect", tempPos); 
		JumpAction();
		
		yield return new WaitForSeconds(0.3f);
		
		iTween.MoveTo(tutorial_Hand, tutorial_Pos03.position, 2.0f);
		
		// From here on, player taps reach JumpAction and MusicAction, because Update returns early
		// while the tutorial runs.
		bIsTutorial = false;
		
		yield return StartCoroutine(TimeCheck());
	}

	/// <summary>
	/// Every 0.2 s each follower's speed is set from its gap to the actor ahead. A gap of 2 or more
	/// gives 5x speed_Pritevio, 0.7 to 2 gives 2x, and under 0.7 returns to speed_Pritevio. With speed_Pritevio
	/// 1 and a gap of 1.2, the follower moves at 2.
	/// </summary>
	IEnumerator TimeCheck() 
	{
		yield return new WaitForSeconds(0.2f);
		
		for(int i = 0; i < membersCount - 1; i++)
		{
			// The gap is measured on x only. It is positive while the actor ahead is further along
			// +x.
			distance = pos_actors[i].position.x - pos_actors[i + 1].position.x;
		
			if(distance >= 2.0f)
			{
				speed_members[i + 1] = speed_Pritevio * 5.0f;
				actors[i + 1].MoveTo(pos_End.position, speed_members[i + 1], null);
			}
			else if (distance < 2.0f && distance >= 0.7f)
			{
				speed_members[i + 1] = speed_Pritevio * 2.0f;
				actors[i + 1].MoveTo(pos_End.position, speed_members[i + 1], null);
			}
			else if(distance < 0.7f)
			{
				// The exact comparisons reset a follower only from a boosted speed. A follower at
				// 5x keeps that speed through the 0.7–2 band as 2x and returns to base speed only
				// under 0.7.
				if(speed_members[i + 1] == speed_Pritevio * 2 || speed_members[i + 1] == speed_Pritevio * 5)
				{
					speed_members[i + 1] = speed_Pritevio;
					actors[i + 1].MoveTo(pos_End.position, speed_members[i + 1], null);
				}
			}
		}

		if(!sound_MoveSong.isPlaying)
		{
			obj_Cam.SendMessage("SetFollow", false, SendMessageOptions.DontRequireReceiver);
			
			RePositionStars();

			yield return new WaitForSeconds(4.0f);

			for(int i = 0; i < membersCount; i++)
			{
				actors[i].Stop();
			}	
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			
			yield return null;
		}else{
			// Each tick starts a nested TimeCheck and waits on it, so the chain stays alive until
			// the song stops.
			yield return StartCoroutine(TimeCheck());
		}

	}
	
	void Update ()
	{
		if(ui_Camera != null)
		{
			if(Input.GetKeyDown(KeyCode.Mouse0) && Input.GetMouseButtonDown(0))
			{
				if(bIsTutorial)
					return;
		
				RaycastHit hit;
				
				Ray ray = ui_Camera.ScreenPointToRay(Input.mousePosition);

				if(Physics.Raycast(ray, out hit, 100.0f))
				{
					// Taps made while the game is paused with timeScale 0 are ignored.
					if(Time.timeScale == 0)
						return;
					
					if(hit.transform.name == "BGPlane")
					{

						JumpAction();
						touchPos = hit.point;
						StartCoroutine("TouchEffect", touchPos); 
					}					
					else if(hit.transform.name == "TambourineButton")
					{
						MusicAction();
						touchPos = hit.point;
						StartCoroutine("TouchEffect", touchPos); 
					}
				}
			}
		}
	}

	IEnumerator TouchEffect(Vector3 pos) 
	{
		// A second touch effect within 0.1 s is dropped. A single "UFO"-tagged object is moved on
		// later taps, and preUfo is instantiated only when none exists.
		if(bTouchEffect == false)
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
			
			yield return new WaitForSeconds(0.1f);
			
			bTouchEffect = false;
			
		}
	}

	IEnumerator TimeCheck_Music()
	{
		// Pritevio keeps move type 1 for 1.22 s, then 0.3 s more passes before another tambourine tap
		// is accepted.
		yield return new WaitForSeconds(1.22f);
		MoveType(0.0f);
		
		yield return new WaitForSeconds(0.3f);
		bClap = false;
		
		StopCoroutine("TimeCheck_Music");
	}
	
	void MoveType(float indextype)
	{
		actor_Pritevio.SetMoveType(indextype);
	}

	void MusicAction()
	{
		// bClap blocks repeat tambourine taps for the 1.52 s TimeCheck_Music takes.
		if(!bClap)
		{
			bClap = true;
			MoveType(1.0f);
			StartCoroutine("TimeCheck_Music");
			sound_MusicInstrument.Play();
		}
	}

	void JumpAction()
	{
		Vector3 pritevioPos = actors[PRITEVIO].transform.position;
		Vector3 bootsPos = actors[BOOTS].transform.position;
		
		// Both jumpers aim 0.5 units ahead on x from where they stand.
		pritevioPos.x += 0.5f;
		bootsPos.x += 0.5f;

		// bSuccessBox is set from outside through SetSuccessBox. When it is set, this jump
		// catches, and the collision box is told to make its star follow.
		if(bSuccessBox)
		{
			if(collisionBox != null)
			{
				collisionBox.SendMessage("SetFollowStar", SendMessageOptions.DontRequireReceiver);
			}
			
			actors[PRITEVIO].SetCatching(true);
			actors[BOOTS].SetCatching(true);
			
			sound_CatchStar.Play();
		}
		else
		{
			actors[PRITEVIO].SetCatching(false);
			actors[BOOTS].SetCatching(false);
		}

		bJumping = true;
		startJumpingTime = Time.time;		

		actors[PRITEVIO].JumpTo(pritevioPos, 1.0f);
		actors[BOOTS].JumpTo(bootsPos, 1.0f);

		sound_Jump.Play();
	}

	public void SetSuccessBox(bool bsuccess)
	{
		bSuccessBox = bsuccess;
		
		// Clearing the box on failure means a later success jump sends no SetFollowStar until
		// SetCollisionBox supplies a box again.
		if(!bSuccessBox)
		{
			collisionBox = null;
		}
	}
	
	public void SetCollisionBox(GameObject box)
	{
		collisionBox = box;
	}

	void RePositionStars()
	{
		float temp_Rx;
		float temp_Ry;
		float temp_Rz;
		float radius;
		
		Vector3 targetPos;
		
		foreach(GameObject g in stars)
		{
			if(g != null)
			{
				g.SendMessage("SetStop", SendMessageOptions.DontRequireReceiver);
				
				targetPos = g.transform.position;
				
				// temp_Rz falls in [-2, 1.8] radians and puts each star on a 5-unit circle around
				// its position. For example, a value of 0.5 gives -0.1 rad and an offset of about
				// (-0.5, 4.97), so most stars drift upward over 15 s.
				temp_Rz = UnityEngine.Random.value * 3.8f - 2;
			
				radius = 5;
				
				temp_Rx = Mathf.Sin(temp_Rz) * radius;
				temp_Ry = Mathf.Cos(temp_Rz) * radius;
		
				iTween.MoveTo(g, new Vector3(temp_Rx + targetPos.x, temp_Ry + targetPos.y, targetPos.z), 15.0f);
			}
		}	
	}


	void LookAkCamera()
	{
		for(int i = 0; i < membersCount; i++)
		{
			actors[i].LookAt(obj_Cam.transform, obj_Cam.transform.position, false);
		}
	}

	void ResetLookAt()
	{
		for(int i = 0; i < membersCount; i++)
		{
			actors[i].LookAt(pos_End, pos_End.position, false);
		}
	}	

	/// <summary>
	/// The new member is actors[membersCount - 1] and walks at base speed. The next TimeCheck tick
	/// includes it as a follower. Past five members, pos_actors has no slot for it.
	/// </summary>
	public void AddMembers()
	{
		membersCount++;

		Debug.Log("members : " + membersCount);

		actors[membersCount - 1].MoveTo(pos_End.position, speed_Pritevio, null);
		pos_actors[membersCount - 1] = actors[membersCount - 1].transform;
	}
}
