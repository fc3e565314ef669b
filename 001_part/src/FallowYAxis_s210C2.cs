/*
 * Each frame snaps x to the target's x and moves y toward the target's y at speed units per
 * second, keeping z.
 */
using UnityEngine;

/// <summary>
/// 타겟의 Y축을 쫒아가는 오브젝트
/// </summary>
public class FallowYAxis_s210C2 : MonoBehaviour {
	public Transform target;
	public float speed;
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		float followSpeed = Time.deltaTime * speed; 
		
		gameObject.transform.position = new Vector3 (
			target.transform.position.x,
			gameObject.transform.position.y,
			gameObject.transform.position.z
			);
		
		// No y step is taken inside a 0.1 band: with the target at 5.0 and this object at 4.95, it
		// stays put.
		if (target.position.y - transform.position.y > 0.1f) {
			transform.Translate (0, followSpeed, 0);
		} else if (target.position.y - transform.position.y < -0.1f) {
			transform.Translate (0, followSpeed * -1, 0);
		}
		
		
		
	}
}
