/*
 * Runs a pumpkin face-building game over stages numbered from 0. Start calls NextStage, which
 * advances completeCount and shows that stage's start UI. NextSelect then steps through eye, nose
 * and mouth, and CreateStage picks a random target part of each kind. ActionObject scores a
 * dropped object by its distance to uiCenterPoint and, in stages 0 to 2, by whether its ID matches
 * the target part. A match places the part on the stage's pumpkin and moves on, while a miss calls
 * Fail; stage 3 accepts any part.
 */
using UnityEngine;

[System.Serializable]
public class GameController_s210C1_2 : MonoBehaviour {

	public Touch_Controller touchController ;

	public ThinkMakePumpkin_s210C1_2 thinkPumpkin ;	// 상부 사물으로
	public MakePumpkin_s210C1_2[] makePumpkin ;	// 상부 사물편집
	public SelectObjectController_s210C1_2 selectObjectController ;	// 하부 사물들
	public GameObject[] stageStartScene ;	// 각 스테이지 시작시 UI
	public Transform uiCenterPoint ;

	public GameObject[] dialogSuccess ;
	public GameObject soundSuccess ;
	public GameObject soundfail ;
	public GameObject[] dialogFail ;

	public GameObject[] dialogSuccessEnd ;

	public GameObject[] guideLineEffect ;
	public GameObject[] guideHand ;

	/// <summary>
	/// Starts at -1 so that the first NextStage pre-increment gives stage 0. It indexes
	/// stageStartScene, makePumpkin and dialogSuccessEnd.
	/// </summary>
	int completeCount = -1 ;	// Stage 레벨
	/// <summary>
	/// This is the number of parts per stage, so stage n owns the item IDs from 3n to 3n + 2.
	/// </summary>
	int _STAGETOTALNUMBER = 3 ;

