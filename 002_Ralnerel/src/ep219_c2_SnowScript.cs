using UnityEngine;
using System.Collections;

/// <summary>
/// Runs one snowflake as a state machine in GS: Idle, Show, Standing, Hide or Move. The timings
/// come from GM through SetShow.
/// </summary>
public class ep219_c2_SnowScript : MonoBehaviour {

	//[public]
	public ep219_c2_MainScript_cytabex GM;
	public GameState_219_C2 GS;
	
	//[private]
	private Transform[] showPathArray;	// [눈이 내리는 경로를 배열로 받아서 체크]
	private Transform[] hidePathArray;	// [눈이 사라지는 경로를 배열로 받아서 체크]
	public bool isChecked;				// [해당눈을 확인했는지 여부]

	//Time Value
	private float fSnowMove_Time;		// [눈이 이동하는 시간]
	private float SnowMoveCenter_Time;	// [중앙으로 눈이 떨어지는 시간]
	private float SnowMoveStop_Time;	// [중앙에서 눈이 멈춰있는 시간]
	private float SnowMoveTop_Time;		// [중앙에서 위로 눈이 올라가는 시간]
	private float fSnowShow_Time;		// [눈이 내리는데 걸리는 시간]
	private float fSnowStanding_Time;	// [눈이 땅위에 머물러있는 시간]
	private float fSnowHide_Time;		// [눈이 사라지는데 걸리는 시간]
	public GameObject TouchEff;			// [눈을 터치했을시 날라가는 이펙트 오브젝트]

	//[Function]
    public void SetShow(ep219_c2_MainScript_cytabex GM, GameObject showPath, GameObject hidePath) {
		// [눈이 내리는 시간을 눈이 내리는 함수와 맞춰서 보이게 함]
		this.fSnowMove_Time		= GM.SnowMoveCenter_Time + GM.SnowMoveStop_Time + GM.SnowMoveTop_Time;
		this.fSnowShow_Time		= GM.SnowShow_Time;
		this.fSnowStanding_Time	= GM.SnowStanding_Time;
		this.fSnowHide_Time		= GM.SnowHide_Time;

		// [눈이 내리고 사라지는 경로들을 설정]
		setPathArray(showPath, hidePath);

		// [눈 터치시 생성될 이펙트]
		TouchEff		= (GameObject)Instantiate(GM.TouchEff, this.transform.position, Quaternion.identity);
		TouchEff.transform.position = this.transform.position;
		TouchEff.transform.parent = this.transform;
		TouchEff.SetActive(false);
    }

	// [눈이 내리는 경로와 사라지는 경로를 배열로 넣어줌]
	void setPathArray(GameObject showPath, GameObject hidePath) {
		showPathArray = new Transform[showPath.transform.childCount];
		for(int n=0;n<showPathArray.Length;n++) {
			showPathArray[n]=showPath.transform.FindChild(System.Convert.ToString(n+1));
		}
		hidePathArray = new Transform[hidePath.transform.childCount];		
		for(int n=0;n<hidePathArray.Length;n++) {
			hidePathArray[n]=hidePath.transform.FindChild(System.Convert.ToString(n+1));
		}
	}

	// [눈이 내려오는 함수]
	public void StartShow() {
		// [해당 눈이 아이들 상태일때만 실행]
		if(GS == GameState_219_C2.Idle) {
			// The Idle check stops a second fall from starting while a cycle is still running.
			StartCoroutine("SnowShow");
		}
	}

	// [눈이 내림]
	IEnumerator SnowShow() {
		// [눈이 내리는 상태로 변환]
		GS = GameState_219_C2.Show;
		// [눈이 내림]
		iTween.MoveTo(this.gameObject, iTween.Hash("path", showPathArray, "time", fSnowShow_Time, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutSine));
		GM.Sound_SnowFlake.Play();
		// [눈이 바닥으로 내려오는 시간만큼 기다림]
		yield return new WaitForSeconds(fSnowShow_Time);
		// [눈이 바닥에 서있는 상태로 변경]
		StartCoroutine("SnowStanding");
	}

	// [눈이 바닥에 서있는 함수]
	IEnumerator SnowStanding() {
		// [눈 터치이펙트 생성]
		TouchEff.SetActive(true);
		// [눈이 바닥에 있는 상태로 변화]
		GS = GameState_219_C2.Standing;
		// [눈이 바닥에 서있는 시간만큼 기다림]
		yield return new WaitForSeconds(fSnowStanding_Time);
		// [여전히 서있다면 사라지는 함수 호출]
		if(GS == GameState_219_C2.Standing) {
			// If SnowMove changed GS to Move during the wait, the automatic hide is skipped.
			StartCoroutine("SnowHide");
		}
	}

	// [눈이 사라지는 함수]
	public void StartHide() {
		// When the flake is already Idle, this call does nothing but set GS to Idle again.
		StopCoroutine("SnowShow");
		StartCoroutine("SnowHide");
	}

	// [눈이 사라지는 함수]
	IEnumerator SnowHide() {
		// [눈이 아이들 상태가 아니라면]
		if(GS != GameState_219_C2.Idle) {
			// [눈이 사라지는 상태로 변화]
			GS = GameState_219_C2.Hide;
			// [눈 터치이펙트 제거]
			TouchEff.SetActive(false);
			// [iTween 생성후 눈이 사라지는 시간만큼 기다림]
			iTween.MoveTo(this.gameObject, iTween.Hash("path", hidePathArray, "time", fSnowHide_Time, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutSine));
			// [눈이 사라지는 시간만큼 기다림]
			yield return new WaitForSeconds(fSnowHide_Time);
		}
		// [아이들상태로 변환]
		GS = GameState_219_C2.Idle;
	}

	// [눈이 옆으로 이동하는 함수]
	public void SnowMove() {
		// isChecked stays true from here on, since nothing in this class clears it.
		isChecked = true;
		// [눈이 이동하는 상태로 변환]
		GS = GameState_219_C2.Move;
		// [눈 터치이펙트 제거]
		TouchEff.SetActive(false);
	}
}
