/*
 * Runs a timed scrolling round in which the player drags a rocket sideways among meteorites that
 * spawn at random x positions. A black hole moves up a slot when MoveBlackHole is called and falls
 * back through its own trigger. Shooting stars are scheduled every fTotalPlayTime /
 * nShootingStarTotalCount seconds of play. Catching one flies the rocket to it and starts a fever
 * of fFeverTime seconds, with faster scrolling and shorter meteorite delays. The steps after a
 * catch chain through iTween oncomplete callbacks and SendMessage: CatchShootingStar,
 * CatchCompleteShootingStar, StartFever, EndFever and EndFeverComplete. The round clears when the
 * first fever that ends after play time is used up finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EP232_C2_GameManager : MonoBehaviour {

	public enum GameState {
		Ready,
        Normal,
        Fever,
	}

	/// <summary>
	/// This starts as Ready, the first enum value, so the play timer and star scheduling wait until
	/// GameStart sets Normal.
	/// </summary>
	private GameState CurrentGS;

    public EP232_C2_SEManager SEManager;

    public GameObject ScrollMap;
    public GameObject ScrollMap_02;
    public GameObject Rocket;
    private Vector3 DefaultPosition;

    public GameObject BlackHole;

    public float fNormalSpeed = 5f;
    public float fFeverSpeed = 10f;

    public GameObject RocketGuidePosition;

    public GameObject BlackHolePositions;

    public GameObject MeteoritePosition;

    public GameObject ShootingStar;

    public Transform[] ShootingStarPosition;

	private int ShootingStarState;

	/// <summary>
	/// Tween times indexed by shooting star position. Only index 2 is read here, as the time the
	/// rocket takes to reach the caught star's fever position.
	/// </summary>
	public float[] fMovePositionTimes = new float[] { 0, 3, 1, 4 };
	
	private bool isShootingStar = false;

	public float fShootingStarWaitTime = 5f;

    public float fCatchShootingStarDelayTime = 1;

	private float fShootingStarCheckTime = 0;

	public float fFeverTime = 5f;

	private float fCheckFeverTime = 0;    

    public GameObject Meteorite;

	public ArrayList MeteoriteArray = new ArrayList();
    
	public Transform Min_Meteorite_Position;
	public Transform Max_Meteorite_Position;

	public float fMin_Create_Meteorite_Delay = 1f;
	public float fMax_Create_Meteorite_Delay = 3f;

	public float fRegenDistanceGap = 10f;

	private bool isCreateMeteorite = false;

	public float fFeverMeteoriteRateTime = 0.5f;
	
	private Vector3 LastMeteoritePosition;

	public Camera UICamera;
	
	private GameObject HitObj;

	/// <summary>
	/// Seconds since the last touch. A press or drag sets it to 0, which hides the touch hint
	/// effect. After 10 idle seconds the effect and a hint cut-scene are shown.
	/// </summary>
	private float fWait_Time = 0.1f;

	private bool isTouchEnable = false;
	private bool isDrag = false;
	private Vector3 scrSpace = Vector3.zero;
	private Vector3 offset = Vector3.zero;
	private Vector3 LastPosition = Vector3.zero;
	
	public GameObject GuideHand;

	public float fTotalPlayTime = 90f;

	public int nShootingStarTotalCount = 3;

	/// <summary>
	/// The number of the next star to schedule. Star n is due once play time reaches n times
	/// fShootingStarTotalDelayTime.
	/// </summary>
	private int nShootingStarCount = 1;

	private float fPlayTimeCount = 0;
    private float fShootingStarTotalDelayTime = 0;
    private float fShootingStarDelayTimeCount = 0;

	public float fShootingStarHoldingTime = 5f;

	private float fShootingStarHoldingTimeCount = 0;
    
	private bool isPlayCS_BlackHole = false;

    public int nBlackHoleState;

	public float fAddForce = 20;
	
	public int nMeteoriteMaxSpeedLevel = 3;

	void Start () {
		//블랙홀 포지션 화면에 설정
		Vector3 vBlackHoleHoldPosition = UICamera.WorldToViewportPoint( BlackHolePositions.transform.position );
		// Places the black hole anchor at the left edge of the camera view at mid-height, keeping
		// its original depth.
		Vector3 vBlacHole = UICamera.ViewportToWorldPoint( new Vector3( 0f, 0.5f, vBlackHoleHoldPosition.z ) );
		BlackHolePositions.transform.position = vBlacHole;

		//운석 포지션 화면에 설정
		Vector3 vMeteoriteHoldPosition = UICamera.WorldToViewportPoint( MeteoritePosition.transform.position );
		Vector3 vMeteorite = UICamera.ViewportToWorldPoint( new Vector3( 1f, 0.5f, vMeteoriteHoldPosition.z ) );
		// Places the meteorite anchor at the right edge, raised by its collider's height. The
		// meteorite template then starts from there.
		MeteoritePosition.transform.position = new Vector3( vMeteorite.x, vMeteorite.y + MeteoritePosition.collider.bounds.size.y, vMeteorite.z );

        Meteorite.transform.position = MeteoritePosition.transform.position;
        
        Rocket.transform.position = new Vector3( Rocket.transform.position.x, RocketGuidePosition.transform.position.y, Rocket.transform.position.z );

        ScrollMap.SendMessage("SetScrollSpeed",fNormalSpeed.ToString());
        ScrollMap.SendMessage("StartScrollMap");

        DefaultPosition = Rocket.transform.position;

        // For example, 90 seconds and 3 stars give a star every 30 seconds. A count of zero is
        // treated as one, so there is no division by zero.
        fShootingStarTotalDelayTime = fTotalPlayTime / (nShootingStarTotalCount != 0 ? nShootingStarTotalCount : 1 );
}

	public void GuideStart() {
		StartCoroutine("GuideCoroutine");
	}

	IEnumerator GuideCoroutine() {
        //튜토리얼 운석 발사
        GameObject meteorite = Instantiate( Meteorite ) as GameObject;

		meteorite.transform.position = Meteorite.transform.position;
		
		meteorite.SetActive( true );

		SEManager.Play_SE_Meterite();

	    yield return new WaitForSeconds(1f);

		GuideHand.SetActive( true );

		yield return new WaitForSeconds( 0.7f );

		// The guide moves the rocket to the guide position, then three seconds later back to its
		// default spot, and then plays the start cut-scene.
		iTween.MoveTo( Rocket, iTween.Hash( "position", RocketGuidePosition.transform.position, "time", 1f, "easetype", iTween.EaseType.linear ) );
	
		yield return new WaitForSeconds( 3f );

		iTween.MoveTo( Rocket, DefaultPosition, 2f);

        SEManager.Play_CS_GameStart();
    }

	public void GameStart() {
		SEManager.Play_SE_Touch();

		Rocket.SendMessage( "OnOffTouchEff", "1" );

        //운석 생성
        CurrentGS = GameState.Normal;
		isCreateMeteorite = true;
		
		StartCoroutine("StartMeteoriteCoroutine");
		
		isTouchEnable = true;
	}
	
	void Update () {
        // Play time only counts outside Ready, so it stops once the round has ended.
        if ( CurrentGS != GameState.Ready ) {
			fPlayTimeCount += Time.deltaTime;
        }

		#region 별똥별 갱신 로직
	    if ( CurrentGS == GameState.Normal )
	    {
            // While the black hole cut-scene is active the star is held back. It appears on a
            // later frame when that scene is inactive, with the same schedule slot still due.
            if ( nShootingStarCount * fShootingStarTotalDelayTime <= fPlayTimeCount && SEManager.CS_BlackHole.activeSelf == false ) {
                Debug.Log( "shootingStar" );

                SEManager.Play_CS_ShootingStar();

				nShootingStarCount++;
				
				SEManager.SendMessage( "Play_SE_ShowShootingStar" );
                //위치 변경
				MoveShootingStarPosition( 1 );
            }
		} else if (CurrentGS == GameState.Fever)
		{
			// During fever the star object follows the rocket.
			ShootingStar.transform.position = Rocket.transform.position;

			fCheckFeverTime += Time.deltaTime;

            //피버 시간이 지나면 종료
			if ( fCheckFeverTime >= fFeverTime ) {
				fCheckFeverTime = 0f;
				isTouchEnable = false;
                EndFever();
			}
		}

		//별똥별이 나타나면 잡지 않을 시 사라짐
		if ( isShootingStar ) {
			Debug.Log( "wait shootingStar" );
			fShootingStarCheckTime +=  Time.deltaTime;

			if ( fShootingStarCheckTime >= fShootingStarWaitTime ) {
				fShootingStarCheckTime = 0;
				
				isShootingStar = false;

				// A star left uncaught for fShootingStarWaitTime is caught automatically if play
				// time is used up, so the final fever and the clear still run. Otherwise it is
				// sent to position 3.
				if ( fPlayTimeCount >= fTotalPlayTime ) {
					CatchShootingStar();
				} else {
					MoveShootingStarPosition( 3 );
				}
			}
		}
		#endregion

		#region 로켓 움직임 갱신 로직
		//터치 가능 상태일 때
		if ( isTouchEnable ) {
			// A press starts a drag. Hitting a Player-tagged collider drags that object. Hitting
			// the star while it waits catches the star. Hitting anything else, or nothing, drags
			// the rocket.
			if ( Input.GetMouseButtonDown( 0 ) && isDrag == false ) {
				//터치 위치 갱신
				Ray ray = UICamera.ScreenPointToRay( Input.mousePosition );
				HitObj = null;
				
				RaycastHit rayHit;
				
				//타깃 Player 테그 확인 후 타깃 물체 활성화
				if ( Physics.Raycast( ray, out rayHit, Mathf.Infinity ) ) {
					
					fWait_Time = 0f;
					
					if( rayHit.collider.gameObject.tag.Contains( "Player" ) ) {
						HitObj = rayHit.collider.gameObject;
						
						// The depth is pulled 0.5 toward the camera, and offset keeps the grab
						// point, so the object does not jump to the pointer.
						scrSpace = UICamera.WorldToScreenPoint( HitObj.transform.position ) + new Vector3( 0, 0, -0.5f );
						
						offset = HitObj.transform.position - UICamera.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, scrSpace.z ) );
						
						isDrag = true;
						return;
					} else {
						if ( isShootingStar == true && rayHit.collider.gameObject.name.Contains("ShootingStar") == true ) {
							Debug.Log( "catch shootingstar" );
                            CatchShootingStar();
						} else {
							HitObj = Rocket;
							
							scrSpace = UICamera.WorldToScreenPoint( HitObj.transform.position ) + new Vector3( 0, 0, -0.5f );
							
							offset = HitObj.transform.position - UICamera.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, scrSpace.z ) );
							
							isDrag = true;
							return;
						}
					}
				} else {
					HitObj = Rocket;
					
					scrSpace = UICamera.WorldToScreenPoint( HitObj.transform.position ) + new Vector3( 0, 0, -0.5f );
					
					offset = HitObj.transform.position - UICamera.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, scrSpace.z ) );
					
					isDrag = true;
					return;
				}
			}
			
			if ( Input.GetMouseButton( 0 ) && isDrag ) {
				fWait_Time = 0f;
				
				Vector3 curScreenSpace = new Vector3( Input.mousePosition.x, Input.mousePosition.y, scrSpace.z );
				
				Vector3 vPosition = UICamera.ScreenToWorldPoint( curScreenSpace ) + offset;

				// When the pointer position leaves the view at the bottom or top, the last
				// accepted x is kept instead.
				if ( UICamera.WorldToViewportPoint( new Vector3( vPosition.x, vPosition.y, vPosition.z ) ).y <= 0 ) {
					Debug.Log( "bottom" );
					vPosition = new Vector3( LastPosition.x, vPosition.y, vPosition.z );
				}

				if ( UICamera.WorldToViewportPoint( new Vector3( vPosition.x, vPosition.y, vPosition.z ) ).y >= 1 ) {
					Debug.Log( "top" );
					vPosition = new Vector3( LastPosition.x, vPosition.y, vPosition.z );
				}
				
				// Only x follows the pointer; the dragged object's y and z stay as they are.
				HitObj.transform.position = new Vector3( vPosition.x, HitObj.transform.position.y, HitObj.transform.position.z );
                
				LastPosition = HitObj.transform.position;
			}
			
			if ( Input.GetMouseButtonUp( 0 ) ) {
				isDrag = false;
			}
			
			//터치 웨이팅 시간에 따른 터치 이펙트 활성화/비활성화
			if ( fWait_Time == 0 ) {
				Rocket.SendMessage( "OnOffTouchEff", "0" );
			} else if ( fWait_Time >= 10 ) {
				// It is reset to 0.1 rather than 0 so that the next frame does not hide the effect
				// again.
				fWait_Time = 0.1f;

                Rocket.SendMessage( "OnOffTouchEff", "1" );
                SEManager.Play_CS_Hints();
            }

			fWait_Time += Time.deltaTime;
		}
		#endregion
	}

	IEnumerator StartMeteoriteCoroutine() {
		while( isCreateMeteorite ) {
            ArrayList tmpArray = new ArrayList();

            tmpArray.AddRange( MeteoriteArray );

			// Meteorites that have been deactivated are removed and destroyed. The loop runs over
			// a copy because the list changes inside it.
			foreach ( UnityEngine.Object child in tmpArray ) {
				GameObject GOChild = child as GameObject;
				if ( GOChild.activeSelf == false ) {
					MeteoriteArray.Remove( child );
					Destroy( child );
				}
			}

            Vector3 vCurrentPosition = new Vector3();
			
			// Up to 100 tries look for an x more than fRegenDistanceGap from the last spawn, and
			// if all of them fail the last try is used. The bounds are cast to int, so x is a
			// whole number and the max bound itself is never chosen.
			for( int i = 0; i < 100; i++ ) {
				vCurrentPosition = new Vector3( Random.Range( (int)Min_Meteorite_Position.position.x, (int)Max_Meteorite_Position.position.x ), Min_Meteorite_Position.position.y, Min_Meteorite_Position.position.z );
				
				if ( MeteoriteArray.Count > 0 ) {
					if ( Vector3.Distance( vCurrentPosition, LastMeteoritePosition ) > fRegenDistanceGap ) {
						LastMeteoritePosition = vCurrentPosition;
						break;
					}
				} else {
					LastMeteoritePosition = vCurrentPosition;
					break;
				}
			}

			GameObject meteorite = Instantiate( Meteorite, vCurrentPosition, Meteorite.transform.rotation ) as GameObject;

			meteorite.SetActive( true );

			MeteoriteArray.Add( meteorite );
			
			float fDelayTime = 0;
			
			if ( CurrentGS == GameState.Normal ) {
				fDelayTime = Random.Range( fMin_Create_Meteorite_Delay, fMax_Create_Meteorite_Delay );
			} else {
				// For example, delays of 1 to 3 seconds become 0.5 to 1.5 seconds during fever
				// with fFeverMeteoriteRateTime at 0.5.
				fDelayTime = Random.Range( fMin_Create_Meteorite_Delay, fMax_Create_Meteorite_Delay ) * fFeverMeteoriteRateTime;
			}

			SEManager.Play_SE_Meterite();

			// The integer Random.Range picks a level from 0 to nMeteoriteMaxSpeedLevel - 1. With
			// the default values, the extra downward force is 0, -20 or -40.
			float fForce = Random.Range( 0, nMeteoriteMaxSpeedLevel )  * -fAddForce;
		    
			meteorite.rigidbody.AddForce( 0, fForce, 0 );
			
			yield return new WaitForSeconds( fDelayTime );
			yield return null;
		}
	}

	public void MoveBlackHole() {
        // The fail cut-scene variant depends on whether the black hole is at index 2 or beyond.
        // The hole only advances during normal play while the star cut-scene is hidden.
        nBlackHoleState = BlackHole.GetComponent<EP232_C2_BlackHole>().nPositionIndex;
        
		if(nBlackHoleState >= 2) {
			SEManager.Play_CS_Fails(true);
		}
		else
		{
			SEManager.Play_CS_Fails(false);
		}
		
		if ( SEManager.CS_ShootingStar.activeSelf == false && CurrentGS == GameState.Normal ) {
			BlackHole.SendMessage( "MoveBlackHole", "1" );
		}
	}

	public void MoveCompleteBlackHole() {
        // The black hole cut-scene plays only once, the first time the hole arrives at index 2 or
        // beyond.
        if(BlackHole.GetComponent<EP232_C2_BlackHole>().nPositionIndex >= 2 && isPlayCS_BlackHole == false) {
            isPlayCS_BlackHole = true;
            SEManager.Play_CS_BlackHole();
        }
	}
	
	public void CatchShootingStar() {
        //별똥별을 잡으면 별똥별을 잡는 로직이 시작됨

		isShootingStar = false;
		// Touch stays off while the rocket flies to the star, until StartFever turns it back on.
		isTouchEnable = false;

        SEManager.Play_SE_TouchEnd();

		ShootingStar.SendMessage( "OnOffTouchEff", "0" );

		Rocket.SendMessage( "CatchArms" );

		iTween.MoveTo( Rocket, iTween.Hash( "position", ShootingStar.transform.position, "time", fCatchShootingStarDelayTime, "oncomplete", "CatchCompleteShootingStar", "oncompletetarget", gameObject ) );
	}

	public void CatchCompleteShootingStar() {
		// Entering fever stops star scheduling in Update and sends the black hole back to its
		// first position.
		CurrentGS = GameState.Fever;

        Rocket.SendMessage( "OnOffFever", "1" );
        
		ScrollMap.SendMessage("SetScrollSpeed",fFeverSpeed.ToString());

		BlackHole.SendMessage("AwayBlackHole");

		MoveShootingStarPosition(2);
		
		iTween.MoveTo( Rocket, iTween.Hash( "position", ShootingStarPosition[ 2 ].transform.position, "time", fMovePositionTimes[ 2 ], "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "StartFever", "oncompletetarget", gameObject ) );
	}
    
	public void StartFever() {
		isTouchEnable = true;
	}
    
	public void EndFever() {
        Rocket.SendMessage( "DropArms" );
        
		Rocket.SendMessage( "OnOffFever", "0" );

		MoveShootingStarPosition( 3 );

		// When play time is used up, the state returns to Ready, which halts the play timer.
		// Meteorite creation ends after the coroutine's current wait, and the second scroll map
		// starts.
		if ( fPlayTimeCount >= fTotalPlayTime ) {
			Debug.Log( "clear shootingStar" );

			CurrentGS = GameState.Ready;
			
			isCreateMeteorite = false;
			
			iTween.MoveTo( Rocket, iTween.Hash( "position", DefaultPosition, "time", 2f, "oncomplete", "EndFeverComplete", "oncompletetarget", gameObject ));
			
			ScrollMap_02.SendMessage("StartScrollMap");
		} else {
			CurrentGS = GameState.Normal;
			
			ScrollMap.SendMessage("SetScrollSpeed",fNormalSpeed.ToString());

			iTween.MoveTo( Rocket, iTween.Hash( "position", DefaultPosition, "time", 2f, "oncomplete", "EndFeverComplete", "oncompletetarget", gameObject ));
		}
	}
	
	/// <summary>
	/// The clear is shown only when play time is used up; otherwise touch control returns to the
	/// player.
	/// </summary>
	public void EndFeverComplete() {
        if ( fPlayTimeCount >= fTotalPlayTime ) {
			SEManager.Play_CS_Clear();
		} else {
            isTouchEnable = true;
        }
    }
    
	public void MoveShootingStarPosition( int nIndex ) {
        // The star is activated first so that it can receive the move request.
        if(ShootingStar.activeSelf == false) {
            ShootingStar.SetActive( true );
        }

        ShootingStar.SendMessage( "MoveShootingStarPosition", nIndex.ToString() );
    }

	/// <summary>
	/// This is called back with the reached position index as a string. Only index 1 makes the star
	/// catchable and starts its wait timer in Update.
	/// </summary>
	public void NextPositionCompleteStootingStar(string nIndex) {
        ShootingStarState = int.Parse( nIndex );
        Debug.Log("ShootingStarState" + ShootingStarState);
		switch ( ShootingStarState ) {
	        case 1:
	            isShootingStar = true;

				SEManager.Play_SE_Touch();
	            
				ShootingStar.SendMessage( "OnOffTouchEff", "1" );
				break;
	    }
	}
}
