using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Rain-cloud watering game. It ends when EndCount reaches 10 or when EndCount_Time seconds have
/// passed, whichever comes first.
/// </summary>
public class ep219_c3_2_MainScript : MonoBehaviour
{
	public GameObject Cloud; // 구름 오브젝트
	public GameObject Rain; // 비 오브젝트

	public Transform[] Cloud_IdlePath; // 구름이 돌아다니는 Path
	public float EndCount_Time = 30f; // 게임 종료시까지 걸리는 시간 - 이후 게임 종료

	public GameObject[] TargetObj; // 게임할 오브젝트를 담을 GameObject Array

	/// <summary>
	/// One entry per TargetObj, at the same index. Counts the seconds the rain has overlapped that
	/// target, and it is never reset.
	/// </summary>
	float[] fGage; // 비가 맞는 시간 GameObject Array가 목표 

	/// <summary>
	/// Indexed in parallel with TargetObj, so it must have at least TargetObj.Length entries.
	/// </summary>
	public GameObject[] needRainMark; // 물줘야 하는 오브젝트를 알려줄 도우미

	public GameObject GuideHand; // 터치해야 하는 공간을 알려줄 손모양 오브젝트

	private float IdlePath_Time = 4f; // Idle Path 도는 시간

	public int EndCount; // 종료되기 위한 완성도값

	public GameObject Lake; // 호수 오브젝트 - 마지막에 움직이면서 번져가는 느낌 넣어주기 위함

	public GameObject DestinationLakePosition; // 최종호수위치가 될 도착지

	private bool isEnd; // 게임 종료여부

	private float fEndCount_Time; // 종료까지 걸리는 시간을 계산할때 사용할 값


	public GameObject ChangeEff; // 변화할 때 이펙트
	public GameObject ChangedEff; // 완성되었을 때 이펙트

	public ep219_c3_2_ChangeMapScript ChangeMap; // 게임 종료시 배경 바꿔줄 친구
	public GameObject WhiteScreen; // 호수 변화하기 전, 하얀화면

	public float WaitChange_Time = 2f; // 홀수 변하기까지 대기 - AudioPlay, Screen 순으로 작동

	public GameObject ClearCutScene; // 게임 클리어시 넘어갈 컷씬

	public GameObject Eff_Change; // 게임 종료시 이펙트

	public AudioSource Sound_Twinkle;
	public AudioSource Sound_StatIdle;
	public AudioSource Sound_Change;

	public GameObject[] FeedBack_CutScene;
	public GameObject[] FeedBack_Actor_CutScene;
	
	//mission add
	static Dictionary<string, int> bmb = null;
	static Dictionary<string, int> bmc = null;

	// Use this for initialization
	void Start ()
	{
		GuideHand.SetActive (false);  // 손가락은 2(터치인식을 나누기 위한)초의 딜레이 후에 보여질 예정(Touch스크립트)
		// Sized here rather than in the field so it always matches the TargetObj length set in the
		// Inspector.
		fGage = new float[TargetObj.Length]; // TargetObject Array Length 만큼 비가 맞은 'Time'을 담을 수 있는 float 배열 선언

		Cloud.GetComponent<ep219_c3_2_CloudScript> ().SetIsTouchEnable (true); // Cloud 클릭할 수 있도록 팅해주기

 

		// The lake drifts linearly over the full EndCount_Time. If the game ends early, EndGame
		// stops this tween and moves the lake straight to the destination.
		iTween.MoveTo (Lake, iTween.Hash ("position", DestinationLakePosition.transform.position, "time", EndCount_Time, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear)); // 게임 종료시끼가지 호수 조금씩 움직여줄 아이튠셋
	}

