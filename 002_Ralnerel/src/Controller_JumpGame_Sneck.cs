/*
 * Runs a jump minigame timed to a song: the group walks toward pos_End while a tap on the
 * background makes the lead actor jump and a tap on the tambourine plays an instrument. Start
 * plays a scripted tutorial that performs two jumps itself, then hands over to TimeCheck, which
 * keeps the followers in line until the song ends. At that point the stars scatter, the actors
 * stop four seconds later and endActionItem is started. Other objects call SetCollisionBox and
 * SetSuccessBox, which decide whether the next jump counts as a catch.
 */
using UnityEngine;
using System.Collections;

public class Controller_JumpGame_Sneck : MonoBehaviour {

	const	int	PRITEVIO		= 0;
	const	int	BOOTS		= 1;
	const	int	BENY		= 2;
	const	int	TICO		= 3;
	const	int	ISA			= 4;

	public	AudioSource				sound_MoveSong			= null;
	public	AudioSource				sound_Jump				= null;
	public	AudioSource				sound_CatchStar			= null;
	public	AudioSource				sound_MusicInstrument	= null;
	

	public	GameObject				obj_Cam					= null;

	public string next_SceneName = "episode13_chapter2a";


	
	public	ActorChar				actor_Pritevio				= null;
	public	ActorChar				actor_Boots				= null;

	public  ActorChar[]		actors;


	
	public	Transform	pos_Start			= null;
	public	Transform	pos_End				= null;
	public	float		speed_Pritevio = 1.0f;
	private	float[]		speed_members = new float[5];
	
	private	Transform	pos_Pritevio 			= null;
	private Transform	pos_Boots 			= null;
	/// <summary>
	/// Transforms TimeCheck reads to measure gaps; only the first membersCount slots are filled, by
	/// Awake and AddMembers, out of five.
	/// </summary>
	private Transform[]	pos_actors;
	
	
	private	bool		bJumping			= false;
	private	float		startJumpingTime	= 0.0f;
	private float   	distance;	
	
	public	bool		bSuccessBox			= false;


	

	
	public	GameObject	collisionBox		= null;
	public	GameObject[]	stars			= null;

	public	GameObject	endActionItem		= null;
	
	private	bool		bClap				= false;
	


	public	Camera		ui_Camera			= null;
	public	Transform	preUfo				= null;
	
	
	private	bool		bTouchEffect		= false;
	private Vector3 	touchPos			= Vector3.zero;
	
	// 맨 앞에 있는 사람과 그 다음 사람의 거리 체크하기
	private int 		membersCount		= 2;
	private Vector3 	tempPos;
	
	public	GameObject	tutorial_Hand					= null;
	public	Transform	tutorial_Pos01					= null;
	public	Transform	tutorial_Pos02					= null;
	public	Transform	tutorial_Pos03					= null;
	/// <summary>
	/// True while Start plays the tutorial; Update ignores taps until it is cleared, so player
	/// jumps cannot mix with the scripted ones.
	/// </summary>
	private	bool		bIsTutorial						= false;

	void Awake()
	{
		pos_actors = new Transform[5];
		for(int i=0; i<membersCount; i++)
			pos_actors[i] = actors[i].transform;

		
	}

