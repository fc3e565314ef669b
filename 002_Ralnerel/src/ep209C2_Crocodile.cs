/*
 * Cycles a crocodile between open and closed loop animations through ActorChar, using the parity
 * of curState (even is OPEN, odd is CLOSE). Each state lasts a random time, open states half as
 * long as closed ones; then curState goes up by one and the next loop starts. ActionStop ends the
 * cycle. Start places the crocodile at a random z between minZPos and maxZPos.
 */
using UnityEngine;
using System.Collections;

public class ep209C2_Crocodile : MonoBehaviour {

	public static int OPEN = 0;
	public static int CLOSE = 1;
	public Transform[] jumpPos;
	public float minZPos;
	public float maxZPos;
	public float animMinPlayTime = 1.0f;
	public float animMaxPlayTime = 3.0f;

	ActorChar target;
	bool bActionStart = false;
	public int curState = 0;

	// Use this for initialization
	void Start () {
		target = gameObject.GetComponent<ActorChar>();

		Vector3 _tempPos = transform.position;
		_tempPos.z = Random.Range(minZPos, maxZPos);
		transform.position = _tempPos;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void ActionStart(int index){
		bActionStart = true;
		curState = index;
		LoopAction(curState % 2);
	}

	void ActionStop(){
		// Stopping by name works because LoopAction starts the coroutine with the same string.
		StopCoroutine("TimeCheck");
	}

	void LoopAction(int index){
		target.LoopAction(index, false);
		StartCoroutine("TimeCheck"); //play full time check
	}

	IEnumerator TimeCheck(){
		if(curState % 2 == OPEN){
			// With the defaults 1 and 3, open lasts 0.5 to 1.5 s and closed lasts 1 to 3 s.
			yield return new WaitForSeconds(Random.Range((animMinPlayTime/2),(animMaxPlayTime/2)));
		}else{
			yield return new WaitForSeconds(Random.Range(animMinPlayTime,animMaxPlayTime));
		}
		
		curState++;
		LoopAction(curState % 2);
	}
}
