/*
 * Runs a tap-to-collect star sequence in which Update polls three flags: bStart for raycast
 * clicks, bTime for an idle-hint timer, and bMoveCloud for spawning clouds and timed gimmicks.
 * Clicking the star object sends it along the child path under starEnterpath with iTween, and the
 * tween's completion callback DisableStar reopens clicks and clouds. At the third and sixth
 * collected star, DisableStar instead stops everything and shows the crow or rocket scene. Rocket
 * and firework gimmicks alternate on their own countdown and end in SetUpGimmick or DisableRocket.
 * ClickEnable, TimeEnable and MoveCloudEnable have no caller inside the class, and Unity's
 * SendMessage can reach private methods by name.
 */
using UnityEngine;
using System.Collections;

public class gameController_119C1 : MonoBehaviour
{
	public bool	bStart = false;				//ゲームスタートすると、クリックイベントが取れるチェックする
	public bool bTime = false;				//時間チェックするかどうかのフラグ
	/// <summary>
	/// Gates SetCloudPos each frame; it is cleared while a star flies in and set again by
	/// DisableStar or MoveCloudEnable.
	/// </summary>
	private bool bMoveCloud = false;

	public GameObject pritevio;
	
	private Ray ray;							//レイの用意
	private RaycastHit hit;					//レイキャスト
	private Vector3 hitObjPos;				//ヒットしたゲームオブジェクトのポジションの受け取り

	public float waitTime = 5.0f;			// 待ち時間（タッチエフェクトを出すまでの時間）
	/// <summary>
	/// Actually a countdown from waitTime, decremented in TimeCheck; every valid click resets it,
	/// so the hint appears only after waitTime seconds without a hit.
	/// </summary>
	private float limitTime = 0;			// 経過時間
	/// <summary>
	/// Countdown between cloud spawns; it starts at 0, so the first cloud appears on the first
	/// frame clouds are enabled.
	/// </summary>
	private float limitTime2 = 0;		//雲動き始めた時から経過時間
	/// <summary>
	/// Countdown to the next gimmick, refilled with gimmickTime each time one launches.
	/// </summary>
	private float limitTime3 = 0;

	public float cloudTime = 1.0f;		//雲が出る発生
	public float gimmickTime = 13.0f;		//ギミックが出る間隔

	private int starEffIndex = 0;
	/// <summary>
	/// One index chosen per gimmick for rocketObj, fireworkStarObj and rocketPos, later reused as
	/// the rocket's tween target in ClickCheck.
	/// </summary>
	private int gimmickNum = 0;
	/// <summary>
	/// Counts cloud spawns; every fourth uses the sequenced cloudObj entry.
	/// </summary>
	private int cloudCnt = 0;
	/// <summary>
	/// Parity selects rocket (even) or firework (odd) for each gimmick.
	/// </summary>
	private int gimmickCnt = 0;
	/// <summary>
	/// Index into randomStarNum, advanced only when a star is clicked.
	/// </summary>
	private int cnt = 0;
	/// <summary>
	/// Counted in EnterStar; DisableStar reacts when it reaches 3 and 6.
	/// </summary>
	private int getStarCnt = 0;

	/// <summary>
	/// randomPosNum yields 0–3 and is itself indexed by Random.Range(0, cloudPos.Length), so this
	/// array is expected to hold exactly four spawn points.
	/// </summary>
	public Transform[] cloudPos;	//今回は、前方から出てくるように!
	public Transform[] rocketPos;	//今回は、前方から出てくるように!

	/// <summary>
	/// Holds a permutation of 0–3, rebuilt every frame by SetRandomPosNum.
	/// </summary>
	private int[] randomPosNum = new int[4];
	/// <summary>
	/// Holds a permutation of 0–5, built once in Start; its values index cloudObj.
	/// </summary>
	private int[] randomStarNum = new int[6];

	private GameObject hitObj = null;
	private GameObject clone = null;
	private GameObject pstar = null;
	private GameObject star = null;
	private GameObject stargimmick = null;
	private GameObject rocketgimmick = null;
	private GameObject temp = null;
	public GameObject starFrontPos;
	public GameObject starEnterpath;
	public GameObject scrollObj;
	public GameObject[] cloudObj;
	public GameObject[] rocketObj;
	public GameObject[] fireworkStarObj;
	public GameObject[] gimmickStarEff;

	public GameObject setUpScene;		//これが出てから、3回クリックできないようにする
	public GameObject crowScene;
	public GameObject shoutStarScene;
	public GameObject rocketStarScene;
	public GameObject completeScene;

	public GameObject[] touchEff;
	public GameObject handEff;
	public GameObject[] getStarDialog;
	public GameObject[] enterStarDialog;
	public GameObject[] fireworkStarDialog;
	public GameObject[] rocketDialog;

