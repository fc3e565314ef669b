/*
 * Runs a repeating alert: a one-second counter fires Alert every alertTimeSec ticks, which sets
 * every target item bobbing along z in a ping-pong tween and plays the alert sound once or twice.
 * Each tween reports back with its item index, and a per-item counter stops that item after
 * alertSeqCount reports. resetCount stops all tweens, the sound and the counter itself.
 */
using UnityEngine;
using System.Collections;

public class AlertAction_E204_C1 : MonoBehaviour {
	
	public int alertTimeSec;
	public GameObject[] targetItemList;
	public AudioSource AlertSound;
	public bool enableDoubleEffSound;
	public float tweenDuration;

	private bool isSoundPlay = false;
	private float count = 0;

	private float[] seqCounter;
	public int alertSeqCount;

	//effsound double delay seconds
	public float doubleEffDelay;

	void Start () {
		startCount ();



		//target sequence counter 
		seqCounter = new float[targetItemList.Length];
	}





	private void counting(){
		count += 1;
		// With alertTimeSec 5 the alert fires on the fifth tick, about five seconds in, and count
		// returns to zero for the next round.
		if (count == alertTimeSec) {
			// 효과음 재생 및 오브젝트 동작 시작
			Debug.Log ("Alert Alert Alert !!!!!!");

				Alert ();
				count = 0;

		}
	}
	
	private void startCount(){
		Debug.Log ("Start");
		InvokeRepeating ("counting", 1, 1);
	}
	
	private void resetCount(){
		for (int i=0; i<targetItemList.Length; i++) {
			iTween.Stop (targetItemList [i]);

			// seqCounter has one slot per target item.
			seqCounter[i] = 0.0f;
		}

		AlertSound.Stop ();
		count = 0;
		CancelInvoke ("counting");
	}
	
	private void Alert(){

		for (int i=0; i<targetItemList.Length; i++) {
			iTween.MoveBy (targetItemList [i], iTween.Hash (
				"z", -0.05f,
				"time", tweenDuration,
				"delay", 0.0f,
				"looptype", iTween.LoopType.pingPong,
				"easetype", iTween.EaseType.linear,
				"oncomplete", "SequnceCounter",
				"oncompletetarget", this.gameObject,
				"oncompleteparams", i
				));		
		}

		if (enableDoubleEffSound) {
			StartCoroutine(doubleEffSound(doubleEffDelay));
		}else{
			AlertSound.Play();
		}

	}

	private void SequnceCounter(int index){
		seqCounter[index] += 1.0f;

		if (alertSeqCount == seqCounter [index]) {
			iTween.Stop(targetItemList[index]);
			seqCounter[index] = 0.0f;
		}
	}

	IEnumerator doubleEffSound(float delay){
		AlertSound.Play ();
		yield return new WaitForSeconds (delay);
		AlertSound.Play ();
	}
}