	private IEnumerator Start()
	{

		bIsTutorial = true;
		
		obj_Cam.SendMessage("SetFollow",true, SendMessageOptions.DontRequireReceiver);
		
		yield return new WaitForSeconds(0.5f);
		
		sound_MoveSong.Play();
		
		// 노래에 맞춰 이동
		
		for(int i=0; i<membersCount; i++)
			actors[i].MoveTo(pos_End.position, speed_Pritevio, null);
		
	

		
		
		LookAkCamera ();
		 

		yield return new WaitForSeconds(0.8f);
		// 튜토리얼
		iTween.MoveTo(tutorial_Hand, tutorial_Pos01.position, 2.0f);

		// 손가락 먼저 보임.
		yield return new WaitForSeconds(2.0f);		
		
		tempPos = tutorial_Pos01.position;
		tempPos.y += 0.5f;
		StartCoroutine("TouchEffect",tempPos);
		JumpAction();
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(tutorial_Hand, tutorial_Pos02.position, 1.5f);
		
		yield return new WaitForSeconds(2.0f);
		tempPos = tutorial_Pos02.position;
		tempPos.y +=0.5f;
		StartCoroutine("TouchEffect",tempPos);
		JumpAction();
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(tutorial_Hand, tutorial_Pos03.position, 2.0f);
		
		bIsTutorial = false;
		
		yield return StartCoroutine (TimeCheck());

	}
	
	
	
	
	/// <summary>
	/// Every 0.2 seconds, compares each follower's x with the actor ahead and sets the follower's
	/// speed. A gap of 2 or more gives five times speed_Pritevio, 0.7 up to 2 gives double, and
	/// below 0.7 drops back to base. For example, with speed_Pritevio 1, a leader at x 10 and a
	/// follower at 7.5 give distance 2.5, so the follower moves at 5. The coroutine starts itself
	/// again until sound_MoveSong stops.
	/// </summary>
	private IEnumerator TimeCheck()
	{
		yield return new WaitForSeconds(0.2f);
		
		for(int i=0; i<membersCount-1; i++ ){
			
			distance  =  pos_actors[i].position.x -pos_actors[i+1].position.x;
				
			if(distance >= 2.0f){
				speed_members[i+1] = speed_Pritevio * 5.0f;
				actors[i+1].MoveTo(pos_End.position, speed_members[i+1] , null);
				
			}else if(distance <2.0f && distance >=0.7f){
				
				speed_members[i+1] = speed_Pritevio * 2.0f;
				actors[i+1].MoveTo(pos_End.position, speed_members[i+1] , null);
				
			}else if(distance < 0.7f){
				// The exact float match only resets a follower that was boosted above; a follower
				// still at its initial zero entry is left alone.
				if( (speed_members[i+1] == speed_Pritevio * 2.0f)  ||   (speed_members[i+1] == speed_Pritevio * 5.0f) ){
					speed_members[i+1] = speed_Pritevio;

					actors[i+1].MoveTo(pos_End.position, speed_members[i+1] , null);
				}
					
			}	
		}
				
		
		if (sound_MoveSong.isPlaying == false) {
			
			obj_Cam.SendMessage("SetFollow",false, SendMessageOptions.DontRequireReceiver);
			
			
			RePositionStars ();
			
			yield return new WaitForSeconds(4.0f);
			
			for(int i=0; i<membersCount; i++)
				actors[i].Stop();
			
			endActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
			 
			
			yield return null;
			
		} else {
			yield return StartCoroutine (TimeCheck());
		}
	}
	
	void Update()
	{
		bool bdraPlayUserShortCut = Input.GetKeyDown(KeyCode.Mouse0);
		
		if (ui_Camera == null)
			return ;
		
		if (bdraPlayUserShortCut) {
			if (Input.GetMouseButton(0)) {
								
				// 튜토리얼 동안에는 누르지 못함
				if(bIsTutorial)	return;
				
				
				RaycastHit hit;
				Ray ray = ui_Camera.ScreenPointToRay (Input.mousePosition);
				
				if (Physics.Raycast (ray, out hit, 100.0f)) {
					
					
					if(Time.timeScale == 0f) 
					{
						return;
					}
					
					// Hits are routed by object name; anything other than the background plane or
					// the tambourine is ignored.
					if(hit.transform.name == "BGPlane"){
						
						JumpAction ();
						
						touchPos = hit.point;
						StartCoroutine ("TouchEffect", touchPos);
						
					}else if (hit.transform.name == "TambourineButton"){
						
						MusicAction();
						touchPos = hit.point;
						StartCoroutine ("TouchEffect", touchPos);
						
					}
				}
			}
		}
		
	}


	/// <summary>
	/// Shows a marker at the tap point by reusing the object tagged UFO, or by spawning preUfo if
	/// there is none. bTouchEffect drops any call that arrives within 0.1 seconds of the previous
	/// one.
	/// </summary>
	private	IEnumerator TouchEffect(Vector3 pos)
	{	
		if(!bTouchEffect){
			
			bTouchEffect = true;
			
			GameObject ufo = GameObject.FindGameObjectWithTag("UFO");
			
			if(ufo == null){
				
				Instantiate(preUfo, pos, Quaternion.identity);
				
			}else{
				
				ufo.SendMessage("Position", pos);
				
			}
			
		    yield return new WaitForSeconds(0.1f);	
			
			
			bTouchEffect = false;
		} 
	}




	
	
