/*
 * Runs a connect-the-stars round: the player taps star objects in index order, and each correct
 * tap flies the rocket along that star's path before touch is turned back on for the next one.
 * Update raycasts taps through UICamera and acts only while isTouchEnable is set. MoveRocket turns
 * it off, and MoveRocket_Complete, called back by iTween, turns it on again through StartGame.
 * nCurrentStarNumber is shared state: it picks the star to hit, the path and the flight time, and
 * it is advanced as soon as a flight starts. After the tenth flight ClearGame plays the clear
 * sequence instead, and sounds and effects are triggered by SendMessage on SEManager and Rocket.
 */
using UnityEngine;
using System.Collections;

public class EP232_C1_GameManager : MonoBehaviour {

	public GameObject SEManager;
	public GameObject[] StarNumbers;
	public LcPath[] StarPath;
	public GameObject Rocket;
	public GameObject TeddyBearBody;
	public int nCurrentStarNumber;
	public Camera UICamera;

	public GameObject GuideHand;

	public GameObject Eff_Success;
	public GameObject Eff_Fail;
	/// <summary>
	/// Idle timer for the hint voice; it only advances while touch is enabled, and any raycast hit
	/// restarts it from zero.
	/// </summary>
	private float fWait_Time = 0.1f;

	public GameObject Eff_Clear;
	public GameObject ClearPosition;
	
	/// <summary>
	/// One flight duration per star, read with nCurrentStarNumber before it is advanced;
	/// MoveRocket_Complete ends the game at 10, matching these ten entries.
	/// </summary>
	public float[] fRocketMove_Times={1f,1.5f,2f,2f,1.5f,2f,1.5f,2.5f,2.5f,1.5f};
	public float fStrongNumber_ScaleRate = 2.0f;
	public float fStrongNumber_Time = 1.0f;
	public float fStrongNumber_DealyTime = 0.5f;
	public float fClearChangeStart_DelayTim = 1.0f;
	public float fClearChangeEff_MoveTime = 1.0f;
	public float fClearChange_Time = 0.5f;

	private GameObject HitObj;

	bool isTouchEnable;
	bool isDrag;
	
