using UnityEngine;

public class ontriggerEnter_122C2 : MonoBehaviour 
{
	public string successObjName;						// 성공 오브젝트 이름.
	public GameObject gameMgr;							// 게임매니저.
	public bool bType = true;								// 정되진 오브젝트 유무.

	/// <summary>
	/// When bType is true only the item with the exact name successObjName counts. Otherwise any
	/// CollisionBox-tagged object counts, but this form sends no argument, so SuccessCheck gets
	/// null for its target.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// 만약 표시모델 형태가 태그가 아니면.
		if (bType)
		{
			// 전달받은 오브젝트 이름과 다른 오브젝트 충돌체크의 이름이 같으면.
			if (other.gameObject.name == successObjName)
			{
				// 게임매니저에게 정보 전달.
				gameMgr.SendMessage("SuccessCheck", other.gameObject);
			}
		}
		// 만약 표시모델 형태가 태그일시.
		else 
		{
			// 다른 오브젝트의 태그가 충돌박스이면.
			if (other.gameObject.tag == "CollisionBox")
			{
				// 게임매니저에게 정보 전달.
				gameMgr.SendMessage("SuccessCheck", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// Exit sends the same message as enter so SuccessCheck can clear bSuccess when the item is
	/// dragged back out.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		// 만약 표시모델 형태가 태그가 아니면.
		if (bType)
		{
			// 전달받은 오브젝트 이름과 다른 오브젝트 충돌체크의 이름이 같으면.
			if (other.gameObject.name == successObjName)
			{
				// 게임매니저에게 정보 전달.
				gameMgr.SendMessage("SuccessCheck", other.gameObject);
			}
		}
		// 만약 표시모델 형태가 태그일시.
		else 
		{
			// 다른 오브젝트의 태그가 충돌박스이면.
			if (other.gameObject.tag == "CollisionBox")
			{
				// 게임매니저에게 정보 전달.
				gameMgr.SendMessage("SuccessCheck", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
