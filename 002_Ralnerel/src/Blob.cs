/*
 * Keeps this object at a fixed offset from its parent horizontally and from the root vertically,
 * unrotated, and hides its renderer unless the root's CharacterController reports exactly
 * CollidedBelow or time is paused.
 */
using UnityEngine;

public class Blob : MonoBehaviour
{
	private Vector3 offset;
	private Transform rootForm;
	private CharacterController charConn;	// 캐릭터 컨트롤러
	private Renderer ren;	// 렌더

	void Start ()
	{
		rootForm = transform.root;
		offset = transform.position - transform.parent.position;
		// The height offset is taken from the root, not the parent, so LateUpdate follows the
		// parent only in x and z.
		offset.y = transform.position.y - rootForm.position.y;
		charConn = rootForm.GetComponentInChildren<CharacterController>();
		ren = renderer;
		
	}
	
	void LateUpdate ()
	{
		//객체 충돌 유무에 대한 조건 
		if (charConn != null && charConn.collisionFlags != CollisionFlags.CollidedBelow && Time.timeScale > 0) 
		{
			renderer.enabled = false;
		}
		else
		{
			renderer.enabled = true;
			transform.rotation = Quaternion.identity;
			Vector3 position = transform.parent.position + offset;
			position.y = rootForm.position.y + offset.y;
			transform.position = position;
		}
	}
}
