/*
 * ActionStart turns the target to face lookatPosition at the target's own height, so it turns only
 * horizontally.
 */
using UnityEngine;

public class s203C3_lookat_object : MonoBehaviour {

	public GameObject target; // 회전시킬 물체
	public GameObject lookatPosition; // 바라볼 위치
	
	void Start () {
		
	}

	void Update () {
	
	}	

	public void ActionStart() {
		Vector3 pos=lookatPosition.transform.position;
		pos.y=target.transform.position.y;
		target.transform.LookAt(pos);
	}
	
	void Main () {
	
	}
}
