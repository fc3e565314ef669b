using UnityEngine;

/// <summary>
/// Part already placed in the pumpkin. myBlind is an overlay toggled by SetBlind.
/// </summary>
public class itemInPumpkin_s210C1_2 : MonoBehaviour {
	public string myItemType;
	public int myID;
	public GameObject myBlind;
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}

	//아이템 종류 찾기
	public virtual string GetItemTypeString() {
		return myItemType.ToString ();
	}
	
	//아이템 아이디 찾기
	public virtual int GetItemID() {
		return myID;
	}

	/// <summary>
	/// 현재 등록된 오브젝트의 블라인드를 활성화 & 비활성
	/// </summary>
	/// <param name="setBool">활성화 부울</param>
	public virtual void SetBlind(bool setBool) {
		myBlind.SetActive (setBool);
	}
}