	// Update is called once per frame 
	void Update ()
	{
		if (isEnd == false) // 게임이 종료되지 않았을 때
		{
	
			fEndCount_Time += Time.deltaTime; // 종료까지의 시간을 더해줄 Time, 내가 미리 정해 놓은 'EndCount_Time'만큼 시간이 지나면 해당 게임 종료시켜버릴예정
			// EndGame sets isEnd on its first step, before the next frame, so the coroutine is
			// started only once even though this check runs every frame.
			if(fEndCount_Time >=  EndCount_Time || EndCount >= 10)
			{
				StartCoroutine("EndGame");
			}

			// Rain only counts while the cloud is being dragged. Overlap time before that is never
			// added to the gauge.
			if( Cloud.GetComponent<ep219_c3_2_CloudScript>().GetIsDrag() == true)
			{ 
				for (int i = 0; i < TargetObj.Length; i++)
				{
 
					// Uses an axis-aligned bounds overlap, not a physics collision, so the
					// colliders need no rigidbody or trigger setup.
					if (TargetObj [i].collider.bounds.Intersects (Rain.collider.bounds) == true) {
						GameObject Target = TargetObj [i].gameObject; // Array i번째 GameObject를 Target에 담아주기

						int ActType = 0; // 행동값을 넘겨주기 위한 변수

						fGage [i] += Time.deltaTime; // float Array = 비가 맞은 시간 i번째에는 Time 만큼 더해줌

						// Once a target reaches 2 seconds it stays at or above 2, so this branch
						// runs on every following frame of overlap. The checks inside each case
						// are what stop EndCount from being incremented more than once per target.
						if (fGage [i] >= 2) { // 만약 i번째가 2초 이상이 맞으면

							switch (Target.tag) // Tag별로 행동값을 넘겨줌
							{
					
							case "UFO": // 계란 프라이이~ 
								// ActionType 1 marks a UFO as already changed. After it is set,
								// later frames only restart the Action animation.
								if (Target.GetComponent<Animator> ().GetFloat ("ActionType") != 1) { // UFO액션의 행동값인 'ChangeMotion'을 변화시켜줌 
									FeedBackSound ();
									needRainMark [i].SetActive (false); // 물을 줘야하는 알림이 보이면 꺼주기
									Sound_Twinkle.Play ();


									EndCount++; // 완성도 +1

									Target.GetComponent<Animator> ().SetFloat ("ActionType", 1);


									GameObject ChangeEffect = Instantiate (ChangeEff, Target.transform.position, Quaternion.identity) as GameObject;  // 변화되는 매직하이까 이펙트 생성
									ChangeEffect.SetActive (true); // 이펙트 보이게 해주기
								}

								// Restarts the Action state whenever it is not playing, so the
								// animation keeps replaying for as long as the rain stays on the
								// target.
								if (Target.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Action") == false) { // UFO액션이 Idle상태일 때
									Target.GetComponent<Animator> ().Play ("Action"); // 돌아가는 함수 실행
									FeedBackActorSound (i);
								}
								break;


							case "MiniGameItem": // 미니게임아이템 -> 나뭇잎, 과일나무
								// Values 2 and 3 mean already changed. Only 0 or 1 lets the
								// change, and the EndCount increment, happen.
								if (Target.GetComponent<Animator> ().GetFloat ("ActionType") < 2) { // 과일나무와 나뭇잎의 행동값 액션 'ChangeMotion'이 0일때만 실행하고, 나뭇잎과 과일나무런 겹치지 않게 해줌
									FeedBackSound ();
									Sound_Twinkle.Play ();
									needRainMark [i].SetActive (false);

									EndCount++; // 완성도 +1

									// The int overload of Random.Range excludes the maximum, so
									// this picks either 2 or 3.
									ActType = Random.Range (2, 4); // '과일나무'와 '나뭇잎' 둘 중 하나 선택해 행동값을 KeyValue로 넣어줌
									Target.GetComponent<Animator> ().SetFloat ("ActionType", ActType);
		
									GameObject ChangeEffect = Instantiate (ChangeEff, Target.transform.position, Quaternion.identity) as GameObject;  // 변화되는 매직하이까 이펙트 생성
									ChangeEffect.SetActive (true); // 이펙트 보이게 해주기
								}

								if (Target.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Action") == false) { // 미니게임아이템의 Blend Tree의 상태가 Idle상태가 아닐 때
									Target.GetComponent<Animator> ().Play ("Action"); // 나뭇잎, 과일나무 BlendTree 실행
									FeedBackActorSound (i);
								}
								break;
				
							case "CollisionBox": // 솜사탕과 튤립은 BOOL값을 넘겨주니까 BoolAction 변수를 체크하여 넘겨줌
								// For these targets LoopAction true means not yet watered.
								// Clearing it both plays the change and blocks a second count.
								if (Target.GetComponent<Animator> ().GetBool ("LoopAction")) { // Task Manger -> Actions -> BoolAction 확인하고 실행
									FeedBackSound ();
									Sound_Twinkle.Play ();
									needRainMark [i].SetActive (false);

									EndCount++; // 완성도 +1

									Target.GetComponent<Animator> ().SetBool ("LoopAction", false);
			
									GameObject ChangeEffect = Instantiate (ChangeEff, Target.transform.position, Quaternion.identity) as GameObject; // 변화되는 매직하이까 이펙트 생성, 변화되는 매직하이까 이펙트 생성
									ChangeEffect.SetActive (true); // 이펙트 보이게 해주기
								}
								
								break;
							}
						}
					}
				} 
				
			}
		}
	}

