/*
 * Forwards each trigger entry to the game controller. The enum set on this collider decides
 * whether EventTrigger, RepeatTrigger or FailTrigger receives the entering object.
 */
using UnityEngine;

public class TriggerDetector_e209w4g2 : MonoBehaviour {
	public GameController_e209w4g2 gamecontroller;

	public enum Type
	{
		type_event,
		type_repeat,
		type_fail,
	}

	/// <summary>
	/// Set per collider object, so this one script serves all three trigger kinds.
	/// </summary>
	public Type trigger_type;


	void Start () {
	}

	void OnTriggerEnter(Collider Coll){
		switch(trigger_type)
		{
			case Type.type_event:
				gamecontroller.EventTrigger(Coll.gameObject);
				Debug.Log("enter : "+Coll.name);
				break;

			case Type.type_repeat:
				gamecontroller.RepeatTrigger(Coll.gameObject);
				Debug.Log("repeat : "+Coll.name);
				break;

			case Type.type_fail:
				gamecontroller.FailTrigger(Coll.gameObject);
				Debug.Log("fail : "+Coll.name);
				break;
		}
	}
}