	public GameObject crowWaitDialog;
	public GameObject waitDialog;

	public AudioSource clickSE;
	public AudioSource starMoveSE;
	public AudioSource starGetSE;
	public AudioSource engineSE;
	public AudioSource rocketSE;
	public AudioSource fireStarAppearSE;

	private cloudController_119C1 cloneCloudMgr;

	public Camera		cam;

	private bool bCrow = false;

	// Use this for initialization
	void Start ()
	{
		// 変数の初期化
		limitTime = waitTime;
		limitTime2 = 0;
		limitTime3 = gimmickTime;

		SetRandomStarNum();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(bStart)
		{
			ClickCheck();
		}
		if(bTime)
		{
			TimeCheck();
		}
		if(bMoveCloud)
		{
			SetCloudPos();
		}
	}

	// 雲を出す位置、星の位置大きさはランダムで出現させるように!
	// ランダム処理
	private void SetRandomPosNum()
	{
		// Builds a permutation by drawing each slot and redrawing whenever the value matches an
		// earlier slot. The int Random.Range excludes its top, so with Length 4 the values are
		// 0–3; e.g. draws 2, 2 make slot 1 redraw, and 0, 3, 1 then give {2,0,3,1}.
		for ( int i = 0; i < randomPosNum.Length; ++i) 
		{
			randomPosNum[i] = Random.Range( 0 , randomPosNum.Length );
			
			for ( int j = 0; j < i; ++j) 
			{
				if( randomPosNum[i] == randomPosNum[j] )		// 同じ数を探す
				{
					// Cancels the loop's ++i so the same slot is drawn again.
					i--;		// やり直し
					break;
				}
			}
		}
	}

	//星の動きするようにする作戦ーーー雲と星は後から追加してくる
	//雲先に出現させるようにする
	private void SetRandomStarNum()
	{
		// Same redraw-on-repeat shuffle as SetRandomPosNum, over 0–5.
		for ( int i = 0; i < randomStarNum.Length; ++i) 
		{
			randomStarNum[i] = Random.Range( 0 , randomStarNum.Length );
			
			for ( int j = 0; j < i; ++j) 
			{
				if( randomStarNum[i] == randomStarNum[j] )		// 同じ数を探す
				{
					i--;		// やり直し
					break;
				}
			}
		}
	}
		
	/// <summary>
	/// Runs every frame while bMoveCloud is set and drives two independent countdowns, one for
	/// clouds and one for gimmicks.
	/// </summary>
	private void SetCloudPos()
	{		
		SetRandomPosNum();

		//--雲--
		limitTime2 -= Time.deltaTime;

//		limitTime3为gimmickが出す時間
		limitTime3 -= Time.deltaTime;
		// On expiry the timer restarts at cloudTime, so with cloudTime 1.0 a cloud appears about
		// once a second.
		if( bMoveCloud && ( limitTime2 < 0 ))
		{
			limitTime2 = cloudTime;
			cloudCnt++;

			// Spawns 4, 8, 12 … use cloudObj[randomStarNum[cnt]]; since cnt moves only on a star
			// click, the same entry repeats until then.
			if( cloudCnt % 4 == 0 )		//一つ星があったら、星全部出るまで、雲出してね
			{
				clone = Instantiate( cloudObj[ randomStarNum[cnt] ] , cloudPos[ randomPosNum[ Random.Range( 0, cloudPos.Length )]].position, Quaternion.Euler( 270 , 0 , 0 )) as GameObject;
				if( clone != null )
				{
					clone.SetActive( true );
				}
				if( cnt == randomStarNum.Length )
				{
					cnt = 0;
				}
			}
			else
			{
				// The exclusive upper bound limits this to the last two entries, e.g. Length 8
				// picks index 6 or 7.
				clone = Instantiate( cloudObj[ Random.Range( cloudObj.Length - 2 , cloudObj.Length )] , cloudPos[ randomPosNum[ Random.Range( 0, cloudPos.Length )]].position, Quaternion.Euler( 270 , 0 , 0 )) as GameObject;
				if( clone != null )
				{
					clone.SetActive( true );
				}
			}
		}
		//--雲end--

		// god of gimmick
		if( bMoveCloud && ( limitTime3 < 0 )) 
		{
			gimmickNum = Random.Range( 0, rocketObj.Length );
			gimmickCnt ++;
			limitTime3 = gimmickTime;

//			rocket gimmick なのか fouewardStar gimmick なのか?
//			2回で交代!
			if( gimmickCnt % 2 == 0 )
			{
				rocketSE.Play();
				// Reopens the collider that ClickCheck switched off on an earlier hit, so a reused
				// object can be clicked again.
				rocketObj[ gimmickNum ].collider.enabled = true;
				rocketObj[ gimmickNum ].SetActive( true );
				iTween.MoveTo( rocketObj[ gimmickNum ] , iTween.Hash( "position", rocketPos[ gimmickNum ].position , "time" , 6.0f , "easeType" , 
				                                                     iTween.EaseType.linear , "oncompletetarget" , this.gameObject , "oncomplete" , "SetUpGimmick"));
			}
			else
			{
				fireStarAppearSE.Play();
				fireworkStarObj[ gimmickNum ].collider.enabled = true;
				fireworkStarObj[ gimmickNum ].SetActive( true );
				iTween.MoveTo( fireworkStarObj[ gimmickNum ] , iTween.Hash( "position", rocketPos[ gimmickNum ].position , "time" , 6.0f , "easeType" , 
				                                                     iTween.EaseType.linear , "oncompletetarget" , this.gameObject , "oncomplete" , "SetUpGimmick"));
			}
		}
	}

