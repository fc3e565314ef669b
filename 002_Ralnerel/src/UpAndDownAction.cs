/*
 * Keeps every ActionObjs entry bobbing vertically around the position recorded in Start, using
 * MoveTo tweens chained through oncomplete callbacks that pass the index. Each object randomly
 * gets one of two cycles. The up cycle alternates between origin plus and minus moveHeight: with
 * moveHeight 1 and origin y 2, between 3 and 1. The down cycle alternates between origin minus and
 * plus 0.1. Because speed is distance per second, the wider cycle takes longer per leg.
 */
using UnityEngine;

public class UpAndDownAction : MonoBehaviour {

	public float speed;
	public float moveHeight;
	public GameObject[] ActionObjs;
	Vector3[] OrizinPos;
	public iTween.EaseType easeType;

	// Use this for initialization
	void Start () {
		// Origins must be stored before any tween starts, since every callback reads OrizinPos by
		// index.
		OrizinPos = new Vector3[ActionObjs.Length];
		for(int i= 0 ; i<ActionObjs.Length; i++){			
			int rand = Random.Range(1, 3);
			OrizinPos[i] = ActionObjs[i].transform.position;
			switch (rand) {
				case 1 :
					UpStartAction(i);
					break;
				case 2 :
					DownStartAction(i);
					break;
			}
		}		
	}

	void UpStartAction(int index) {

		float value = Random.Range(0.1f, 0.5f);
		GameObject actionObj = ActionObjs[index];
		Vector3 pos = OrizinPos[index];
			// Target y comes from the object's own stored height; x and z stay put.
			iTween.MoveTo(actionObj,iTween.Hash("x",pos.x, "y", pos.y + moveHeight, "z", pos.z, "speed", speed, "looptype", iTween.LoopType.none, "easetype", easeType , "oncomplete", "UpAfterAction", "oncompletetarget", this.gameObject, "oncompleteparams", index));
	}

	/// <summary>
	/// Called by name as the oncomplete of UpStartAction. Renaming any of these four methods breaks
	/// the chain.
	/// </summary>
	void UpAfterAction(int index) {
			
		float value = Random.Range(0.1f, 0.5f);
		GameObject actionObj = ActionObjs[index];
		Vector3 pos = OrizinPos[index];
			iTween.MoveTo(actionObj,iTween.Hash("x",pos.x, "y", pos.y - moveHeight, "z", pos.z, "speed", speed, "looptype", iTween.LoopType.none, "easetype", easeType, "oncomplete", "UpStartAction", "oncompletetarget", this.gameObject,"oncompleteparams", index));
	}

	void DownStartAction(int index) {

		float value = Random.Range(0.1f, 0.5f);
		GameObject actionObj = ActionObjs[index];
		Vector3 pos = OrizinPos[index];
			iTween.MoveTo(actionObj,iTween.Hash("x",pos.x, "y", pos.y - 0.1f, "z", pos.z, "speed", speed, "looptype", iTween.LoopType.none, "easetype", easeType, "oncomplete", "DownAfterAction", "oncompletetarget", this.gameObject,"oncompleteparams", index));
	}

	void DownAfterAction(int index) {

		float value = Random.Range(0.1f, 0.5f);
		GameObject actionObj = ActionObjs[index];
		Vector3 pos = OrizinPos[index];
			iTween.MoveTo(actionObj,iTween.Hash("x",pos.x, "y", pos.y + 0.1f, "z", pos.z, "speed", speed, "looptype", iTween.LoopType.none, "easetype", easeType, "oncomplete", "DownStartAction", "oncompletetarget", this.gameObject,"oncompleteparams", index));
	}

	// Update is called once per frame
	void Update () {
	}


}
