using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one snowflake through a repeating loop: fall along ShowPath, stand, rise along HidePath,
/// wait, then fall again. Each phase starts the next by coroutine name.
/// </summary>
public class ep219_c2_SnowPathScript : MonoBehaviour {

	//public 
	public GameObject ShowPath = null;		// [눈 내리는 경로]
	public GameObject HidePath = null;		// [눈 사라지는 경로]

	public float Show_MinTime = 1.0f;		// [눈이 바닥으로 내리는 시간 최소값]
	public float Show_MaxTime = 1.0f;		// [눈이 바닥으로 내리는 시간 최대값]

	public float Standing_MinTime = 2.0f;	// [눈이 바닥에 얼마동안 서있을것인가 최소값]
	public float Standing_MaxTime = 2.0f;	// [눈이 바닥에 얼마동안 서있을것인가 최대값]

	public float Hide_MinTime = 1.0f;		// [눈이 사라지는 시간 최소값]
	public float Hide_MaxTime = 1.0f;		//[눈이 사라지는 시간 최대값]

	public float StartDelay_MinTime = 0;	// [게임시작후 눈이 처음 내리기 까지 걸리는 시간 최소값]
	public float StartDelay_MaxTime = 0;	// [게임시작후 눈이 처음 내리기 까지 걸리는 시간 최대값]
	
	// [Private]
	private Transform[] showPathArray;
	private Transform[] hidePathArray;

	// Use this for initialization
	void Start () {
		// [눈 내리는 경로와 사라지는 경로 초기화]
		setPathArray(ShowPath, HidePath);

		// [눈 내리는 함수 실행]
		StartShow();
	}

	//[눈이 내리는 패스와 사라지는 패스 초기화]
	void setPathArray(GameObject showPath, GameObject hidePath) {
		// [눈이 내리는 경로들을 배열에 넣음]
		showPathArray = new Transform[showPath.transform.childCount];
		for(int n=0;n<showPathArray.Length;n++) {
			// Children must be named "1", "2", ... in path order. A missing name leaves a null
			// slot in the path array.
			showPathArray[n]= showPath.transform.FindChild(System.Convert.ToString(n+1));
		}
		// [눈이 사라지는 경로들을 배열에 넣음]
		hidePathArray = new Transform[hidePath.transform.childCount];
		for(int n=0;n<hidePathArray.Length;n++) {
			hidePathArray[n]= hidePath.transform.FindChild(System.Convert.ToString(n+1));
		}
	}

	// [눈을 위에서부터 내리는 함수]
	public void StartShow() {
		// [눈이 내리는 코루틴 실행]
		StartCoroutine("SnowShow");
	}

	// [눈을 땅에서 위로 끌어올려 사라지게 하는 함수]
	public void EndShow() {
		// [사라지는 시간을 난수 처리]
		float Random_Time=Random.Range(Hide_MinTime, Hide_MaxTime);

		// [다른 코루틴은 멈춤]
		StopCoroutine("StartDelay");
		// Stopping by name only works because every phase was started with the string overload of
		// StartCoroutine.
		StopCoroutine("SnowShow");
		StopCoroutine("SnowStanding");
		StopCoroutine("SnowHide");

		// [난수로 계산된 시간으로 사라지는 경로를 따라 이동]
		iTween.MoveTo(this.gameObject, iTween.Hash("path", hidePathArray, "time", Random_Time, "looptype", iTween.LoopType.none, "easetype",iTween.EaseType.easeOutSine));
	}

	// [눈이 다시 내리기 전에 기다리는 함수]
	IEnumerator StartDelay() {
		// [기다릴 시간을 난수로 계산후 변수{Random_Time}에 넣음]
		float Random_Time = Random.Range(StartDelay_MinTime, StartDelay_MaxTime);
		// [해당 시간만큼 기다림]
		yield return new WaitForSeconds(Random_Time);
		// [완료됐으면 눈이 내리는 함수로 이동]
		StartCoroutine("SnowShow");
	}

	// [눈이  내려오는 함수]
	IEnumerator SnowShow() {
		// [눈이 떨어지는 시간을 난수로 계산후 변수{Random_Time}에 넣음]
		float Random_Time = Random.Range(Show_MinTime, Show_MaxTime);
		// [Random_Time을 눈이 내리는 경로와 같이 기다릴 시간으로 할당하여 함수 실행]
		iTween.MoveTo(this.gameObject, iTween.Hash("path", showPathArray, "time", Random_Time, "looptype", iTween.LoopType.none, "easetype",iTween.EaseType.easeOutSine));
		// [해당 시간만큼 기다림]
		yield return new WaitForSeconds(Random_Time);
		// [완료됐으면 눈이 서있는 함수로 이동]
		StartCoroutine("SnowStanding");
	}

	// [눈이 바닥에서 서있는 함수]
	IEnumerator SnowStanding() {// [서있을 시간을 난수로 계산후 변수{Random_Time}에 넣음]
		// Random.Range with equal min and max returns that value, so the defaults give fixed
		// timings, e.g. standing for exactly 2 seconds.
		float Random_Time = Random.Range(Standing_MinTime, Standing_MaxTime);
		// [해당 시간만큼 기다림]
		yield return new WaitForSeconds(Random_Time);
		// [완료됐으면 눈이 사라지는 함수로 이동]
		StartCoroutine("SnowHide");
	}

	// [눈이 사라지는 함수]
	IEnumerator SnowHide() {
		// [사라지는 시간을 난수로 계산후 변수{Random_Time}에 넣음]
		float Random_Time = Random.Range(Hide_MinTime, Hide_MaxTime);
		// [Random_Time을 눈이 사라지는 경로와 같이 기다릴 시간으로 할당하여 함수 실행]
		iTween.MoveTo(this.gameObject, iTween.Hash("path", hidePathArray, "time", Random_Time, "looptype", iTween.LoopType.none, "easetype",iTween.EaseType.easeOutSine));
		// [해당 시간만큼 기다림]
		yield return new WaitForSeconds(Random_Time);
		// [완료됐으면 다시 내리기 전 기다리는 함수로 이동]
		StartCoroutine("StartDelay");
	}
}
