using UnityEngine;

public class AudioVolumeController : MonoBehaviour {
	//AudioSoruce 붙어있는 오브젝트
	public GameObject audioObject;
	//AudioSource
	private AudioSource audio;
	//설정 볼륨
	public float volume;
	//원본 볼륨
	private float originVolume;
	//온본 볼륨 갚 저장(수정용)
	private float temp;
	
	//FadeOut 되는중인가?
	private bool changingOut;
	//FadOut 후 온본볼륨까지 돌려놓아는중인가?
	private bool changingIn;
	//바뀌어야하는 속도(올라가야하는지 내려가야하는지에 따라 +, -가 들어감)
	private float speed;
	//FadeOut 속도
	public float fadeOutSpeed = 0.2f;
	
	// Use this for initialization
	void Start () {
		// originVolume is read once here; FadeReturn always goes back to this value. E.g. a fade
		// from 1.0 to 0.2 at speed 0.2 takes about 4 seconds and stops within 0.01 of the target.
		Init();
	}
	
	//초기화!
	private void Init()
	{
		//객체가 없으면 자기 자신 객체를 가지고온다.
		if(audioObject == null)
		{
			// audioObject must carry an AudioSource; every message handler uses it directly.
			audioObject = gameObject;
		}
		//Audio setting
		audio = audioObject.GetComponent<AudioSource>();
		//원본 볼륨 현재 볼륨으로 초기화
		originVolume = audio.volume;
		//바뀌는중인가? 초기화
		changingOut = false;
		changingIn = false;
	}
	
	// Update is called once per frame
	void Update () {
		//내려가는 중이라면
		if(changingOut)
		{
			//현재 볼륨이 설정 볼륨이 아니라면
			if(Mathf.Abs(temp - volume) > 0.01f)
			{
				//tempvolume 을 내려가야하는 속도만큼 감소
				temp += speed * Time.deltaTime;
				//audio의 볼륨을 수정한다.
				audio.volume = temp;
			}
			// 내려가는중이고 설정 볼륨에 도달하면
			else
			{
				//설정볼륨으로 set
				audio.volume = volume;
				//내려가는거 끝
				changingOut = false;
				//test 용!
				Debug.Log("End FadeOutVolume");
			}
		}
		//올라가는중이라면
		if(changingIn)
		{
			//원본 볼륨이 아니면
			if(Mathf.Abs(temp - originVolume) > 0.01f)
			{
				//temp 원본 볼륨만큼 수정
				temp += speed * Time.deltaTime;
				//volume 돌려놓기
				audio.volume = temp;
			}
			//원본 볼륨과 같아지면
			else
			{
				//원본볼륨으로 set
				audio.volume = originVolume;
				//올라가는거 끝
				changingIn = false;
				//test 용!
				Debug.Log("End FadeReturn");
			}
		}
	}
	
	//sendmessage 용, 설정볼륨셋
	private void SetVolume()
	{
		// Sets the volume at once; a running fade keeps overwriting it each frame until it
		// finishes.
		audio.volume = volume;
	}
	
	//sendmessage 용, 원본볼륨셋
	private void ReturnVolume()
	{
		audio.volume = originVolume;
	}
	
	//음악 중지
	private void Pause()
	{
		audio.Pause();
	}
	
	//음악 시작
	private void Play()
	{
		audio.Play();
	}
	
	//설정볼륨까지 페이드아웃
	private void FadeOutVolume()
	{
		//만약 아웃, 인이 진행중이라면 실행 x
		if(changingOut || changingIn)	return;
		//임시 변수에 원본볼륨 셋팅
		temp = originVolume;
		//원본볼륨 - 설정볼륨 이 0보다 크면
		if(originVolume - volume > 0)
		{
			//스피드는 페이드아웃 스피드에 - 
			speed = -fadeOutSpeed;
		}
		//0보다 작으면
		else
		{
			//스피가 +
			speed = fadeOutSpeed;
		}
		//내려가는 중이라고 표시
		changingOut = true;
	}
	
	//원래 볼륨으로 페이드인
	private void FadeReturn()
	{
		//만약 아웃, 인이 진행중이라면 실행 x
		if(changingOut || changingIn)	return;
		//임시변수에 볼륨 셋팅
		temp = volume;
		//원본볼륨 - 설정볼륨이 0보다 크면
		if(originVolume - volume > 0)
		{
			//속도 +
			speed = fadeOutSpeed;
		}
		//0보다 작으면
		else
		{
			//속도 -
			speed = -fadeOutSpeed;
		}
		//올라가는 중이라고 표시
		changingIn = true;
	}
}
