/*
 * Runs a two-phase tap game. While bTurn is false, clicks are cast through UIcam: the player must
 * pick star_rocket on even turns and star_hero on odd turns, and success is confirmed on button
 * release. Once bTurn is set, clicks go through cam, and tapping a rock or log sends heroStar into
 * it through the tween chain HeroGoAction, HitAction, DisableRock, which counts hits and ends the
 * phase when all are cleared. A hint timer shows a per-turn or per-object dialog after waitTime
 * idle seconds. swiper is pinned each frame to followObj, which FixedUpdate slides in or out.
 */
using UnityEngine;
using System.Collections;

public class gameController_119C2 : MonoBehaviour
{
	public bool bStart = false;		//ゲームスタートすると、クリックイベントが取れるチェックする
	public bool bTime = false;			//時間チェックするかどうかのフラグ
	/// <summary>
	/// Set by AppearSwiper or DisappearSwiper and cleared by SwiperMove once followObj passes the
	/// target x.
	/// </summary>
	public bool bAppearSwiper = false;
	public bool bDisappearSwiper = false;

	/// <summary>
	/// Selects the camera and the hint dialog set; set after a star_hero success and cleared when
	/// every rock is cleared.
	/// </summary>
	public bool bTurn = false;

	private Ray ray;							//レイの用意
	private RaycastHit hit;					//レイキャスト

	public Camera UIcam;
	public Camera cam;

	/// <summary>
	/// This offset and the next two are added to the hit object's position to place touchEff.
	/// </summary>
	public float clonePosX;
	public float clonePosY;
	public float clonePosZ;
	public float waitTime = 5.0f;			// 待ち時間（タッチエフェクトを出すまでの時間）
	/// <summary>
	/// The hit object rises lobHeight over lobTime/2, then falls back over the other half.
	/// </summary>
	public float lobHeight = 0.8f;
	public float lobTime = 1.0f;

	private float limitTime = 0;			// 経過時間

	/// <summary>
	/// Parity picks the target star, and the value indexes starSuccessScene and waitStarDialog,
	/// which need an entry for each turn reached.
	/// </summary>
	public int turnCnt = 0;
	/// <summary>
	/// Indexes waitObjDialog; advanced once all rocks are cleared.
	/// </summary>
	public int objCnt = 0;

	/// <summary>
	/// Position i of the hit rock or log, reused for rockParents/rockPos or logParents/logPos.
	/// </summary>
	private int hitNum = 0;
	/// <summary>
	/// Counts punches across rocks and logs; reset only after the rocks are done.
	/// </summary>
	private int hitCnt = 0;

	private Vector3 followPos; 
	/// <summary>
	/// Punch target: 0.4 above a rock or 0.3 above a log.
	/// </summary>
	private Vector3 hitPos;

	public GameObject[] UIStars;
	public GameObject heroStar;
	private GameObject hitObj = null;
	private GameObject clone = null;
	private GameObject clone2 = null;
	public GameObject	followObj;
	public GameObject successEff;
	public GameObject touchEff;
	public GameObject hitEff;
	/// <summary>
	/// Start fills one slot per UIStars entry, and AnimatorEnable and AnimatorDisable touch both
	/// slots, so UIStars is expected to hold exactly two.
	/// </summary>
	private Animator[] animator = new Animator[2];

	public Transform swiperAppearPos;
	public Transform swiperDisappearPos;
	public Transform heroBackPos;
	public Transform heroBackPos2;
	public Transform[] rockPos;	//最終的に行く位置
	public Transform[]	logPos;

	public GameObject[] starSuccessScene;		//ステージ3のクリアメッセージダイアログ
	public GameObject hurdleSuccessScene;
	public GameObject[] waitStarDialog;			//星の四角を打たない時のダイアログ
	public GameObject[] waitObjDialog;			//オブジェクトを打たない時のダイアログ
	public GameObject boots;
	/// <summary>
	/// The loop in ClickCheck runs i over rock.Length and also reads log[i], so log needs at least
	/// as many entries as rock.
	/// </summary>
	public GameObject[] rock;				//ドラッグできるオブジェクト
	public GameObject[] rockParents;				//ドラッグできるオブジェクト
	public GameObject[] log;				//ドラッグできるオブジェクト
	public GameObject[] logParents;				//ドラッグできるオブジェクト

