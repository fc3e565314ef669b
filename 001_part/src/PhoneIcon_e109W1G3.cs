/*
 * Bobs the object forever from Start. iTween moves it 0.07 on y over 0.25 seconds, then ping-pongs
 * it back and forth linearly.
 */
using UnityEngine;

[System.Serializable]
public class PhoneIcon_e109W1G3 : MonoBehaviour {
	
	void Start () {
		iTween.MoveAdd(gameObject, iTween.Hash("y", 0.07f, "time", 0.25f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}
	
	void Update () {
		
	}
	//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}
