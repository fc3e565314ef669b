using UnityEngine;

/// <summary>
/// Pushed right on start, then tweened back to the base transform after 0.5 s and destroyed once
/// there.
/// </summary>
public class DropObject_235C3_01: MonoBehaviour {

	public float power = 50;				// 오브젝트의 밀치는 힘
	public float moveSpeed = 0.2f;			// 오브젝트가 복귀하는 시간	
	public Transform baseTransform;		// 애니메이션 후 다시 이동시키는 위치(처음위치)
	// Use this for initialization
	public void Start () {
		// 오른쪽으로 밀치기
		rigidbody.AddForce(Vector3.right * power);
		// 오브젝트를 원래 위치로 복귀
		Invoke( "GotoBasePosition", 0.5f );
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public void GotoBasePosition() {
		// 오브젝트를 베이스 위치로
		iTween.MoveTo(gameObject, iTween.Hash("position", baseTransform.position, "time", moveSpeed, "oncomplete", "CompleteGotoBasePosition", "oncompletetarget",gameObject) );
		// 오브젝트의 크기를 베이스 크기로
		iTween.ScaleTo( gameObject, iTween.Hash( 
			"scale", baseTransform.localScale ,
			"time", moveSpeed, "easetype",iTween.EaseType.linear ) );
		
	}
	
	public void CompleteGotoBasePosition() {
		Destroy(gameObject);
	}
}
