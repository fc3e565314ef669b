 // ---------------------------------------
 // ontriggerEnter
 // ---------------------------------------

 // attachされてるgameObjectがキャラクター（.tagがPlayer）
 // のcollider内に進入 かつ　stringMessage と stringMessage2 
 // に　代入された関数が呼ばれる
 
using UnityEngine;

public class ontriggerEnter_119C1_2 : MonoBehaviour
{
	// 対象となるオブジェクトを指示する(nullで自分自身)
	public GameObject sendObj = null;
 
 // 実行したい関数を記入する。
	public string stringMessage;
	public string stringMessage2;

	public string tagName		= "Player";

 
 void Start()
	{
		// With no target set, messages go to this object itself.
		if( sendObj == null )
		{
			sendObj = this.gameObject;
		}
	}

//	 Playerを受けると 
	void OnTriggerEnter( Collider other )
	{
		// "Player" always passes, so tagName only adds a second accepted tag.
		if (other.gameObject.tag == "Player" || other.gameObject.tag == tagName) 
		{
			// Calls the method named stringMessage on every component of sendObj; a missing
			// receiver is not an error.
			sendObj.SendMessage(stringMessage, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnTriggerExit( Collider other )
	{
		if( other.gameObject.tag == "Player" || other.gameObject.tag == tagName)
		{
			// The exit counterpart, using stringMessage2.
			sendObj.SendMessage(stringMessage2, SendMessageOptions.DontRequireReceiver);
		}
	}
}
