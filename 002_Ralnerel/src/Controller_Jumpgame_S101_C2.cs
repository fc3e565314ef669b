using UnityEngine;
using System.Collections;

/** 각 캐릭터(액터)의 실질적 컨트롤러 */
public class Controller_JumpGame_S101_C2 : MonoBehaviour {	//Pritevio, Boots, Beny, Tico, Isa
	//--------- enum types can change value  -------------
	private const int PRITEVIO=0;   //int type
	private const int BOOTS=1;   //int type
	private const int BENY=2;   //int type
	private const int TICO=3;   //int type
	private const int ISA=4;   //int type

	/**
	 * @name AudioSource(사운드 컨트롤 타입)
	 * @{
	 */
	/** @brief 캐릭터들 악기 Play 음 */
	public AudioSource sound_MoveSong;
	/** @brief 캐릭터 점프 Play 음 */
	public AudioSource sound_Jump;
	/** @brief 캐릭터 별 먹기 Play 음 */
	public AudioSource sound_CatchStar;
	/** @brief 캐릭터 악기 사운드 Play 음 */
	public AudioSource sound_MusicInstrument;
	//** @} */ // group end 

	
	/** @brief 카메라 타겟 */
	public GameObject obj_Cam;
	/**< 
	 * @name ActorChar 캐릭터 클래스
	 * @{
	 */
	/** @brief 도라.전체 캐릭터의 기본 컨트롤 캐릭터 */
	public ActorChar actor_Pritevio;
	/** @brief 부츠.전체 캐릭터의 실질적 컨트롤 캐릭터 */
	public ActorChar actor_Boots;
	public ActorChar[]	actors;					// 캐릭터들 배열
	//** @} */ // group end 
	
	/**< 
	 * @name Tansform 캐릭터 포지션 클래스
	 * @{
	 */
	public Transform pos_Start;		// 캐릭터 시작 위치
	public Transform pos_End;			// 캐릭터 도착 위치
	//** @} */ // group end 
	
	
	/**< 
	 * @name 기타
	 * @{
	 */
	public string next_SceneName = "episodeS101_chapter2";	///< 다음 씬 이름
	
	public bool bSuccessBox;
	public float speed_Pritevio = 1.0f;

	private float distance;
	
	public GameObject collisionBox;
	public GameObject[] stars;
	public GameObject endActionItem;

	//** @} */ // group end 
	
	/**< 
	 * @name Transform 캐릭터 포지션 클래스
	 * @{
	 */
	private Transform pos_Pritevio;
	private Transform pos_Boots;
	private Transform[] pos_actors;
	//** @} */ // group end 
	
	/**< 
	 * @name 캐릭터 점프 동작 변수
	 * @{
	 */
	private bool bJumping = false;
	private float startJumpingTime;
	//** @} */ // group end 
	
	/**< 
	 * @name 캐릭터 액션 변수(악기 동작별)
	 * @{
	 */
	private bool bClap = false;
	
	int membersCount = 2;
	//** @} */ // group end 
	
	
	/**< 
	 * @name 터치 변수
	 * @{
	 */
	public Camera ui_Camera;
	public Transform preUfo;
	private float speed_Boots = 1.0f;
	private float[] speed_Followers = new float[5];
	private bool bTouchEffect = false;
	private Vector3 touchPos;
	//** @} */ // group end 
	
	private Vector3 tempPos;
	
	/**< 
	 * @name 튜토리얼
	 * @{
	 */
	public GameObject tutorial_Hand;
	public Transform tutorial_Pos01;
	public Transform tutorial_Pos02;
	public Transform tutorial_Pos03;
	private bool bIsTutorial = false;

	//** @} */ // group end 
	
	/**
	 *@brief 외부에 액터 GameObject, Transform Assigned
	 *@since 2012.6.20
	 */
	void Awake(){
		
		// Five slots are allocated, but only the first membersCount entries are filled here;
		// AddMembers fills the later ones one at a time, so actors must hold at least as many
		// entries as membersCount ever reaches.
		pos_actors = new Transform[5];
		
		for(int i=0; i<membersCount; i++)
		{ 	pos_actors[i] = actors[i].transform;		}

		
	}
	