	private void ClickCheck()
	{
		//クリック場所にレイの設定
		ray = cam.ScreenPointToRay(Input.mousePosition);				//カメラにタッチした座標を受け取ってそれを利用してレイの値を作る。

		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit, 100)) {			//クリックするかつレイが当たっていれば以下の処理を行う

			if (hit.transform.gameObject.tag == "CollisionBox") {		//CollisionBoxのタグが付いているオブジェクトだったら、以下の処理を行う

				clickSE.Play ();

				//ヒットするとクリック演出(エフェクト)が消えるようにする
				limitTime = waitTime;
				handEff.SetActive (false);

				//オブジェクトを消す演出ーーStar
				//オブジェクトを止めて演出させる演出ーーgimmick(rocket,fireworkStar)
				//特殊な演出ーーnpcCrow,clear signboard

				hitObj = hit.transform.gameObject;
				hitObjPos = hitObj.transform.position;
				// Turned off before any branch so the object cannot register a second hit until
				// something re-enables it.
				hitObj.collider.enabled = false;				//衝突判定を止めるようにする。
				
				// bStart and bMoveCloud stay off until the path tween ends in DisableStar, so
				// there are no clicks or clouds during the fly-in.
				if( hitObj.name == "star" )
				{
					cnt ++;
					hitObj.collider.enabled = false;
					bStart = false;
					star = hitObj;
					GetStar ();
					bMoveCloud = false;
				}
				else if( hitObj.name == "npc_crow" )
				{
					bTime = false;
					bCrow = false;
					touchEff[0].SetActive( false );
					shoutStarScene.SetActive( true );
				}
				else if( hitObj.name == "star_rocket" )
				{
					touchEff[1].SetActive(false);
					bStart = false;
					bTime = false;
					bMoveCloud = false;
					completeScene.SetActive( true ); 
				}
				// Every CollisionBox hit, whichever name, also receives ActionStart; a missing
				// receiver is not an error.
				hitObj.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
			else if (hit.transform.gameObject.tag == "MiniGameItem") {

				clickSE.Play ();

				//ヒットするとクリック演出(エフェクト)が消えるようにする
				limitTime = waitTime;
				handEff.SetActive (false);

				hitObj = hit.transform.gameObject;
				hitObj.collider.enabled = false;
				if( hitObj.name == "star_eps102" )					//星のタグを探す。
				{
					starEffIndex = Random.Range( 0 , gimmickStarEff.Length );
					stargimmick = hitObj;
					gimmickStarEff[ starEffIndex ].SetActive( true );
					// The coroutine reads starEffIndex when it ends, so a second firework hit
					// within 6 seconds leaves the earlier effect on.
					StartCoroutine( "DisableStarEff" );
					fireworkStarDialog[ Random.Range( 0, fireworkStarDialog.Length ) ].SetActive( true );
					// iTween.Stop cancels the flight before its oncomplete fires, so SetUpGimmick
					// is called here instead of at the end of the flight.
					iTween.Stop( stargimmick );
					stargimmick.SetActive( false );
					SetUpGimmick();
				}
				else if( hitObj.name == "Big_rocket_001" )				//ロケットのタグを探す。
				{
					rocketgimmick = hitObj;
					engineSE.Play();				//ロケットチェック。
					rocketDialog[ Random.Range( 0, rocketDialog.Length ) ].SetActive( true );
					// Sends the rocket to rocketPos[gimmickNum] in 1 second rather than 6, using
					// the index of the last gimmick launched; DisableRocket runs at the end.
					iTween.MoveTo( rocketgimmick , iTween.Hash( "position", rocketPos[ gimmickNum ].position , "time" , 1.0f , "easeType" , 
					                                                   iTween.EaseType.linear , "oncompletetarget" , this.gameObject , "oncomplete" , "DisableRocket"));

				}
			}
		}
	}

	private IEnumerator DisableStarEff()
	{
		yield return new WaitForSeconds(6);		//6秒後に消すように
		gimmickStarEff[ starEffIndex ].SetActive( false );
	}

	private void SetUpGimmick()
	{
		setUpScene.SetActive (true);		//3回クリックできないようにして
	}

	/// <summary>
	/// Shows one random getStarDialog, then starts the fly-in at once.
	/// </summary>
	private void GetStar()			//星を引き込む処理
	{
		starMoveSE.Play ();
		getStarDialog [Random.Range (0, getStarDialog.Length)].SetActive (true);		//ChattingView
		
		EnterStar ();
	}

	private void EnterStar()		//星入場ーー障害物というか役立つものを獲得したら良い
	{
		starMoveSE.Play ();
		getStarCnt ++;

		// Takes starEnterpath's children in hierarchy order as the path and then replaces the
		// first with the star itself, so the path starts where the star is. Four children give
		// star, child1, child2, child3; starEnterpath needs at least one child.
		Transform[] starPath = new Transform[starEnterpath.transform.childCount];

		for (int i = 0 ; i < starPath.Length ; ++i) 
		{
			starPath[i] = starEnterpath.transform.GetChild(i);
		}

		starPath[0] = star.transform;

		enterStarDialog [Random.Range (0, enterStarDialog.Length)].SetActive (true);
		// Speed-based, so the flight's duration grows with the path length; DisableStar runs on
		// arrival.
		iTween.MoveTo (star, iTween.Hash ("path", starPath , "speed" , 10.0f , "easeType" , 
		                                iTween.EaseType.linear, "oncompletetarget" , this.gameObject , "oncomplete" , "DisableStar"));

	}

	/// <summary>
	/// Runs at the end of the 1-second rocket tween and reopens clicks.
	/// </summary>
	private void DisableRocket ()			//小さいロケットと小さい星を見えないように
	{
		iTween.Stop (rocketgimmick);
		SetUpGimmick ();
		rocketgimmick.SetActive (false);
		bStart = true;
	}

	/// <summary>
	/// Reopens clicks and clouds, after which the getStarCnt checks may close them again. At 3,
	/// bCrow makes later hints use crowWaitDialog; at 6, rocketStarScene is shown.
	/// </summary>
	private void DisableStar()		//星を抵触した後、見えないようにする(消えるようにする)
	{
		star.SetActive (false);
		bStart = true;
		bMoveCloud = true;
		starGetSE.Play ();

//		一部星、データある1は集めた後に、MCがしゃべるようにする。
		if ( getStarCnt == 3 ) 
		{
			bMoveCloud = false;					//雲出てないようにして
			bStart = false;						//isEnale
			bTime = false;						//start処理中止
			bCrow = true;
			limitTime = waitTime;
			crowScene.SetActive( true );
		}

//		データ2は星全部集めた時に
		if ( getStarCnt == 6 ) 
		{
			bMoveCloud = false;					//雲出てないようにして
			bStart = false;						//isEnale
			bTime = false;						//start処理中止
			rocketStarScene.SetActive( true );
		}

		star = null;
		// Every rocket collider is re-enabled after each star.
		for ( int i = 0 ; i < rocketObj.Length ; ++i ) 
		{
			rocketObj[ i ].collider.enabled = true;
		}
	}

	private void BackGroundSpeedUp() 
	{
		// SendMessage without options expects a receiver on scrollObj;
		// mapController_119C1.ScrollSpeedUp, for one, adds the 2.0 to mapSpeed.
		scrollObj.SendMessage ("ScrollSpeedUp" , 2.0f);
	}

	/// <summary>
	/// On expiry the timer restarts at waitTime, so with waitTime 5 the hint repeats every 5
	/// seconds until a click resets it.
	/// </summary>
	private void TimeCheck()
	{
		// ヒントの待ち時間
		limitTime -=  Time.deltaTime;
		
		// ヒントの待ち時間が終ったらエフェクトを表示秒する
		if( (bTime == true) && (limitTime < 0) )
		{
			limitTime = waitTime;
			
			// 演出処理を行う
			handEff.SetActive(true);
			// The hint dialog is skipped while pritevio's audio plays, but the hand effect and timer
			// reset still happen.
			if( pritevio.audio.isPlaying == false )
			{
				// bCrow is set only by DisableStar at the third star and cleared by the crow
				// click.
				if( bCrow == true )
				{
					crowWaitDialog.SetActive( true );
				}
				else
				{
					waitDialog.SetActive( true );
				}
			}
		}
	}

	private void ClickEnable()
	{
		bStart = true;
	}

	private void TimeEnable()
	{
		bTime = true;
	}

	private void MoveCloudEnable()
	{
		// Unlike ClickEnable and TimeEnable, this turns on two flags: the hint timer as well as
		// clouds.
		bTime = true;
		bMoveCloud = true;
	}
}