	Vector3 scrSpace;
	Vector3 offset;
	Vector3 LastPosition;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {


		//클릭되었을 때
		if(isTouchEnable)	{	
		if(Input.GetMouseButtonDown(0)) {		
			Ray ray = UICamera.ScreenPointToRay( Input.mousePosition );
			HitObj = null;
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				fWait_Time = 0;
				Debug.Log("Raycast");
				// Only objects whose name contains this text count as stars; a hit star that is
				// not in StarNumbers does nothing, while any other hit counts as a miss.
				if( hit.collider.gameObject.name.Contains( "starimg" ) ) {
					Debug.Log("Contains");
					for( int i = 0; i < StarNumbers.Length; i ++ ) {
						if(hit.collider.gameObject == StarNumbers[i] ){
							// Stars must be tapped in order: only the index equal to
							// nCurrentStarNumber succeeds, and any other star plays the fail
							// effect and both fail sounds.
							if( i == nCurrentStarNumber ) {
								Debug.Log("HitObj");
								HitObj = hit.collider.gameObject;
								Show_Eff_Success( UICamera.ScreenToWorldPoint( Input.mousePosition ) );
								MoveRocket();
							} else {
								
								Show_Eff_Fail( UICamera.ScreenToWorldPoint( Input.mousePosition ) );
								SEManager.SendMessage("Play_SE_Fail");
								SEManager.SendMessage("Play_CS_Fails");
							}
							break;
						}
					}
				}
				else 
				{
					Debug.Log("Contains fail");
					 SEManager.SendMessage("Play_SE_Fail");

					Show_Eff_Fail( UICamera.ScreenToWorldPoint( Input.mousePosition ) );
				}
			}
		}

		// The zero branch only skips the hint check on the frame of a fresh tap; e.g. after 10
		// idle seconds the hint plays and counting restarts at 0.1.
		if(fWait_Time == 0){
		}
		else if(fWait_Time >= 10f) {
			fWait_Time = 0.1f;
			SEManager.SendMessage("Play_CS_Hints");
		}
		fWait_Time +=Time.deltaTime; 
		}
	}

	public void StartGame() {
		SEManager.SendMessage("Play_SE_Touch");
		isTouchEnable = true;
		for( int i = 0; i < StarNumbers.Length; i ++ ) {
			// Only stars not yet reached pulse; earlier ones stay still.
			if( i >= nCurrentStarNumber )
				StarNumbers[i].SendMessage("PingPongScale");
		}
	}

	public void MoveRocket() {
		Debug.Log("MoveRocket");
		StarNumbers[nCurrentStarNumber].SendMessage("StopPingPongScale");

		Rocket.SendMessage("Play_SE_Sound");
		SEManager.SendMessage("Play_SE_Success");
		isTouchEnable = false;
		// Snaps the rocket to the path's first node before iTween follows the rest of the nodes.
		Rocket.transform.position = StarPath[nCurrentStarNumber].forms[0].transform.position;
		Rocket.SendMessage("ReSetPosition");
		Rocket.SendMessage("StartLookAt");
		iTween.MoveTo( Rocket, iTween.Hash(
																	"path", StarPath[nCurrentStarNumber].forms,
																	"time",fRocketMove_Times[nCurrentStarNumber],
																	"easetype", iTween.EaseType.linear,
																	"oncomplete", "MoveRocket_Complete",
																	"oncompletetarget", this.gameObject
																  ) );

		// Advanced right away, before the flight finishes, so MoveRocket_Complete reads the star
		// just reached as nCurrentStarNumber - 1.
		nCurrentStarNumber ++;
	}

	public void MoveRocket_Complete() {

		int nIndex = nCurrentStarNumber-1;
		SEManager.SendMessage("Play_CS_StarCountCount",nIndex.ToString());
		Rocket.SendMessage("Stop_SE_Sound");
		if(nCurrentStarNumber >= 10)
		{
			ClearGame();
		}
		else
		{
		StartGame();
		}
	}

	public void StrongStartNumber( string strIndex ) {

		// The argument is one-based text, e.g. "1" highlights StarNumbers[0].
		int index = int.Parse( strIndex ) - 1;

		if( GuideHand.activeSelf == false ) {
			GuideHand.SetActive( true );
		}
		GuideHand.transform.position = new Vector3( StarNumbers[index].transform.position.x,
															 StarNumbers[index].transform.position.y,
															 GuideHand.transform.position.z );

		iTween.ScaleBy( StarNumbers[index], iTween.Hash( "amount", new Vector3( 1.0f, 1.0f, 1.0f ) * fStrongNumber_ScaleRate,
																		 "time", fStrongNumber_Time,																		
																		 "oncomplete", "StrongStartNumber_Complete",
																		 "oncompletetarget", this.gameObject,
																		 "oncompleteparams", index
																		) ); 
	}

	public void StrongStartNumber_Complete( int nIndex ) {
		// Scaling by the reciprocal undoes the earlier enlargement: with rate 2 the star grows by
		// 2 and then by 0.5 after the delay, ending at its starting size.
		iTween.ScaleBy( StarNumbers[nIndex], iTween.Hash( "amount", new Vector3( 1.0f, 1.0f, 1.0f ) * ( 1.0f / fStrongNumber_ScaleRate ), 
																		 "time", fStrongNumber_Time,
		 																 "delay", fStrongNumber_DealyTime
																		) );
	}

	public void HideGuideHand() {
		GuideHand.SetActive( false ); 
	}

	public void ClearGame() {
           
		Eff_Clear.SetActive( true );
		StartCoroutine( "ClearGameCoroutine" );



	}

	IEnumerator ClearGameCoroutine() {
		yield return new WaitForSeconds( fClearChangeStart_DelayTim );

		SEManager.SendMessage("Play_SE_Clear");
		iTween.MoveTo( Eff_Clear, ClearPosition.transform.position, fClearChangeEff_MoveTime );

		// With the default times this wait is shorter than the move, so the bear appears while the
		// clear effect is still travelling.
		yield return new WaitForSeconds( fClearChange_Time );

		TeddyBearBody.SetActive( true );
		Rocket.SendMessage("ClearEff");
		SEManager.SendMessage("Play_CS_Clear");

		yield return null;
	}

	public void Show_Eff_Success( Vector3 pos ) {
		// Each success spawns its own copy, placed at the tap's x and y but at the template's
		// depth.
		GameObject eff = Instantiate( Eff_Success ) as GameObject;
		eff.transform.position = new Vector3( pos.x, pos.y, Eff_Success.transform.position.z );
		eff.SetActive( true );
	}

	public void Show_Eff_Fail( Vector3 pos ) {
		Eff_Fail.transform.position = new Vector3( pos.x, pos.y, Eff_Fail.transform.position.z );
		// Turning the shared fail object off before on makes it go through activation again even
		// when it is already showing.
		Eff_Fail.SetActive( false );
		Eff_Fail.SetActive( true );
	}
}
