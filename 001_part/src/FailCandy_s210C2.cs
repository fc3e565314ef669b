/*
 * Watches the fail zone. A candy that reaches it is handed to the item controller to be moved,
 * while a crow that reaches it is destroyed.
 */
using UnityEngine;

public class FailCandy_s210C2 : MonoBehaviour {
	public ItemController_s210C2 itemController;
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}

	//실패 구간 진입시
	public virtual void OnTriggerEnter(Collider other) {
		string who = other.gameObject.name.ToString ();
		// This uses the same exact-name match as the broomstick trigger: the eight "(Clone)" candy
		// names share one action, and any other collider is ignored.
		switch (who) {
		case "candy01_do(Clone)":
			itemController.MoveCandy(other.gameObject);
			break;
		case "candy02_re(Clone)":
			itemController.MoveCandy(other.gameObject);
			break;
		case "candy03_me(Clone)":
			itemController.MoveCandy(other.gameObject);
			break;
		case "candy04_fa(Clone)":
			itemController.MoveCandy(other.gameObject);
			break;
		case "candy05_sol(Clone)":
			itemController.MoveCandy(other.gameObject);
			break;
		case "candy06_ra(Clone)":
			itemController.MoveCandy(other.gameObject);
			break;
		case "candy07_si(Clone)":
			itemController.MoveCandy(other.gameObject);
			break;
		case "candy08_dodo(Clone)":
			itemController.MoveCandy(other.gameObject);
			break;
		case "npc_crow":
			Destroy (other.gameObject);
			break;
		}
		
	}
}
