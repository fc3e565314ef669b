/*
 * Parses the goal XML text asset into a table of ReportGoalData keyed by app_id plus goal_type,
 * and serves lookups from that table. Parsing clears the table, reads the seven child elements of
 * each root/goal node, and stores entries that have both key parts, keeping the first entry for
 * any duplicate key. Lookups return a default ReportGoalData, with null fields and a false success
 * flag, when the key is absent, including before Parsing has run.
 */
using UnityEngine;
using System.Xml;
using System;
using System.Collections.Generic;

public class ReportGoalDataController : MonoBehaviour 
{
	//key <= app_id(10) + goal_type(구분값) value <= 데이터정보 리포트 정보
	//홈스크린에서 key 값 이용해서 데이터 정보 사용
	Dictionary<string, ReportGoalData>		reportGoalDataTable = new Dictionary<string, ReportGoalData>();
	
	public TextAsset GetTextAsset()
	{
		TextAsset textAsset;
		textAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_report_objective");
		return textAsset;
	}
	
	public void Parsing()
	{
		reportGoalDataTable.Clear();
		
		XmlDocument doc = new XmlDocument();
		// With no resolver, external DTDs or entities are not fetched while loading.
		doc.XmlResolver = null;
		// Trimming removes any whitespace before the XML declaration, which would otherwise make
		// the load fail.
		doc.LoadXml (GetTextAsset().text.Trim());
		
		XmlNodeList nodeList = doc.SelectNodes("root/goal");
		
		foreach(XmlNode node in nodeList)
		{
			ReportGoalData tempData;
			// A default struct starts with checkOnce false, so the first SetParsingSuccess call
			// fixes the flag and later calls are ignored. A single missing child therefore fixes
			// it at false, and the true set when storing has no effect.
			tempData = new ReportGoalData();

			//1)app_id
			if( null == node.SelectSingleNode("app_id") )
			{
				tempData.SetParsingSuccess(false);
			}
			else
			{
				tempData.app_id		= node.SelectSingleNode("app_id").InnerText.ToString();
			}

			//2)goal_type
			if( null == node.SelectSingleNode("goal_type") )
			{
				tempData.SetParsingSuccess(false);
			}
			else
			{
				tempData.goal_type	= node.SelectSingleNode("goal_type").InnerText.ToString();
			}

			//3)goal_unit
			if( null == node.SelectSingleNode("goal_unit") )
			{
				tempData.SetParsingSuccess(false);			
			}
			else
			{
				tempData.goal_unit	= node.SelectSingleNode("goal_unit").InnerText.ToString();
			}

			//4)goal_1
			if( null == node.SelectSingleNode("goal_1") )
			{
				tempData.SetParsingSuccess(false);			
			}
			else
			{
				tempData.goal_1		= node.SelectSingleNode("goal_1").InnerText.ToString();
			}
	
			//5)goal_2
			if( null == node.SelectSingleNode("goal_2") )
			{
				tempData.SetParsingSuccess(false);			
			}
			else
			{
				tempData.goal_2		= node.SelectSingleNode("goal_2").InnerText.ToString();
			}
			//6)goal_3
			if( null == node.SelectSingleNode("goal_3") )
			{
				tempData.SetParsingSuccess(false);			
			}
			else
			{
				tempData.goal_3		= node.SelectSingleNode("goal_3").InnerText.ToString();
			}

			//7)goal_4
			if( null == node.SelectSingleNode("goal_4") )
			{
				tempData.SetParsingSuccess(false);			
			}
			else
			{
				tempData.goal_4		= node.SelectSingleNode("goal_4").InnerText.ToString();
			}

			if( null != node.SelectSingleNode("app_id") && 
				null != node.SelectSingleNode("goal_type") )
			{
				//KEY <= app_id(10) + goal_type(구분값) value <= 데이터 정보
				string key = node.SelectSingleNode("app_id").InnerText.ToString() + 
								node.SelectSingleNode("goal_type").InnerText.ToString();
				
				ReportGoalData	val = tempData;
				// For a duplicate key, the first entry is kept and the repeat is only logged.
				if(reportGoalDataTable.ContainsKey(key))
				{
					PDebug.Log("이미 가지고 있는 KEY : " + key );
				}
				else
				{
					val.SetParsingSuccess(true);
					reportGoalDataTable.Add(key, val);
				}
			}
		}
	}
	
	//테이블 사용하기 전에 갯수가 필요할때  //ReportGoalData 갯수
	public int GetReportGoalDataCount()
	{
		if(reportGoalDataTable == null)
		{
			return 0;
		}		
		return reportGoalDataTable.Count;
	}
	
	//테이블 chapter 를 리스트로 전체 한방에 쓰고 싶을 경우
	public ReportGoalData[] GetIntellDataBundle()
	{
		// Entries come out in the dictionary's enumeration order.
		ReportGoalData[] tempArray = new ReportGoalData[this.GetReportGoalDataCount()];

		reportGoalDataTable.Values.CopyTo(tempArray, 0);
		
		return tempArray;
	}

	//1000000005K = 목표시청시간 
	//1000000005Q = DLA 접속 횟수 
	//1000000005W = 문장 듣기 횟수
	public ReportGoalData GetReportGoalData(string goalType)
	{
		ReportGoalData tempReportGoalData;
		tempReportGoalData = new ReportGoalData();
		
		// The app_id part is fixed, so goalType supplies only the suffix of the key.
		string keyApp = "1000000005" + goalType;

		if(reportGoalDataTable.ContainsKey(keyApp))
		{
			tempReportGoalData = reportGoalDataTable[keyApp];
		}
		return tempReportGoalData;
	}

}