	///< 코루틴
	/**
	 *@brief Pritevio 가 시작하며 다른 캐릭터등은 timing 차이를 두고 모션을 실행한다.
	 *@since 2012.6.21
	 *
	 *@return yield return new WaitForSeconds(0.5f)
	 */
	IEnumerator Start ()
	{
		
		// While this flag is set, Update ignores touches, so the scripted jumps below are the only
		// ones during the tutorial hand.
		bIsTutorial = true;
		
		// Camera follow is switched on before the move starts and off again in TimeCheck once the
		// song ends.
		obj_Cam.SendMessage("SetFollow", true, SendMessageOptions.DontRequireReceiver);

		yield return new WaitForSeconds(0.5f);
		
		sound_MoveSong.Play();
		
		
		// Every active member gets the same base speed here; TimeCheck then speeds up followers
		// that fall behind.
		for(int i = 0; i<membersCount ; i++){
			actors[i].MoveTo(pos_End.position, speed_Pritevio, null);
		}
		
		
		LookAkCamera();
						
		yield return new WaitForSeconds(0.8f);
		
		
		//---------------- 스토리 가이드
		iTween.MoveTo(tutorial_Hand, tutorial_Pos01.position, 2);
		
		yield return new WaitForSeconds(2);
		
		tempPos = tutorial_Pos01.position;
		tempPos.y += 0.5f;
		StartCoroutine("TouchEffect", tempPos);
		
		// The tutorial triggers a real jump, so a star box set at this moment is caught exactly as
		// a player touch would catch it.
		JumpAction();
		
		yield return new WaitForSeconds(0.3f);
		
		iTween.MoveTo(tutorial_Hand, tutorial_Pos02.position, 1.5f);

		yield return new WaitForSeconds(2);
		
		tempPos = tutorial_Pos02.position;
		tempPos.y += 0.5f;
		StartCoroutine("TouchEffect", tempPos);
		
		JumpAction();
		
		yield return new WaitForSeconds(0.3f);
		
		iTween.MoveTo(tutorial_Hand, tutorial_Pos03.position, 2);
		
		bIsTutorial = false;
		//---------------- 스토리 가이드
		
		
		
		yield return StartCoroutine(TimeCheck());
		
		
		
		
	}
	
	
	/**
	 *@brief 코루틴 스타트에서 호출, 각 캐릭터들의 거리 체크를 통하여 적정 속도를 조정한다.(체크 시간 0.2f)
	 *@since 2012.6.21
	 *
	 *@return yield return new WaitForSeconds(0.2f)
	 */
	IEnumerator TimeCheck(){
		yield return new WaitForSeconds(0.2f);
		
		// Each follower is compared with the actor just ahead of it. The gap 'ahead.x -
		// follower.x' selects the speed: 2 or more gives 5x speed_Pritevio, 0.7 up to 2 gives 2x, and
		// under 0.7 drops back to 1x. For example, with speed_Pritevio 1 and a gap of 1.2, speed 2 is
		// used.
		for(int i=0; i<membersCount-1; ++i){
			
			distance = pos_actors[i].position.x - pos_actors[i+1].position.x ;
			if(distance >= 2f){
				
				// speed_Boots is shared by all followers; each follower's own last speed is kept
				// in speed_Followers for its under-0.7 branch.
				speed_Boots = speed_Pritevio * 5;
				actors[i+1].MoveTo(pos_End.position, speed_Boots, null);
				speed_Followers[i+1] = speed_Boots;
			} else if(distance < 2f && distance >= 0.7f){
				speed_Boots = speed_Pritevio * 2;
				actors[i+1].MoveTo(pos_End.position, speed_Boots, null);
				speed_Followers[i+1] = speed_Boots;
			} else if(distance < 0.7f){
					// A new move is issued only when the speed actually changes from a boosted
					// value, so a follower that is already close does not get a new MoveTo every
					// tick.
					if(speed_Followers[i+1] == speed_Pritevio*2 || speed_Followers[i+1] == speed_Pritevio*5){
						speed_Boots = speed_Pritevio;
						speed_Followers[i+1] = speed_Boots;
						actors[i+1].MoveTo(pos_End.position, speed_Boots, null);
					}
				}
			
			Debug.Log("actor i : " + actors[i+1] + ", distance : " + distance + ", speed : " + speed_Boots);
		}
		
		
		// The end of the song is the end of the game: follow is released, the stars drift away for
		// 4 seconds, then the actors stop and the end item starts.
		if(sound_MoveSong.isPlaying == false )  //sound_MoveSong 재생이 다 끝났으면
		{
			obj_Cam.SendMessage("SetFollow", false, SendMessageOptions.DontRequireReceiver);

			RePositionStars();
			
			yield return new WaitForSeconds(4f);
		
			//** 이동 종료!!
			for(int i=0; i<membersCount ; i++){
				actors[i].Stop();
			}
			endActionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
			
			yield return null;
		}
		else
		{	yield return StartCoroutine(TimeCheck());		}
	}
	
	
	// Update is called once per frame
	/**
	 *@brief 매 프레임 호출, 터치 조작 시 점프와 악기 소리 액션을 실행한다.
	 *@since 2012.6.21
	 */
	void Update () {
		
		if(ui_Camera != null)
		{
			
			// The raycast runs every frame while the button is held, but a jump starts only on the
			// press; the TouchEffect and MusicAction guards limit how often the effects repeat.
			if(Input.GetKey(KeyCode.Mouse0) && Input.GetMouseButton(0))
			{
				if(bIsTutorial)
				{	return;		}
				
				Ray ray = ui_Camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (ray,out hit,100))
				{
					if(Time.timeScale==0)
					{	return;		}
					
					// Hits are matched by object name, so renaming these scene objects silently
					// disables jumping or the tambourine.
					if(hit.transform.name=="BGPlane")
					{
						if(Input.GetMouseButtonDown(0))
						{	JumpAction();		}
						
						touchPos = hit.point;
						StartCoroutine("TouchEffect", touchPos);
					}
					else if(hit.transform.name=="TambourineButton")
					{
						MusicAction();
												
						touchPos = hit.point;
						StartCoroutine("TouchEffect", touchPos);
					}
				}
			}
		}
	}
	
	
	IEnumerator TouchEffect(Vector3 pos){
		// This flag lets one effect through per 0.1 seconds. An existing UFO-tagged object is
		// moved to the touch point; a new one is instantiated only when none exists.
		if(bTouchEffect == false)
		{
			bTouchEffect = true;
			
			GameObject ufo = GameObject.FindGameObjectWithTag("UFO");
			
			if(ufo == null)
			{	Instantiate(preUfo, pos, Quaternion.identity); }
			else
			{	ufo.SendMessage("Position", pos);}
			
			yield return new WaitForSeconds(0.1f);
			
			bTouchEffect = false;
		}
		
	}

	/**
	 *@brief MusicAction 함수에서 호출.
	 *@since 2012.6.21
	 *
	 *@return yield return new WaitForSeconds(1.22f)
	 */
	IEnumerator  TimeCheck_Music(){
		// The 1.22 second wait lets the music motion play before Pritevio returns to motion 0. bClap
		// is released 0.3 seconds later, so taps are ignored for about 1.5 seconds.
		yield return new WaitForSeconds(1.22f);
		MoveType(0);
		
		yield return new WaitForSeconds(0.3f);
		bClap = false;
		StopCoroutine("TimeCheck_Music");
	}
	
	/**
	 *@brief 모션을 플레이 한다(Wave)
	 *@since 2012.6.21
	 *@param indextype Wave 모션의 인덱스가 float 값으로 들어온다.
	 */
	void MoveType(float indextype) {
		
		
		actor_Pritevio.SetMoveType(indextype); 
		
	}
	
	/**
	 *@brief 악기 실행 동작
	 *@since 2012.6.21
	 */
	void MusicAction() {
		// 액션코드
		if (bClap == false)
		{	
			bClap = true;
			MoveType(1);	// Music

			StartCoroutine("TimeCheck_Music");			
			//** 악기 실행 소리 재생
			
			sound_MusicInstrument.Play();
			
			
		}
	}
	
	/**
	 *@brief 점프 동작 플레이
	 *@since 2012.6.21
	 */
	void JumpAction(){
		Vector3 jumpPos;
		// The jump lands 0.5 units ahead of actor 0 along x, measured from where actor 0 stands
		// now.
		jumpPos = actors[0].transform.position;		//** 도라 기준 점프..
		jumpPos.x += 0.5f;
		
		// The catch state is decided when the jump starts, from whatever SetSuccessBox last
		// reported.
		if(bSuccessBox)
		{	
			if (collisionBox != null)
			{
				collisionBox.SendMessage("SetFollowStar", SendMessageOptions.RequireReceiver);
			}
			
			actors[0].SetCatching(true);
		
			sound_CatchStar.Play();
		}
		else
		{
			actors[0].SetCatching(false);
		}

		bJumping = true;
		startJumpingTime = Time.time;
		
		actors[0].JumpTo(jumpPos, 1);

		//** 별 점프 실행 소리 재생	
		sound_Jump.Play();
		
	}
	
	//** 각 개체들 연쇄 점프 감안하여 SetSuccessBox($bool) , SetCollisionBox($GameObject) 로 나눔.

	/**
	 *@brief action 스크립트 에서 호출, 특정 콜라이더(별과 연동)
	 *@since 2012.6.28
	 *@param bsuccess 콜라이더와 연동된 bool 파라미터가 들어온다.(bool)
	 */
	public void SetSuccessBox(bool bsuccess){
		
		bSuccessBox = bsuccess;
		
		// Clearing the box along with a false flag means a stale star collider can never be told
		// to follow on a later jump.
		if(bSuccessBox==false)
		{	collisionBox = null;		}
		
	}
	
	/**
	 *@brief action 스크립트 에서 호출, 특정 콜라이더(별과 연동)
	 *@since 2012.6.28
	 *@param box 별과 연동된 콜라이더
	 */
	public void SetCollisionBox(GameObject box){
		collisionBox = box;
	}

	/**
	 *@brief 게임 종료 후 시간끌기용 별 움직임(move도 가능하나 꼬일수 있으니 전부 iTween 으로 통일
	 *@since 2012.7.2
	 */
	void RePositionStars(){
		
		float randNum, x, y, rand;
		Vector3 tempPos;
		
	  foreach(GameObject star in stars)
		{
			if(star != null){
				star.SendMessage("SetStop", SendMessageOptions.RequireReceiver);
				tempPos = star.transform.position;
				// The angle falls in [-2, 1.8) radians, measured from straight up (sin gives x,
				// cos gives y), so each star goes 5 units in a mostly upward direction over 15
				// seconds.
				randNum = Random.value*3.8f-2f;
				
				Debug.Log("randNum = " + randNum);
				
				
				// **** y = cos(θ)*Rad, x = sin(θ)*Rad 
				
				rand = 5f;
				
				x = Mathf.Sin(randNum)*rand;
				y = Mathf.Cos(randNum)*rand;
				iTween.MoveTo(star, new Vector3(x+tempPos.x, y+tempPos.y, tempPos.z), 15f);
			}
		}
	}
	
	/**
	 * @brief 바라볼 타겟 설정, 캐릭터들이 동시에 바라볼 카메라로 설정
	 * @since 2012.6.26
	 */
	void LookAkCamera(){
		
		for(int i=0; i<membersCount; i++)
		{	actors[i].LookAt(obj_Cam.transform, obj_Cam.transform.position, false);		}		
		
	}
	
	/**
	 * @brief 바라볼 타겟 설정, 캐릭터들이 동시에 바라볼 카메라를 처음 방향으로 원래 포지션으로 설정
	 * @since 2012.6.28
	 */
	void ResetLookAt(){
	
		for(int i=0; i<membersCount; i++)
		{	actors[i].LookAt(pos_End, pos_End.position, false);		}					
		
	}
	
	/**
	 *@brief 캐릭터 members 숫자를 늘려준다.
	 *@since 2012.7.12
	 */
	public void AddMembers(){
		
		membersCount += 1;
		
		Debug.Log("members : " + membersCount);
		
		// The new member starts moving first, and its transform is registered afterwards, so
		// TimeCheck can include it on its next tick.
		actors[membersCount-1].MoveTo(pos_End.position, speed_Pritevio, null);
		pos_actors[membersCount-1] = actors[membersCount-1].transform;
	}
}
