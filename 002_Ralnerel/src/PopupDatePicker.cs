/*
 * Runs a three-wheel birth date picker. Awake sizes the wheels and wires each wheel's center
 * callback, so the number of the centered item lands in birthMonth, birthDay or birthYear.
 * ResetView stores the profile and callback, then RefreshView seeds the wheels from the profile
 * or, with no profile, from the values kept while creating one. A short coroutine then recenters
 * any wheel whose value changed. OK validates the date, hands month, day and year to the callback
 * and closes; CloseView copies the current values into the temp fields used for that change check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PopupDatePicker : PopupUIView
{
	public delegate void birthDelegate(int month, int day, int year);

	//PopupDatePicker 콜백. 
	public PopupDatePicker.birthDelegate delegateElbirthDelegate;

	public UICenterOnChild childMonth;

	public UICenterOnChild childDay;

	public UICenterOnChild childYear;

	public int birthMonth;

	public int birthDay;

	public int birthYear;

	public int tempMonth;

	public int tempDay;

	public int tempYear;

	public GameObject touchOffObject;

	public int createProfileSaveYear;

	public int createProfileSaveMonth;

	public int createProfileSaveDay;

	private ProfileData profileData;

	public bool wasOpenDatePicker;

	//CenterOnChild.cs script를 이용하기 위한 컴포넌트. 
	//다이얼로그 오픈시 터치방지 오브젝트.
	//다이얼로그가 처음 오픈시 포커스 맞출 인덱스.
	//년
	//월
	//일
	private void Awake()
	{
		this.createProfileSaveYear = 2000;
		this.createProfileSaveMonth = 1;
		this.createProfileSaveDay = 1;
		if (this.touchOffObject.activeSelf)
		{
			this.touchOffObject.SetActive(false);
		}
		this.childMonth.onCenter = new UICenterOnChild.OnCenterCallback(this.OnCenterBirthMonthData);
		this.childDay.onCenter = new UICenterOnChild.OnCenterCallback(this.OnCenterBirthDayData);
		this.childYear.onCenter = new UICenterOnChild.OnCenterCallback(this.OnCenterBirthYearData);
		this.InitBirthScrollItemCount();
	}

	//1월 1일 2000년으로 초기화
	//2000년 ~ 현재 년도 스크롤 설정.
	private void InitBirthScrollItemCount()
	{
		// N years after 2000 gives N+1 year entries, 2000 through the current year inclusive.
		int yearsSince2000 = DateTime.Today.Year - 2000;
		this.childYear.GetComponent<BirthScrollItemSetup>().count = yearsSince2000 + 1;
		this.childMonth.GetComponent<BirthScrollItemSetup>().count = 12;
		// The day wheel always has 31 entries whatever the month, so impossible dates such as 2-30
		// can be picked; OnClickOkButton handles those.
		this.childDay.GetComponent<BirthScrollItemSetup>().count = 31;
	}

	//PopupBase.cs
	//팝업이 만들어지면 호출됨.
	public override void ShowView()
	{
		base.ShowView();
		this.ResetView();
	}

	//PopupBase.cs
	public override void CloseView()
	{
		// Keeping the values shown at close lets the next ScrollViewCoroutine recenter only the
		// wheels whose value differs.
		this.tempMonth = this.birthMonth;
		this.tempYear = this.birthYear;
		this.tempDay = this.birthDay;
		base.CloseView();
	}

	//초기 출생 정보를 인덱스로 바꾼다.
	public void RefreshView(ProfileData profileData)
	{
		if (profileData != null)
		{
			this.childYear.GetComponent<BirthScrollItemSetup>().year = int.Parse(profileData.profileBirth.year);
			this.childMonth.GetComponent<BirthScrollItemSetup>().month = int.Parse(profileData.profileBirth.month);
			this.childDay.GetComponent<BirthScrollItemSetup>().day = int.Parse(profileData.profileBirth.day);
		}
		else
		{
			// Unless wasOpenDatePicker is set, create mode starts from 1/1/2000; otherwise it
			// reuses the createProfileSave values, which the last OK press without a profile
			// updated.
			if (!this.wasOpenDatePicker)
			{
				this.createProfileSaveYear = 2000;
				this.createProfileSaveMonth = 1;
				this.createProfileSaveDay = 1;
			}
			this.childYear.GetComponent<BirthScrollItemSetup>().year = this.createProfileSaveYear;
			this.childMonth.GetComponent<BirthScrollItemSetup>().month = this.createProfileSaveMonth;
			this.childDay.GetComponent<BirthScrollItemSetup>().day = this.createProfileSaveDay;
		}
		base.StartCoroutine(this.ScrollViewCoroutine());
	}

	//뷰를 최신화 하기 전, 업데이트 문을 거친뒤 센터에 위치시킨다.
	private IEnumerator ScrollViewCoroutine()
	{
		yield return new WaitForSeconds(0.1f);
		this.birthYear = this.childYear.GetComponent<BirthScrollItemSetup>().year;
		this.birthMonth = this.childMonth.GetComponent<BirthScrollItemSetup>().month;
		this.birthDay = this.childDay.GetComponent<BirthScrollItemSetup>().day;
		// Example: closed with year 2005 and reopened with 2005, tempYear equals birthYear and the
		// year wheel is left where it is.
		if (this.tempYear != this.birthYear)
		{
			this.childYear.GetComponent<BirthScrollItemSetup>().Centering();
		}
		if (this.tempMonth != this.birthMonth)
		{
			this.childMonth.GetComponent<BirthScrollItemSetup>().Centering();
		}
		if (this.tempDay != this.birthDay)
		{
			this.childDay.GetComponent<BirthScrollItemSetup>().Centering();
		}
		yield break;
	}

	//CreateProfile, ResetProfile, BirthDay에서 콜백호출 되는 부분이며.
	//인덱스 초기화 위치 지정.
	public void ResetView(ProfileData profileData, PopupDatePicker.birthDelegate callBack)
	{
		this.profileData = profileData;
		this.delegateElbirthDelegate = null;
		this.delegateElbirthDelegate = callBack;
		this.RefreshView(profileData);
	}

	//Ok버튼 클릭시.
	//중복여부 검사 안함 00가능
	public void OnClickOkButton()
	{
		ProfileBirthData profileBirthData = new ProfileBirthData();
		DateTime dateTime;
		// Example: 2001-2-29 fails to parse, so birthDay becomes 1 and the callback receives (2,
		// 1, 2001); 2000-2-29 is a leap day and passes through unchanged.
		bool isValidDate = DateTime.TryParse(string.Format("{0}-{1}-{2}", this.birthYear.ToString(), this.birthMonth.ToString(), this.birthDay.ToString()), out dateTime);
		if (isValidDate)
		{
			profileBirthData.year = this.birthYear.ToString();
			profileBirthData.month = this.birthMonth.ToString();
			profileBirthData.day = this.birthDay.ToString();
		}
		else
		{
			profileBirthData.day = "1";
			this.birthDay = 1;
		}
		// Only in create mode, with no profile, is the chosen date kept for the next opening.
		if (profileData == null)
		{
			this.createProfileSaveYear = this.birthYear;
			this.createProfileSaveMonth = this.birthMonth;
			this.createProfileSaveDay = this.birthDay;
		}
		delegateElbirthDelegate(this.birthMonth, this.birthDay, this.birthYear);
		this.CloseView();
	}

	//번호표 찾기.
	private void OnCenterBirthMonthData(GameObject go)
	{
		// All three wheels read their item numbers from MonthItemPrefabData, including the day and
		// year wheels.
		this.birthMonth = go.GetComponent<MonthItemPrefabData>().number;
	}

	//번호표 찾기
	private void OnCenterBirthDayData(GameObject go)
	{
		this.birthDay = go.GetComponent<MonthItemPrefabData>().number;
	}

	//번호표 찾기
	private void OnCenterBirthYearData(GameObject go)
	{
		this.birthYear = go.GetComponent<MonthItemPrefabData>().number;
	}
}
