/*
 * Moves each actor toward its matching position while keeping its own height and plays its jump
 * action on the first child's ActorChar. That child rises one unit over 0.5 s and drops back over
 * the next 0.5 s. EndAction repeats this toward endJumpPos. jumpAction and the position array must
 * have at least as many entries as actor.
 */
using UnityEngine;

public class ep209C2_ActorJump : MonoBehaviour {

	public GameObject[] actor;
	public int[] jumpAction;
	public Transform[] endJumpPos;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void ActionStart(Transform[] pos){
		for(int i=0;i<actor.Length;i++){
			Vector3 newPos = pos[i].position;
			newPos.y = actor[i].transform.position.y;
			actor[i].transform.GetChild(0).GetComponent<ActorChar>().Action(jumpAction[i],false,null);
			iTween.MoveTo(actor[i], iTween.Hash("position",newPos,"time",1.0f,"easetype",iTween.EaseType.easeOutCubic));
			GameObject child = actor[i].transform.GetChild(0).gameObject;
			iTween.MoveTo(child, iTween.Hash("y",child.transform.position.y + 1.0f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear));
			// The drop back to local y 0 waits 0.5 s, so it starts when the rise has finished.
			iTween.MoveTo(child, iTween.Hash("y",0,"islocal",true,"time",0.5f,"delay",0.5f,"easetype",iTween.EaseType.linear));
		}
	}

	void EndAction(){
		ActionStart(endJumpPos);
	}
}
