/*
 * Forwards trigger hits on the broomstick to the game controller: an instantiated candy counts as
 * a success and passes its own object along, while the crow reports a failure.
 */
using UnityEngine;

public class BloomstickCollider_s210C2 : MonoBehaviour {
	//게임 컨트롤러
	public GameController_s210C2 gameController;

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}

	//커맨드(xxxC)가 들어왔을때 성공을 위해 게임컨트롤러에게 신호
	public virtual void OnTriggerEnter(Collider other) {
		string who = other.gameObject.name.ToString ();
		// Matching is by exact object name, and Unity appends "(Clone)" to instantiated copies, so
		// a candy placed in the scene under its prefab name falls through the switch and is
		// ignored.
		switch (who) {
		case "candy01_do(Clone)":
			gameController.SuccessCandy(other.gameObject);
			break;
		case "candy02_re(Clone)":
			gameController.SuccessCandy(other.gameObject);
			break;
		case "candy03_me(Clone)":
			gameController.SuccessCandy(other.gameObject);
			break;
		case "candy04_fa(Clone)":
			gameController.SuccessCandy(other.gameObject);
			break;
		case "candy05_sol(Clone)":
			gameController.SuccessCandy(other.gameObject);
			break;
		case "candy06_ra(Clone)":
			gameController.SuccessCandy(other.gameObject);
			break;
		case "candy07_si(Clone)":
			gameController.SuccessCandy(other.gameObject);
			break;
		case "candy08_dodo(Clone)":
			gameController.SuccessCandy(other.gameObject);
			break;
		case "npc_crow":
			gameController.FailCrow();
			break;
		}
		
	}
}
