/*
 * Moves a group of actors in a hop, to a given point on Move and to each actor's own endTransform
 * on EndMove. Each root is tweened over moveSpeed seconds, while its first child plays the
 * moveActionIndex action on ActorChar and rises jumpHeight locally, then falls back to 0.
 * moveActionIndex and endTransform are indexed in step with moveActors.
 */
using UnityEngine;

public class E101W1_JumpAction : MonoBehaviour {
	public GameObject[] moveActors;
	public int[] moveActionIndex;
	public float moveSpeed;
	public Transform[] endTransform;
	public float jumpHeight=1;
	Vector3 prePos=Vector3.zero;
	void Start () {
	
	}	
	void Update () {
	
	}
	void Move(Vector3 pos){
		Vector3 movePos = pos;
		RotateJumpPosition(pos);
		for(int i=0;i<moveActors.Length;i++){
			// Spreads the actors along x by (i-0.2)/4: actor 0 lands 0.05 left of pos.x, actor 1
			// lands 0.2 right and actor 2 lands 0.45 right.
			movePos.x=pos.x+(i-0.2f)/4;
			iTween.MoveTo(moveActors[i],iTween.Hash("position",movePos,"time",moveSpeed,"easetype",iTween.EaseType.easeOutCubic));
			GameObject actor=moveActors[i].transform.GetChild(0).gameObject;
			actor.GetComponent<ActorChar>().Action(moveActionIndex[i],false,null);
			iTween.MoveTo(actor,iTween.Hash("y",jumpHeight,"islocal",true, "time",moveSpeed/2,"easetype",iTween.EaseType.linear));
			// The fall is delayed by half of moveSpeed, so it starts as the rise ends and lands at
			// moveSpeed.
			iTween.MoveTo(actor,iTween.Hash("y",0,"islocal",true, "time",moveSpeed/2,"delay",moveSpeed/2,"easetype",iTween.EaseType.linear));
		}
		prePos = pos;
	}
	void EndMove(){
		for(int i=0;i<moveActors.Length;i++){
			iTween.MoveTo(moveActors[i],iTween.Hash("position",endTransform[i].position,"time",moveSpeed,"easetype",iTween.EaseType.easeOutCubic));
			GameObject actor=moveActors[i].transform.GetChild(0).gameObject;
			actor.GetComponent<ActorChar>().Action(moveActionIndex[i],false,null);
			iTween.MoveTo(actor,iTween.Hash("y",jumpHeight,"islocal",true, "time",moveSpeed/2,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(actor,iTween.Hash("y",0,"islocal",true, "time",moveSpeed/2,"delay",moveSpeed/2,"easetype",iTween.EaseType.linear));
		}
	}

	void RotateJumpPosition(Vector3 pos){
		Vector3 direction;
		Vector3 actorPos;
		for(int i=0;i<moveActors.Length;i++){
			actorPos=moveActors[i].transform.position;
			// Flattening the actor's height to pos.y makes the turn happen only around the
			// vertical axis.
			actorPos.y=pos.y;
			direction=pos-actorPos;
			direction=direction.normalized;
			Quaternion rot=Quaternion.LookRotation(direction);
			moveActors[i].transform.rotation=rot;
		}
	}
}
