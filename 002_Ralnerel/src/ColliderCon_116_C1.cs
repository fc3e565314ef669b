/*
 * Reports each collision with the object named ticocar_collider to RacingGameCon by message,
 * passing this object as the argument.
 */
using UnityEngine;

public class ColliderCon_116_C1 : MonoBehaviour
{
	public GameObject RacingGameCon;

	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "ticocar_collider")
		{  // 주의 : ticocar_collider 이름은 바꾸면 안된다.
			RacingGameCon.SendMessage("OccurCollision", this.gameObject, SendMessageOptions.DontRequireReceiver);  
		}
	}	
}