	// Use this for initialization
	public virtual void Start () {
		NextStage() ;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void NextStage () {
		// Reset so that the first NextSelect of the new stage lands on index 0, eye.
		selectIndexCount = -1 ;
		stageStartScene[ completeCount += 1 ].SetActive( true ) ;
	}
	
	/// <summary>
	/// selectIndexCount indexes this array and also guideLineEffect and guideHand, so their orders
	/// must match: 0 eye, 1 nose, 2 mouth.
	/// </summary>
	string[] selectIndex = { "eye", "nose", "mouth" } ;
	int selectIndexCount = -1 ;
	public virtual void NextSelect () {
		// A completeCount outside 0 to 3 matches no case, and selectIndexCount is then not
		// advanced.
		switch( completeCount ) {
		case 0 :
			selectObjectController.Stage0Start( selectIndexCount += 1 ) ;
			break ;
		case 1 :
			selectObjectController.Stage1Start( selectIndexCount += 1 ) ;
			break ;
		case 2 :
			selectObjectController.Stage2Start( selectIndexCount += 1 ) ;
			break ;
		case 3 :
			selectObjectController.StageGhostStart( selectIndexCount += 1 ) ;
			break;
		}

		// 가이드라인
		guideLineEffect[selectIndexCount].SetActive( true ) ;
		guideHand[selectIndexCount].SetActive( true ) ;
	}

	int goodEye ;
	int goodMouth ;
	int goodNose ;
	public virtual void CreateStage () {
		// Random.Range with ints excludes the maximum. For stage 1 the range is 3 to 6, so each
		// part is 3, 4 or 5, and the three parts are drawn independently.
		goodEye = Random.Range( completeCount * _STAGETOTALNUMBER, (completeCount * _STAGETOTALNUMBER) + _STAGETOTALNUMBER ) ;
		goodMouth = Random.Range( completeCount * _STAGETOTALNUMBER, (completeCount * _STAGETOTALNUMBER) + _STAGETOTALNUMBER ) ;
		goodNose = Random.Range( completeCount * _STAGETOTALNUMBER, (completeCount * _STAGETOTALNUMBER) + _STAGETOTALNUMBER ) ;
		thinkPumpkin.ActiveItem( "eye", goodEye ) ;
		thinkPumpkin.ActiveItem( "mouth", goodMouth ) ;
		thinkPumpkin.ActiveItem( "nose", goodNose ) ;
	}

	public virtual void CreateGhostStage () {
		selectObjectController.StageGhostSetting() ;
	}

	public virtual void ShowMakePumpkin () {
		makePumpkin[ completeCount ].GotoCenter() ;
	}
	public virtual void EndMakePumpkin () {
		makePumpkin[ completeCount ].GotoEnd() ;
	}

	public virtual void StartSelect () {
	}
	
	GameObject hitObject ;
	public virtual void HitObject ( Transform t ) {
		hitObject = t.transform.gameObject ;
	}

	public virtual void NULLHitObject () {
	}

	const bool figure = true ;
	bool isTwinkleStart ;
	public virtual void DragObject ( Transform t ) {
		// isTwinkleStart makes each TwinkleStart or TwinkleStop go out only when the object
		// crosses the goodDistance radius, not on every drag call.
		if( distance( uiCenterPoint.transform.position, t.gameObject.transform.position, goodDistance ) && !isTwinkleStart ) {
			isTwinkleStart = true ;
			guideLineEffect[selectIndexCount].SendMessage( "TwinkleStart" ) ;
		} else if( !distance( uiCenterPoint.transform.position, t.gameObject.transform.position, goodDistance ) && isTwinkleStart == figure ) {
			isTwinkleStart = false ;
			guideLineEffect[selectIndexCount].SendMessage( "TwinkleStop" ) ;
		}
	}

	/// <summary>
	/// This is the radius around uiCenterPoint within which a dropped object counts as placed.
	/// </summary>
	float goodDistance = 0.6f ;

	public virtual void ActionObject ( Transform t ) {
		if( distance( uiCenterPoint.transform.position, t.gameObject.transform.position, goodDistance ) ) {
		if( completeCount < 3 ) {
			switch( selectIndex[selectIndexCount] ) {
			case "eye" :
				// Only a correct part is moved to its end position. A wrong one goes through Fail,
				// which sends it back with GotoBasePosition.
				if( t.gameObject.GetComponent<SelectObject_s210C1_2>().GetItemID() == goodEye ) {
					makePumpkin[ completeCount ].ActiveItem( "eye", goodEye ) ;
					dialogSuccess[Random.Range( 0, dialogSuccess.Length) ].SetActive( true ) ;
					soundSuccess.SetActive( true ) ;
					t.gameObject.GetComponent<SelectObject_s210C1_2>().SetEndPosition( ) ;
					guideLineEffect[0].SetActive(false) ;	// 가이드 라인 제거
					NextSelect() ;
				}
				else
					Fail( t ) ;
				break ;
			case "nose" :
				if( t.gameObject.GetComponent<SelectObject_s210C1_2>().GetItemID() == goodNose ) {
					makePumpkin[ completeCount ].ActiveItem( "nose", goodNose ) ;
					dialogSuccess[Random.Range( 0, dialogSuccess.Length) ].SetActive( true ) ;
					soundSuccess.SetActive( true ) ;
					t.gameObject.GetComponent<SelectObject_s210C1_2>().SetEndPosition( ) ;
					guideLineEffect[1].SetActive(false) ;	// 가이드 라인 제거
					NextSelect() ;
				}
				else
					Fail( t ) ;
				break ;
			case "mouth" :
				if( t.gameObject.GetComponent<SelectObject_s210C1_2>().GetItemID() == goodMouth ) {
					makePumpkin[ completeCount ].ActiveItem( "mouth", goodMouth ) ;
					dialogSuccess[Random.Range( 0, dialogSuccess.Length) ].SetActive( true ) ;
					soundSuccess.SetActive( true ) ;
					t.gameObject.GetComponent<SelectObject_s210C1_2>().SetEndPosition( ) ;
					// The mouth is the last step, so instead of calling NextSelect the stage ends
					// with the end dialog and StageEnd.
					dialogSuccessEnd[completeCount].SetActive( true ) ;
					guideLineEffect[2].SetActive(false) ;	// 가이드 라인 제거
					selectObjectController.StageEnd() ;
				}
				else
					Fail( t ) ;
				break ;
			}
		} else {
			switch( selectIndex[selectIndexCount] ) {
			case "eye" :
				makePumpkin[ completeCount ].ActiveItem( "eye", t.gameObject.GetComponent<SelectObject_s210C1_2>().GetItemID() ) ;
				dialogSuccess[Random.Range( 0, dialogSuccess.Length) ].SetActive( true ) ;
				soundSuccess.SetActive( true ) ;
				t.gameObject.GetComponent<SelectObject_s210C1_2>().SetEndPosition( ) ;
				guideLineEffect[0].SetActive(false) ;	// 가이드 라인 제거
				NextSelect() ;
				break ;
			case "nose" :
				makePumpkin[ completeCount ].ActiveItem( "nose", t.gameObject.GetComponent<SelectObject_s210C1_2>().GetItemID() ) ;
				dialogSuccess[Random.Range( 0, dialogSuccess.Length) ].SetActive( true ) ;
				soundSuccess.SetActive( true ) ;
				t.gameObject.GetComponent<SelectObject_s210C1_2>().SetEndPosition( ) ;
				guideLineEffect[1].SetActive(false) ;	// 가이드 라인 제거
				NextSelect() ;
				break ;
			case "mouth" :
				makePumpkin[ completeCount ].ActiveItem( "mouth", t.gameObject.GetComponent<SelectObject_s210C1_2>().GetItemID() ) ;
				dialogSuccess[Random.Range( 0, dialogSuccess.Length) ].SetActive( true ) ;
				soundSuccess.SetActive( true ) ;
				t.gameObject.GetComponent<SelectObject_s210C1_2>().SetEndPosition( ) ;
				dialogSuccessEnd[completeCount].SetActive( true ) ;
				guideLineEffect[2].SetActive(false) ;	// 가이드 라인 제거
				selectObjectController.StageEnd() ;
				break ;
			}
		}
		} else
			Fail( t );
		// Cleared on every drop, whether it succeeded or failed.
		hitObject = null ;
	}

	public virtual void Fail ( Transform targetObject ) {
		soundfail.SetActive( true ) ;
		targetObject.gameObject.SendMessage( "GotoBasePosition" ) ;
		dialogFail[Random.Range( 0, dialogFail.Length ) ].SetActive( true ) ;
		isTwinkleStart = false ;
		// Clearing the flag keeps DragObject in step, so the next entry into the radius sends
		// TwinkleStart again.
		guideLineEffect[selectIndexCount].SendMessage( "TwinkleStop" ) ;
	}

	public virtual bool distance ( Vector3 target1, Vector3  target2, float dis ) {
		var distanceBetweenTarget = Vector3.Distance( target1, target2 ) ;
		// The check is inclusive: with dis 0.6, a gap of 0.6 returns true and a gap of 0.61
		// returns false.
		return dis < distanceBetweenTarget ? false : true ;
	}


	
	// 구슬선택화면으로 넘어 갈 시 펌킨을 지우지 않기 위 함	;
	public virtual void DontDestroyPumpkin () {
		// DontDestroyOnLoad acts on root GameObjects, so each pumpkin needs to sit at the scene
		// root for this to hold.
		foreach( var p in makePumpkin ) {
			DontDestroyOnLoad( p.transform.gameObject ) ;
		}
	}

	public virtual void Main(){}
}
