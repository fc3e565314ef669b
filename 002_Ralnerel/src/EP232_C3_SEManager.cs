using UnityEngine;

/// <summary>
/// Holds the voice lines, effects, guide hands and sounds for the battery-changing scene. Each
/// Play_ method activates its object and returns it, so the caller can track the object it just
/// started.
/// </summary>
public class EP232_C3_SEManager : MonoBehaviour {

	#region Variable

	// 시작 화면
	public GameObject CS_Start;			// 스테이지 시작시

	// 대사 목록
	public GameObject[] CS_Hints;		// 미션을 전혀 수행하지 않아 힌트를 주는 대사
	public GameObject[] CS_StageClearCount;	// 0~2까지 클리어 하는 단계
	public GameObject CS_Clear;			// 해당 스테이지 모두 클리어 했을때
	public ThirdStepArray[] CS_Count;	// 횟수에 따른 대사
	public GameObject CS_CountComplete;	// 횟수 모두 클리어

	// Action Effect
	public GameObject[] Eff_Cover;		// 커버 열었을때 Effect
	public GameObject Eff_ChargeBox;	// 충전기 꽂혔을때 Effect

	// Guide Hand
	public GameObject[] GuideHand_Cover;	// 해당 커버를 열 순서
	public GameObject GuideHand_ChargeBox;	// 충전기에 배터리 꽂을 순서
	public GameObject GuideHand_ChangeBattery;	// 배터리 바꿀 순서
	public GameObject GuideHand_ChangeBattery_Hint;	// 배터리 바꿀 순서

	// Effect
	public GameObject SE_MoveCamera;	// 카메라 이동 Effect
	public GameObject SE_ClearBattery;	// 배터리 깨끗이 닦을때
	public GameObject SE_OpenCover;		// 커버를 열었을때
	public GameObject SE_CatchBattery;	// 배터리를 집었을때
	public GameObject SE_LoseBattery;	// 배터리를 놓았을때
	public GameObject SE_ChangedBattery;	// 배터리를 바꾸었을 때
	public GameObject SE_GuideMoveBattery;	// 배터리 바꾸는 가이드
	public GameObject SE_CloseCover;		// 커버를 닫을때
	public GameObject SE_CloseSocket;		// 소켓을 끼울때
	public GameObject SE_AllChangedBattery;			// 모든 배터리 바꿀때 Effect
	public GameObject EFF_AllChangedBattery;			// 모든 배터리 바꿀때 Effect

	#endregion


	#region Main 

	void Start () {
	
	}

	#endregion

	#region 시작 화면

	// 스테이지 시작시
	public GameObject Play_CS_Start () {
		CS_Start.SetActive(true);
		return CS_Start;
	}

	#endregion


	#region 일정 시간동안 미션을 진행하지 않은 경우

	// 하단부의 버튼3개 클릭 안함
	public GameObject Play_CS_Hints () {
		// Random.Range with int arguments excludes the upper bound, so any hint can be picked. An
		// empty CS_Hints array throws here.
		int index = Random.Range(0, CS_Hints.Length);
		CS_Hints[index].SetActive(true);
		return CS_Hints[index];
	}

	#endregion


	#region 스테이지 클리어

	// 모든 스테이지를 클리어 했을때
	public GameObject Play_CS_Clear () {
		CS_Clear.SetActive(true);
		return CS_Clear;
	}

	#endregion


	#region 오른쪽에 카운트된 차수 이후 멘트

	// 몇 차 까지 클리어 했는지 카운트
	public GameObject Play_CS_StageClearCount (string strIndex) {
		// The index arrives as a string, so it can be passed as a single SendMessage argument.
		// Text that is not a number throws FormatException, and a value outside the array throws
		// IndexOutOfRange.
		int index = int.Parse(strIndex);
		CS_StageClearCount[index].SetActive(true);
		return CS_StageClearCount[index];
	}

	// 횟수에 따른 대사
	public GameObject Play_CS_Count (string strStep, string strLR, string strIndex) {
		// All three indices come as strings for the same reason. Each must be in range for its own
		// level of the nested array, or the lookup throws.
		int step = int.Parse(strStep);
		int lr = int.Parse(strLR);
		int index = int.Parse(strIndex);

		// The same nested lookup is repeated on the next line. Any change to the path must be made
		// in both places, or the object activated and the object returned will differ.
		CS_Count[step].SecondStep_Obj[lr].Obj[index].SetActive(true);
		return CS_Count[step].SecondStep_Obj[lr].Obj[index];
	}

