using UnityEngine;

//리소스 DLA 리포트 및 홈스크린에 사용되는 data 정보
public struct ReportGoalData
{
	private bool	parsingSuccess;
	private bool	checkOnce;			//파싱 실패.성공 체크 한 range 인지 체크

	public string 	app_id;
	public string 	goal_type;
	public string 	goal_unit;
	public string 	goal_1;
	public string 	goal_2;
	public string 	goal_3;
	public string 	goal_4;

	/// <summary>
	/// The argument is ignored; an instance built this way has empty fields and is locked as
	/// failed, because checkOnce is already true.
	/// </summary>
	public ReportGoalData(string parsingError)
	{
		this.app_id = string.Empty;
		this.goal_type = string.Empty;
		this.goal_unit = string.Empty;
		this.goal_1 = string.Empty;
		this.goal_2 = string.Empty;
		this.goal_3 = string.Empty;
		this.goal_4 = string.Empty;

		parsingSuccess = false;
		checkOnce = true;
	}

	//파싱 성공 여부 확인 
	public void SetParsingSuccess(bool success)
	{
		if( !checkOnce )
		{
			this.parsingSuccess = success;
			checkOnce = true;
		}
	}

	//문제 없는 파싱일 경우 true
	public bool IsParsingSuccess()
	{
		return parsingSuccess;
	}
}
