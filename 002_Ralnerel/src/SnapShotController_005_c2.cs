using UnityEngine;
using System.Collections;

/// <summary>
/// 사진촬영 씬의 레퍼런스를 Control 하는 클래스
/// </summary>
public class SnapShotController_005_c2 : MonoBehaviour {

	private const int NUMBER_MAX = 3;

	public GameObject[] numbers;
	public GameObject effSnapShot;
	public GameObject snapShotWebCam;
	public GameObject UserPhoto;
	public GameObject NonUserPhoto;
	public GameObject targetGuideLine;
	public GameObject nextScene;
	public AudioSource sndNumer;
	public AudioSource sndSnapShot;

	/// <summary>
	/// Do. 에서 전체 맞게끔 Delay값을 조정.
	/// 다음(타겟 트리 위해) 씬으로 이동될때(Load Begin)까지 닫게 해야함.
	/// </summary>
	public float nextScene_DelayTime = 1.0f;

	/// <summary>
	/// Index of the next countdown digit; it is never reset, so a second TakePictureStart on this
	/// instance jumps straight to the flash.
	/// </summary>
	private int count;	// delay Loop위해 선언
	private WebCamTexture webCamTexture;	// Debuging WebCam 확인용

	// Use this for initialization
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// 파라미터값이 3.0f ( 웹캠 준비되는 시간엔 약 2초정도 소요 ) 이상을 사용하는 여러 부분이 있기 때문에 코루틴 사용
	/// </summary>
	private void TakePictureStart(){
		targetGuideLine.SetActive( true );
		// Short initial delay; each later digit is shown one second after the previous one.
		StartCoroutine( ShowNumer(0.1f) );
	}

	/// <summary>
	/// 숫자 보여줌.
	/// 3초카운트 되면, 플래시 효과 보여줌.
	/// @param delay 딜레이 시키는 타임 시간
	/// </summary>
	/// <returns>The numer.</returns>
	private IEnumerator ShowNumer( float delay ){
		yield return new WaitForSeconds(delay);

		// After NUMBER_MAX digits the last one is hidden and the flash runs; numbers must hold at
		// least NUMBER_MAX entries.
		if( count == NUMBER_MAX ){
			// 마지막 숫자 제거
			numbers[ count - 1 ].SetActive( false );

			StartCoroutine( ActiveSnapShotEffect(0.3f) );
			yield return null;
		}else{
			// 효과음
			sndNumer.Play();

			// 이전 숫자 Off
			if( count > 0 )
				numbers[ count - 1 ].SetActive( false );

			// 다음 숫자 On
			numbers[ count ].SetActive( true );
			count++;

			// Chains a new coroutine per digit instead of looping, so a 3-digit count takes about
			// 0.1 + 3 × 1.0 seconds before the flash.
			StartCoroutine( ShowNumer(1.0f) );
		}
	}

	/// <summary>
	/// 플래쉬 이펙트 on, off...
	/// 3초 카운트 끝난 시점에서 찰칵!!! effect
	/// </summary>
	/// <returns>The snap shot effect.</returns>
	/// <param name="delay">Delay.</param>
	private IEnumerator ActiveSnapShotEffect( float delay ){

		// 효과음
		sndSnapShot.Play();

		effSnapShot.SetActive( true );

		yield return new WaitForSeconds(delay);

		effSnapShot.SetActive( false );

		targetGuideLine.SetActive( false );

		// 캡쳐 완료 Snapshot script에 TakeSnapshot() 호출
		snapShotWebCam.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );

		// 다음으로 이동할 수 있게끔 grid active
		yield return new WaitForSeconds( nextScene_DelayTime );
		// Held back by nextScene_DelayTime so the capture can finish before the player can move
		// on.
		nextScene.SetActive( true );
	}

	/// <summary>
	/// Creates the user photo.
	/// 최종으로 나오는 Object을 제거되지 않게끔 DontDestroyObject로 지정 = DontDestroy() 호출
	/// </summary>
	private void CreateUserPhoto(){
		// 웹캠 지원여부에 따라 NoMale Photo지정
		GameObject photo = UserPhoto;
		// With no webcam the fallback prefab is used, so later scenes still find an object named
		// "UserPhoto".
		if( WebCamTexture.devices.Length == 0 ){
			photo = NonUserPhoto;
		}else{
			photo = UserPhoto;
		}

		var userPhoto = Instantiate (photo) as GameObject;
		
		// Other scenes look the photo up by this exact name through GameObject.Find.
		userPhoto.name = "UserPhoto";
		userPhoto.tag = "DontDestroyObject";
		userPhoto.SetActive(true);
		
		DontDestroyOnLoad( userPhoto );
		
		Debug.Log( "CreateUserPhoto :: Don't Destroy OnLoad !!!" );
	}

}