	public GameObject swiper;
	public GameObject hitStarScene;
	public GameObject completeDialog;

	public AudioSource clickSE;
	public AudioSource failSE;
	public AudioSource punchSE;
	public AudioSource rockMoveSE;

	// Use this for initialization
	void Start ()
	{
		// 変数の初期化
		limitTime = waitTime;

//		測定２のパンチあるデータ
		followPos = followObj.transform.position;

		for (int i = 0; i < UIStars.Length; ++i) {
			animator [i] = UIStars [i].GetComponentInChildren< Animator >();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( bStart == true )
		{
			ClickCheck();
		}
		if( bTime == true )
		{
			TimeCheck();
		}

		//swiperがfollowObj位置まで

		swiper.transform.position = followObj.transform.position;
	}

	/// <summary>
	/// Steps are a fixed 0.1 per physics step, not scaled by time; at Unity's default 0.02 s step
	/// that is 5 units a second.
	/// </summary>
	void FixedUpdate()
	{
		if( bDisappearSwiper == true || bAppearSwiper == true )
		{
			SwiperMove();
		}
	}

	private void SwiperMove()
	{
		if (bDisappearSwiper == true) 
		{
			// Moves +x until followObj passes swiperDisappearPos.x and can overshoot it by up to
			// one 0.1 step; the appear branch mirrors this in −x.
			if (followObj.transform.position.x <= swiperDisappearPos.position.x ) 
			{
				followObj.transform.position += new Vector3 (0.1f, 0, 0);

				Debug.Log ( "dis_followObj.transform.position :"+followObj.transform.position.x);
			} 
			else 
			{
				bDisappearSwiper = false;
			}
		} 

		if (bAppearSwiper == true ) 
		{
			if (followObj.transform.position.x >= swiperAppearPos.position.x) 
			{
				followObj.transform.position -= new Vector3 (0.1f, 0, 0);

				Debug.Log ( "app_followObj.transform.position :"+followObj.transform.position.x);
			} 
			else 
			{
				bAppearSwiper = false;
			}
		}
	}

	private void ClickCheck()
	{
		//レイキャスト
		//クリック場所にレイの設定
		if (bTurn == false) 
		{
			ray = UIcam.ScreenPointToRay (Input.mousePosition);
		} 
		else 
		{
			ray = cam.ScreenPointToRay (Input.mousePosition);
		}
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit, 100)) 
		{
			// 以下の処理を行う

			//このオブジェクトの当たり判定
			if (hit.transform.gameObject.tag == "Player" ) 
			{      
				clickSE.Play();
				
				limitTime = waitTime;	
				
				hitObj = hit.transform.gameObject;	
				
				//エフェクトを止める
				for(int i = 0; i < UIStars.Length; i++ )
				{
					UIStars[ i ].SendMessage( "TwinkleStop" , SendMessageOptions.DontRequireReceiver);
				}
			
				
				//クリックして、その星があのクリアしたフラグの星かどうか
				//同じだったら、クリア処理
				//違ったら、失敗の演出
				//ロケット0,2,4 , ヒーロ1,3,5,
				if(( hitObj.name == "star_rocket" && turnCnt % 2 == 0 ) || ( hitObj.name == "star_hero" && turnCnt %2 == 1 ))
				{
					bTime = false;				//クリックあったら、時間処理しないようにして
					clone = Instantiate( successEff , hitObj.transform.position , Quaternion.Euler( 270 , 0 , 0 )) as GameObject;
					if( clone != null )
					{
						clone.SetActive( true );
					}
				}
				else
				{
					hitObj.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
					failSE.Play();
				}
			}
			
			// Rocks and logs respond only in the bTurn phase.
			if( hit.transform.gameObject.tag == "GameController" )
			{
				if( bTurn == true )
				{
					bTime = false;				//クリックあったら、時間処理しないようにして

					clickSE.Play();

					limitTime = waitTime;
					
					Vector3 clonePos = hit.transform.position;

					clonePos.x += clonePosX;
					clonePos.y += clonePosY;
					clonePos.z += clonePosZ;
					
					clone2 = Instantiate (touchEff, clonePos, Quaternion.Euler( 270 , 0 , 0 )) as GameObject;
					if( clone2 != null )
					{
						clone2.SetActive( true );
					}

					// Matches by reference against each rock and log slot.
					for( int i = 0 ; i < rock.Length ; ++i )
					{
						//岩の位置する処理
						if( hit.transform.gameObject == rock[ i ] )
						{
							hitObj = hit.transform.gameObject;
							hitNum = i;

							hitPos = hitObj.transform.position;
							// Set before the back-off tween so HeroGoAction can aim at it.
							hitPos.y = hitObj.transform.position.y + 0.4f;

							iTween.MoveTo( heroStar,iTween.Hash( "position" , heroBackPos.position , "time" , 0.5f ,
							                                    "easeType" , iTween.EaseType.linear , 
							                                    "oncompletetarget" , this.gameObject , "oncomplete" , "HeroGoAction"));

							// Clicks stay off through the punch chain until DisableRock.
							bStart = false;
						}
						//丸太の処理
						else if( hit.transform.gameObject == log[ i ] )
						{
							hitObj = hit.transform.gameObject;
							hitNum = i;

							hitPos = hitObj.transform.position;
							hitPos.y = hitObj.transform.position.y + 0.3f;
							
							iTween.MoveTo( heroStar,iTween.Hash( "position" , heroBackPos2.position , "time" , 0.5f , 
							                                    "easeType" , iTween.EaseType.linear , 
							                                    "oncompletetarget" , this.gameObject , "oncomplete" , "HeroGoAction"));
							bStart = false;
						}
					}
				}
			}
		}
		// The release uses this frame's ray and the hitObj kept from the last press, and it counts
		// only if the ray hits something. turnCnt++ flips the parity, so a later release on the
		// same hitObj does nothing.
		if(Input.GetMouseButtonUp(0) && hitObj != null )
		{
			if( Physics.Raycast (ray, out hit, 100)) 
			{     
				if( hitObj.name == "star_rocket" && turnCnt %2 == 0 )
				{
					AnimatorDisable();
					starSuccessScene[ turnCnt  ].SetActive( true );
					bTime = false;					//クリックあったら、時間処理しないようにして
					bStart = false;					//クリックを止める
					
					for(int i = 0; i < UIStars.Length; i++ )
					{
						UIStars[ i ].SendMessage( "TwinkleStop" , SendMessageOptions.DontRequireReceiver);
					}
					turnCnt ++;
				}
				else if( hitObj.name == "star_hero" && turnCnt %2 == 1 )
				{
					AnimatorDisable();
					starSuccessScene[ turnCnt  ].SetActive( true );
					// Switches to the world-camera phase for rocks and logs.
					bTurn = true;
					
					bTime = false;					//クリックあったら、時間処理しないようにして
					bStart = false;					//クリックを止める
					
					for(int i = 0; i < UIStars.Length; i++ )
					{
						UIStars[ i ].SendMessage( "TwinkleStop" , SendMessageOptions.DontRequireReceiver);
					}
					turnCnt ++;
				}
			}
		}
	}
	
	/// <summary>
	/// Hints are skipped while boots' audio plays; bTurn chooses waitStarDialog[turnCnt] or
	/// waitObjDialog[objCnt].
	/// </summary>
	private void TimeCheck()
	{
		// ヒントの待ち時間
		limitTime -=  Time.deltaTime;
		
		// ヒントの待ち時間が終ったらエフェクトを表示秒する
		if( (bTime == true) && (limitTime < 0) )
		{
			limitTime = waitTime;

			if( bTurn == false )
			{
				//ヒーローとロケットstarを動かさない時
				if( boots.audio.isPlaying == false )
				{
					waitStarDialog[ turnCnt ].SetActive( true );
				}
			}
			else
			{
				if( boots.audio.isPlaying == false )
				{
					waitObjDialog[ objCnt ].SetActive( true );
				}
			}
		}
	}

	private void AnimatorEnable()
	{
		for( int i = 0; i < animator.Length; i++)
		{
			animator[ i ].enabled = true;
		}
	}

	private void AnimatorDisable()
	{
		for( int i = 0; i < animator.Length; i++)
		{
			animator[ i ].enabled = false;
		}
	}

	/// <summary>
	/// Second leg of the chain: it moves heroStar onto hitPos and starts the Action animation with
	/// ActionType 7.
	/// </summary>
	private void HeroGoAction()
	{
		iTween.MoveTo( heroStar,iTween.Hash( "position" , hitPos , "time" , 0.5f , "easeType" , 
		                                    iTween.EaseType.linear , "oncompletetarget" , this.gameObject , "oncomplete" , "HitAction"));

		Debug.Log ("hitpos : " + hitPos);
		
		heroStar.GetComponent<Animator>().SetBool( "Action" , true ); 
		heroStar.GetComponent<Animator>().SetFloat( "ActionType" , 7.0f );
	}

	private IEnumerator HitAction()
	{
		hitCnt ++;

		punchSE.Play ();

		punchSE.SendMessage ("ActionStart" , SendMessageOptions.DontRequireReceiver);

		//岩に触れば、土エフエクトが付く　
		hitEff.transform.position = hitObj.transform.position;
		hitEff.SetActive (true);		//土エフェクト
		
		// The second tween waits lobTime/2, so the two run back to back. With 0.8 and 1.0, the
		// object goes up 0.8 in 0.5 s and down 0.8 from 0.5 s to 1.0 s, a net change of zero.
		iTween.MoveBy( hitObj , iTween.Hash( "y" , lobHeight , "time" , lobTime / 2 , "easeType" , iTween.EaseType.easeOutQuad ));
		iTween.MoveBy( hitObj , iTween.Hash( "y" , - lobHeight , "time" , lobTime / 2 , "delay" , lobTime / 2 , "easeType" , iTween.EaseType.easeInCubic ));

		// Only the exact name rock_cube takes the rock arrays; any other name takes the log
		// arrays.
		if( hitObj.name == "rock_cube" )
		{
			iTween.MoveTo( rockParents[ hitNum ] , iTween.Hash( "position" , rockPos[ hitNum ].position , "time" , 
			                                          0.2f , "easeType" , 
			                                          iTween.EaseType.linear , "oncompletetarget" , this.gameObject , "oncomplete" , "DisableRock"));
		}
		else
		{
			iTween.MoveTo( logParents[ hitNum ] , iTween.Hash( "position" , logPos[ hitNum ].position , "time" , 
			                                                    0.2f , "easeType" , 
			                                                    iTween.EaseType.linear , "oncompletetarget" , this.gameObject , "oncomplete" , "DisableRock"));
		}

		// Delays rockMoveSE 0.1 s after the punch sound.
		yield return new WaitForSeconds (0.1f);

		rockMoveSE.Play ();
	}
	
	/// <summary>
	/// Reopens clicks, then checks completion. With 3 rocks, the third rock hit makes hitCnt 3: the
	/// hurdle scene shows, bTurn ends, objCnt becomes 1, hitCnt resets and clicks close again.
	/// After log.Length more log hits, completeDialog shows; otherwise the hint timer resumes.
	/// </summary>
	private void DisableRock()
	{
		heroStar.GetComponent<Animator>().SetBool( "Action" , false ); 
		
		bStart = true;
		
		hitEff.SetActive (false);

		hitObj.SetActive( false );

		if( hitCnt == rock.Length && hitObj.name == "rock_cube" )	//オブジェクトを全部抵触した後
		{
			bStart = false;
			bTime = false;

			SuccessHero();													//ヒットしたら演出出して

			bTurn = false;
			objCnt ++;
			hitCnt = 0;							//新たに岩を抵触するため
		}
		else if(hitCnt == log.Length && hitObj.name == "hurdle_log" )	//オブジェクトを全部抵触した後
		{
			completeDialog.SetActive (true);
		}
		else
		{
			bTime = true;
		}	
	}

	private void SuccessHero()
	{		
		hurdleSuccessScene.SetActive( true );
	}
	
	/// <summary>
	/// Starts the slide; SwiperMove clears the flag at the target.
	/// </summary>
	private void DisappearSwiper()
	{
		followPos = followObj.transform.position;
		bDisappearSwiper = true;
	}
	
	private void AppearSwiper()
	{
		followPos = followObj.transform.position;
		bAppearSwiper = true;
	}

	private void ClickEnable()
	{
		bStart = true;
		bTime = true;
	}
}