	// 차수를 모두 클리어 했을때
	public GameObject Play_CS_CountComplete () {
		CS_CountComplete.SetActive(true);
		return CS_CountComplete;
	}

	#endregion



	#region Action Effect

	/// <summary>
	/// The index string must parse to a valid Eff_Cover slot. The Show_ and Hide_ calls for one
	/// cover must use the same string.
	/// </summary>
	public void Show_Eff_Cover (string strIndex) {
		int index = int.Parse(strIndex);
		Eff_Cover[index].SetActive(true);
	}

	public void Hide_Eff_Cover (string strIndex) {
		int index = int.Parse(strIndex);
		Eff_Cover[index].SetActive(false);
	}

	public void Show_Eff_ChargeBox () {
		Eff_ChargeBox.SetActive(true);
	}

	public void Hide_Eff_ChargeBox () {
		Eff_ChargeBox.SetActive(false);
	}


	#endregion

	#region GuideHand

	/// <summary>
	/// GuideHand_Cover is indexed by the cover's place in the opening order, as the field comment
	/// says.
	/// </summary>
	public void Show_GuideHand_Cover (string strIndex) {
		int index = int.Parse(strIndex);
		GuideHand_Cover[index].SetActive(true);
	}

	public void Hide_GuideHand_Cover (string strIndex) {
		int index = int.Parse(strIndex);
		GuideHand_Cover[index].SetActive(false);
	}

	public void Show_GuideHand_ChargeBox () {
		GuideHand_ChargeBox.SetActive(true);
	}

	public void Hide_GuideHand_ChargeBox () {
		GuideHand_ChargeBox.SetActive(false);
	}
	
	/// <summary>
	/// There is no Hide_ method for the two battery-change hands, so something else must deactivate
	/// them.
	/// </summary>
	public void Show_GuideHand_ChangeBattery () {
		GuideHand_ChangeBattery.SetActive(true);
	}

	public void Show_GuideHand_ChangeBattery_Hint () {
		GuideHand_ChangeBattery_Hint.SetActive(true);
	}

	#endregion


	#region Effect

	// 카메라 이동시 Effect
	public void Play_SE_MoveCamera () {
		// Each SE_ object needs an AudioSource, or the legacy audio shortcut gives null and Play
		// throws.
		SE_MoveCamera.audio.Play();
	}

	// 배터리 닦을때 Effect
	public void Play_SE_ClearBattery () {
		SE_ClearBattery.audio.Play();
	}

	// 커버 열때 Effect
	public void Play_SE_OpenCover () {
		SE_OpenCover.audio.Play();
	}

	// 배터리 집었을때
	public void Play_SE_CatchBattery () {
		SE_CatchBattery.audio.Play();
	}

	// 배터리 놓았을때
	public void Play_SE_LoseBattery () {
		SE_LoseBattery.audio.Play();
	}

	// 배터리 바꾸었을때
	public void Play_SE_ChangedBattery () {
		SE_ChangedBattery.audio.Play();
	}

	// 배터리 바꾸는 가이드 Effect
	public void Play_SE_GuideMoveBattery () {
		SE_GuideMoveBattery.audio.Play();
	}

	// 커버 닫을때 Effect
	public void Play_SE_CloseCover () {
		SE_CloseCover.audio.Play();
	}

	// 닫은 소켓을 끼울때
	public void Play_SE_CloseSocket () {
		SE_CloseSocket.audio.Play();
	}

	// 모드 배터리 교환했을때 Effect
	public void Play_SE_AllChangedBattery () {
		SE_AllChangedBattery.audio.Play();
	}

	// 모든 배터리 바꿀때 소리와 Effect가 나옴
	public void Show_Eff_EFF_AllChangedBattery () {
		// The sound plays on the fixed SE object, while the visual effect is a fresh copy. Because
		// of this, calling again overlaps effects but restarts the single sound.
		this.Play_SE_AllChangedBattery();
		
		// The copy keeps the template's position and rotation. The template itself is never
		// activated, so it stays reusable.
		GameObject effect = Instantiate(EFF_AllChangedBattery, EFF_AllChangedBattery.transform.position, EFF_AllChangedBattery.transform.rotation) as GameObject;
		
		effect.SetActive(true);
	}

	#endregion
}
