using UnityEngine;

/// <summary>
/// Holds the same quest fields as DLAQuestData, plus reward fields and a permission flag.
/// </summary>
public struct CheckinCardData
{
	public string questId;
	public string questClass;
	public string duplicateUnit;
	public string point;
	public string app_id;
	public string use;
	
	public string pu_reward_type; 		//퍼블리셔 리워드(DIA등)
	public string pu_reward;			//퍼블리셔 리워드(DIA등) 수량
	
	public string npu_reward_type;		//논퍼블리셔 리워드(DIA등)
	public string npu_reward;			//논퍼블리셔 리워드(DIA등) 수량
	
	public bool havePermission;
}
