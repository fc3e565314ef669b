using UnityEngine;

/// <summary>
/// One selectable pumpkin part. It tweens between a base slot and an end slot and reports its type
/// and ID to the controller.
/// </summary>
public class SelectObject_s210C1_2 : MonoBehaviour {
	public string myItemType;
	public int myID;
	public Transform basePosition;
	public Transform endPosition;
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}

	//기본 도착지로 이동
	public virtual void GotoBasePosition() {
		// The collider stays off while the item is moving and is turned back on by the tween's
		// oncomplete, so it cannot be clicked mid-flight.
		DisableCollider ();
		// The move is speed-based at 1.5, so a longer path takes longer.
		iTween.MoveTo (gameObject, iTween.Hash ("position", basePosition.transform.position, "speed", 1.5f, "oncomplete", "EnableCollider", "oncompletetarget", gameObject));
	}
	
	public virtual void GotoEndPosition() {
		// 클릭이 끝난후엔 아이템 컬라이더 끄기
		DisableCollider ();
		iTween.MoveTo (gameObject, iTween.Hash ("position", endPosition.transform.position, "speed", 1.5f, "oncomplete", "EnableCollider", "oncompletetarget", gameObject));
	}
	
	//콜리전 키기
	public virtual void EnableCollider() {
		GetComponent<BoxCollider> ().enabled = true;
	}
	//콜리전 끄기
	public virtual void DisableCollider() {
		GetComponent<BoxCollider> ().enabled = false;
	}
	
	/*여기 아래로 관제실(Controller)이 자기가 소속한 자식 개채에게 물어보는 놈들임*/
	//아이템 종류 찾기
	public virtual string GetItemTypeString() {
		return myItemType.ToString ();
	}
	
	//아이템 아이디 찾기
	public virtual int GetItemID() {
		return myID;
	}
	
	//basePosition재설정해주는 메서드
	public virtual void ChangeBasePosition(Transform t) {
		// This only takes effect on the next GotoBasePosition call, not on a tween already
		// running.
		basePosition = t;
	}

	public virtual void SetEndPosition() {
		gameObject.transform.position = new Vector3(
				endPosition.position.x,
				endPosition.position.y,
				endPosition.position.z
			);
	}
}
