using UnityEngine;

/// <summary>
/// Firework game loop. Music starts, fireworks spawn on a timer, and the game ends once the music's
/// run time has passed.
/// </summary>
public class Game_Controller_s207C3 : MonoBehaviour {
	private GameSTATE_eps207C3 gameSTATE = GameSTATE_eps207C3.eSetup;
	
	// Multi_Touch에 필요한 변수
	private RaycastHit hit;
	private GameObject hitGameObject;
	private Ray ray;
	private bool isTouch;
	
	private Vector2 nowPosition;	// 현재 폭죽 위치
	private Vector2 comboPosition;	// 콤보 폭죽 위치
	
	public AudioClip bgm;
	public float backgroundMusicPlayTime;
	private float bgmStartPlayTime;
	public Camera targetCamera;
	public Transform[] range;
	
	public GameObject ObjectsContainer;
	private Transform tmpEffect;
	
	private string[] arrFigure = { "Circle", "Heart", "Star"};
	private string[] arrColor = { "Blue", "Green", "Purple", "Red", "Yellow"};
	private string[] arrSize = { "Large", "Medium", "Small"};
	
	private int index;
	
	public GameObject endingDialog;
	public GameObject success_sound;
	
	public GameObject[] touchEffect;
	public GameObject firecrackerObject;
	public GameObject comboFirecrackerObject;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GameState();
	}
	
	/******************************** 함수 시작 ********************************/		
	/// <summary> GameState </summary>
	public void GameState()
	{
		switch (this.gameSTATE)
		{
			case GameSTATE_eps207C3.eNothing:
			
				return;
			
			// Setup waits in eNothing. Something outside this class must call Set_eStart to begin.
			case GameSTATE_eps207C3.eSetup:
				
				Set_eNothing();
				
			break;
			
			case GameSTATE_eps207C3.eStart:
			
				StartGame();
				
				Enable_Touch();
				Set_eTouchListner();
				
			break;
			
			case GameSTATE_eps207C3.eTouchListner:
			
				TouchListener();
				
			break;
			
			case GameSTATE_eps207C3.eEnd:
			
				// Stops spawning, so no new fireworks appear behind the ending dialog.
				CancelInvoke("RandomCreateFirecracker");
				
				endingDialog.SetActive(true);
				
				Set_eNothing();
				
			break;
		}
	}
	
	/// <summary>	재시작을 위한 함수	</summary>
	public void RePlay()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>	화면을 터치했을 때 일어나는 이벤트	</summary>
	public void TouchListener()
	{
		if ( Input.GetMouseButtonDown(0) && isTouch)
		{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition); 
			
			if (Physics.Raycast (ray, out hit, 100.0f)) 
			{
				hitGameObject = hit.transform.gameObject;
				switch (hitGameObject.name)
				{
				// The collider is a child of the firework, so the hit is forwarded to its parent.
				case "Touch_Collider":
				
					hitGameObject.transform.parent.SendMessage("HitAction");
					break;
					
				case "BG":
				
					// Taps on the background only spawn a decorative effect.
					TouchGimmick(ray.origin);
					break;
				}
			}
		}
	}
	
	/// <summary> 터치하면 별이 생성되는 함수 </summary>
	public void TouchGimmick(Vector3 pos)
	{
		// The effect is placed at depth 10, whatever the camera's ray origin depth was.
		pos.z = 10;
		GameObject balloonEffect = (GameObject)Instantiate(touchEffect[Random.Range(0, touchEffect.Length)].gameObject, pos, Quaternion.identity);
		balloonEffect.SetActive(true);
		
		Destroy(balloonEffect, 3);	// 3초후 파괴
	}
	
	/// <summary>	게임 첫 실행시 발동되는 함수	</summary>
	public void StartGame()
	{
		audio.PlayOneShot(bgm);
		// This is the reference time for NormalFirecracker's end-of-music check.
		bgmStartPlayTime = Time.time;
		
		Firecracker_Invoke();	// 폭죽 첫 생성 타이머
	}
	
	/// <summary>	폭죽 랜덤으로 인보크하는 함수	</summary>
	public void Firecracker_Invoke()
	{
		// The first spawn comes after 2 seconds, then one spawn per second.
		InvokeRepeating("RandomCreateFirecracker", 2, 1);
	}
	
	/// <summary>	폭죽을 랜덤으로 생성	</summary>
	public void RandomCreateFirecracker()
	{
		// There is a 1 in 10 chance per tick of a combo. The combo cancels the repeating spawn,
		// and this class does not restart it.
		if (Random.Range(0, 10) == 0)
		{
			CancelInvoke("RandomCreateFirecracker");
			ComboFirecracker();
		}
		else
			NormalFirecracker();
	}
	
	/// <summary>	일반 불꽃놀이 생성	</summary>
	public void NormalFirecracker()
	{
		// The end check lives only here. The game ends on the first normal tick after
		// backgroundMusicPlayTime seconds have passed since StartGame.
		if( Time.time - bgmStartPlayTime < backgroundMusicPlayTime)
		{
			// Spawned at the origin. The firework's OnEnable moves its own parts to a random spot.
			GameObject normalFirecracker = (GameObject)Instantiate(firecrackerObject.gameObject, Vector3.zero, Quaternion.identity);
			normalFirecracker.SetActive(true);
		}
		else
			Set_eEnd();
	}
	
	/// <summary>	콤보 상태의 불꽃놀이 생성	</summary>
	public void ComboFirecracker()
	{
		// Combos use range[0] and range[1] as corners, a different area from normal fireworks.
		comboPosition = new Vector2(Random.Range(range[0].position.x, range[1].position.x), Random.Range(range[0].position.y, range[1].position.y));
		
		GameObject comboFireCracker = (GameObject)Instantiate(comboFirecrackerObject.gameObject, new Vector3(comboPosition.x, comboPosition.y, comboFirecrackerObject.gameObject.transform.position.z), 
																Quaternion.identity);
		comboFireCracker.SetActive(true);
		// The combo object is removed after 6 seconds whether or not it was tapped.
		Destroy(comboFireCracker, 6f );
	}
	
	/// <summary>	터치로 폭죽을 터트렸을 때 일어나는 일	</summary>
	public void FinishedFirecracker()
	{
		// Plays a burst at a random spot with a random figure, color and size. The chosen name
		// must match a child of ObjectsContainer.
		nowPosition = new Vector2(Random.Range(range[0].position.x, range[3].position.x), Random.Range(range[0].position.y, range[3].position.y));
		
		string figure = arrFigure[Random.Range(0, arrFigure.Length)];
		string color = arrColor[Random.Range(0, arrColor.Length)];
		string size = arrSize[Random.Range(0, arrSize.Length)];
		
		string nowEffectString = figure + color + size;
		
		tmpEffect = ObjectsContainer.gameObject.transform.FindChild(nowEffectString);
		
		GameObject nowEffect = (GameObject)Instantiate( tmpEffect.gameObject, new Vector3(nowPosition.x, nowPosition.y, tmpEffect.gameObject.transform.position.z), 
																		Quaternion.identity );
		
		if (nowEffect)
		{
			success_sound.SetActive(true);
			nowEffect.SetActive(true);
			Destroy(nowEffect, 3);	// 파티클 지연시간이 최대 3초일 경우 
		}
	}
	
	/******************************** Set Function ********************************/
	/// <summary> gameSTATE를 eNothing으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eNothing()
	{
		this.gameSTATE = GameSTATE_eps207C3.eNothing;
	}
	
	/// <summary> gameSTATE를 eStart으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eStart()
	{
		this.gameSTATE = GameSTATE_eps207C3.eStart;
	}
	
	/// <summary> gameSTATE를 eTouchListner으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eTouchListner()
	{
		this.gameSTATE = GameSTATE_eps207C3.eTouchListner;
	}
	
	/// <summary> gameSTATE를 eEnd으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eEnd()
	{
		this.gameSTATE = GameSTATE_eps207C3.eEnd;
	}
	
	/******************************** Etc Function ********************************/
	/// <summary> 터치활성화 함수 </summary>
	public void Enable_Touch()
	{
		isTouch = true;
	}
	
	/// <summary> 터치비활성화 함수 </summary>
	public void Disable_Touch()
	{
		isTouch = false;
	}
	/******************************** 함수 끝 ********************************/
}