	/// <summary>
	/// Sets the lead back to move type 0 1.22 seconds after the instrument starts, then clears
	/// bClap 0.3 seconds later, so the next tambourine tap is accepted about 1.52 seconds after the
	/// last.
	/// </summary>
	private	IEnumerator TimeCheck_Music()
	{

		yield return new WaitForSeconds(1.22f);

		MoveType(0);
		
		yield return new WaitForSeconds(0.3f);

		
		bClap= false;
		StopCoroutine("TimeCheck_Music");
		

	}
	private	void MoveType(float indextype)
	{
			
		actor_Pritevio.SetMoveType(indextype);
		

	}

	
	

	private	void MusicAction()
	{	

		if (bClap == false) {
			
			bClap = true;
					
			MoveType (1);	
			
			StartCoroutine ("TimeCheck_Music");

			sound_MusicInstrument.Play ();
			
			
		}
		
	}
	
	/// <summary>
	/// Makes the lead jump 0.5 units forward along x from where it stands. When bSuccessBox is set
	/// the jump is a catch: the box gets SetFollowStar and the catch sound plays; otherwise
	/// catching is turned off.
	/// </summary>
	private	void JumpAction()
	{	
		Vector3 posContol = pos_actors[0].position;
		
		posContol.x += 0.5f;
		
		// 성공여부와 관계 없이 일단 위치를 받아 둠.
		if (bSuccessBox == true) {
			
			if(collisionBox != null){
				collisionBox.SendMessage("SetFollowStar", SendMessageOptions.DontRequireReceiver);
			}	
			
			actors[0].SetCatching (true);
			sound_CatchStar.Play ();
			
		}else{
			
			actors[0].SetCatching (false);
		}
		
		
		
		
		
		bJumping = true;
		startJumpingTime = Time.time;		
		
		actors[0].JumpTo (posContol, 1.0f);

		sound_Jump.Play();
	}

	
	/// <summary>
	/// Clearing success also drops collisionBox, so a catch needs a new SetCollisionBox before it
	/// can notify a box.
	/// </summary>
	public	void SetSuccessBox(bool	bsuccess)
	{
		bSuccessBox = bsuccess;
	
		
		if(bSuccessBox == false)
		{
			collisionBox = null;
		}
	}
	
	
	
	public	void SetCollisionBox(GameObject box)
	{
		collisionBox = box;

	}
	
	
	/// <summary>
	/// Stops each non-null star and sends it 5 units away over 15 seconds. The angle is drawn from
	/// -2 up to 1.8 radians, with sine for x and cosine for y. An angle of 0 sends a star straight
	/// up, and 1.57 sends it right at the same height.
	/// </summary>
	private	void	RePositionStars()
	{
		float	randNum;
		float	x,y, r;
		Vector3 pos;
		
		foreach(GameObject star in stars)
		{
			if(star != null){
				
				
				star.SendMessage("SetStop", SendMessageOptions.DontRequireReceiver);
				
				pos = star.transform.position;
				randNum = (Random.value *3.8f) - 2.0f;
				
				Debug.Log("randNum = " + randNum);
				
				r = 5.0f;
				
				x = Mathf.Sin (randNum) * r;
				y = Mathf.Cos (randNum) * r;
				
				iTween.MoveTo(star, new Vector3(x + pos.x, y + pos.y, pos.z), 15.0f);
			}
		}
	}
	
	
	private	void	LookAkCamera()
	{
		
		for(int i=0; i<membersCount; i++) {
			actors[i].LookAt(obj_Cam.transform, obj_Cam.transform.position, false);			
		}
		
	}
	
	private	void	ResetLookAt()
	{
		
		for(int i=0; i<membersCount; i++) { 
			actors[i].LookAt(pos_End, pos_End.position, false);			
		}
		
	}


	/// <summary>
	/// Adds the next actor in actors to the group at base speed and registers its transform, so
	/// TimeCheck starts pacing it.
	/// </summary>
	public void AddMembers(){
		membersCount ++;
		Debug.Log ("members : "+membersCount);
		actors [membersCount - 1].MoveTo (pos_End.position, speed_Pritevio, null);
		pos_actors [membersCount - 1] = actors [membersCount - 1].transform;
	}

}