	/// <summary>
	/// Starts one random feedback cut scene, but only if none of them is currently active, so the
	/// clips never overlap. Each cut scene object is expected to deactivate itself when it
	/// finishes.
	/// </summary>
	void FeedBackSound()
	{
		bool isPlay = false;

		for(int i=0;i<FeedBack_CutScene.Length;i++)
		{
			if(FeedBack_CutScene[i].activeSelf)
			{
				isPlay = true;
				break;
			}
		}

		if(!isPlay)
		{
			// An empty FeedBack_CutScene array would make this index 0 and throw.
			int rand=Random.Range (0, FeedBack_CutScene.Length);
			FeedBack_CutScene [rand].SetActive(true);
		}
	}

	/// <summary>
	/// Each target index can have its own actor clip. Indexes past the end of the array are
	/// silently skipped.
	/// </summary>
	void FeedBackActorSound(int ActorNum)
	{
		if(ActorNum < FeedBack_Actor_CutScene.Length)
		{
			if(!FeedBack_Actor_CutScene[ActorNum].activeSelf)
			{
				Debug.Log(ActorNum); 
				FeedBack_Actor_CutScene[ActorNum].SetActive(true);
			}
		} 
	}


	/// <summary>
	/// Finishes every target that was not watered, shows the white screen, then swaps the map after
	/// WaitChange_Time and plays the change effect after a second WaitChange_Time.
	/// </summary>
	IEnumerator EndGame()
	{
		// Set first so that Update stops scoring and does not start this coroutine again.
		isEnd = true;
		
		Cloud.GetComponent<ep219_c3_2_CloudScript> ().EndGame ();
		
		for (int i=0; i<TargetObj.Length; i++) { // Array 배열의 길이만큼 실행 
			
			// Assumes needRainMark has at least as many entries as TargetObj.
			needRainMark [i].SetActive (false);
			GameObject Target = TargetObj [i].gameObject;
			int ActType = 0;
			
			switch (Target.tag) { // 뭘 가져왔는디~
				
			case "UFO":
				if (Target.GetComponent<Animator> ().GetFloat ("ActionType") != 1) {
					Sound_Twinkle.Play ();
					Target.GetComponent<Animator> ().SetFloat ("ActionType", 1);
					
					GameObject ChangeEffect = Instantiate (ChangeEff, Target.transform.position, Quaternion.identity) as GameObject;
					ChangeEffect.SetActive (true);
				}
				
				Target.GetComponent<Animator> ().SetBool ("LoopAction", true);
				Target.GetComponent<Animator> ().Play ("LoopAction");
				break;
			
			case "MiniGameItem":
				
				if (Target.GetComponent<Animator> ().GetFloat ("ActionType") < 2) {
					
						Sound_Twinkle.Play ();
						ActType = Random.Range (2, 4);
						Target.GetComponent<Animator> ().SetFloat ("ActionType", ActType);
						
						GameObject ChangeEffect = Instantiate (ChangeEff, Target.transform.position, Quaternion.identity) as GameObject;
						ChangeEffect.SetActive (true);
				}
				
				Target.GetComponent<Animator> ().SetBool ("Action", true);
				Target.GetComponent<Animator> ().Play ("Action");
				break;
			
			case "CollisionBox":
				
				if (Target.GetComponent<Animator> ().GetBool ("LoopAction") == true) {
					Sound_Twinkle.Play ();
					Target.GetComponent<Animator> ().SetBool ("LoopAction", false);
		
					GameObject ChangeEffect = Instantiate (ChangeEff, Target.transform.position, Quaternion.identity) as GameObject; // 변화되는 매직하이까 이펙트 생성, 변화되는 매직하이까 이펙트 생성
					ChangeEffect.SetActive (true);
				}
				break;
			}
		}
		
		WhiteScreen.SetActive (true);
		Sound_StatIdle.Play ();
		
		yield return new WaitForSeconds (WaitChange_Time);
		// Stops the slow drift tween before the instant move, so the two tweens do not fight over
		// the lake position.
		iTween.Stop (Lake);
		// A time of 0 snaps the lake to its final position while the white screen hides the jump.
		iTween.MoveTo (Lake, DestinationLakePosition.transform.position, 0f); // Lake 오브젝트 이동				
		ChangeMap.ChangeMap (); // Map Change
		Cloud.GetComponent<ep219_c3_2_CloudScript> ().IdleAction ();
		
		yield return new WaitForSeconds (WaitChange_Time);
		{
			Sound_Change.Play ();
			Eff_Change.SetActive (true);
		}
	}
}
