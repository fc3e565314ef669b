/*
 * Sets useGravity on the ActorChar of each collider entering this trigger.
 */
using UnityEngine;

// 그래비티ON, OFF
public class setGravity : MonoBehaviour {

	public bool UseGravity;

	void OnTriggerEnter(Collider other)
	{
		other.gameObject.GetComponent<ActorChar> ().useGravity = UseGravity;
	}
}
