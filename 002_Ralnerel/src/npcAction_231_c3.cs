/*
 * Drives one group of NPCs: on Start every object in npcs begins its looping action. Each frame,
 * outside guide mode, the group reports a success once when its x reaches the success point's x
 * without having hit the airplane. Its start sound plays once, when it first comes within the
 * right edge of the screen. A trigger contact with the airplane instead reports a collision to
 * both the controller and the spawner.
 */
using UnityEngine;

public class NpcAction_231_c3 : MonoBehaviour {

	public GameController_231_c3 GameController;
	public CreateNpc_231_c3 scriptCreateNpc;
	public GameObject[] npcs;

	public int LoopActionIndex;
	public int ActionIndex;

	public AudioSource sndStart;
	public AudioSource sndEnd;

	private bool	isCollision;
	private bool	isStartSound;

	// Use this for initialization
	void Start () {

		isCollision = false;
		isStartSound = false;

		LoopActionStart();

	}
	
	// Update is called once per frame
	void Update () {

		if ( GameController.isGuideMode == false ) {

			if ( isCollision == false ) {
				if( transform.position.x <= GameController.airSuccessPoint.position.x ) {
					isCollision = true;
					// Disabling the collider stops a later trigger with the airplane once the
					// group has been counted as passed.
					gameObject.GetComponent<BoxCollider>().enabled = false;
					GameController.IsSucceed( true, 0.1f );
				}
			}

		}

		if( isStartSound == false ) {
			if( Camera.main.WorldToScreenPoint( transform.position ).x <= Screen.width ) {
				isStartSound = true;
				if( sndStart != null )
					sndStart.Play();
			}
		}
	}

 	void ActionStart() {
		for(int i=0;i<npcs.Length; i++){
			npcs[i].GetComponent<ActorChar>().Action(ActionIndex, false, null);
		}
	}

	void LoopActionStart() {
		for(int i=0;i<npcs.Length; i++){
			npcs[i].GetComponent<ActorChar>().LoopAction(LoopActionIndex, false);
		}
	}

	void OnTriggerEnter( Collider other ) {

		if( other.gameObject == GameController.airPlane ) {
			Debug.Log( gameObject.name + " collide AirPlane!!!!!" );
			// Setting the flag here keeps the pass check in Update from also reporting a success.
			isCollision = true;
			GameController.CollisionAirplane( gameObject );
			scriptCreateNpc.CollideAirPlane( gameObject );
		} 
	}
} 
