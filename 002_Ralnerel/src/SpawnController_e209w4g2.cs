/*
 * Sends one obstacle across per call. spawner or randSpawn picks a spider or a bat and sets the
 * game controller's currentState to match. It tweens the obstacle from origin to end at speed 3.5,
 * returns it when the tween completes, and plays its sound one second later.
 */
using UnityEngine;
using System.Collections;

public class SpawnController_e209w4g2 : MonoBehaviour {

	public GameObject Spider;
	public Transform Pos_SpiderOrigin;
	public Transform Pos_SpiderEnd;

	public GameObject Bat;
	public Transform Pos_BatOrigin;
	public Transform Pos_BatEnd;
	
	bool isSpiderAction;
	bool isBatAction;

	public GameController_e209w4g2 gameController;

	public AudioSource Snd_bugRoll;
	public AudioSource Snd_BatFly;

	void Start () {
	}
	
	void Update () {

	}

	private void TestLoop(){
	}

	public void randSpawn(){
		// Range(0, 2) returns only 0 or 1, so each branch is reachable.
		int randomIdx = UnityEngine.Random.Range(0, 2);
		if(randomIdx == 0){
			spawnSpider();
		}else if(randomIdx == 1){
			spawnBat();
		}
	}

	public void spawner(int index){
		//0 spider //1 bat
		Debug.Log("Spawn : "+index);
		// Only 0 and 1 spawn anything; any other index does nothing.
		if(index == 0){
			spawnSpider();
		}else if(index == 1){
			spawnBat();
		}
	}

	private void spawnSpider(){
		gameController.currentState = 1;
		Spider.transform.position = Pos_SpiderOrigin.position;
		// iTween calls spiderMoveEnd on this object when the move finishes, which puts the spider
		// back at its origin.
		iTween.MoveTo(Spider, iTween.Hash("position", Pos_SpiderEnd, "speed", 3.5f, "easetype", iTween.EaseType.linear, "oncomplete", "spiderMoveEnd", "oncompletetarget", gameObject));
		StartCoroutine(delayAfterPlaySound(0));
	}

	private void spiderMoveEnd(){
		Spider.transform.position = Pos_SpiderOrigin.position;
		isSpiderAction = false;
	}

	private void spawnBat(){
		Debug.Log("Spawn Bat");
		gameController.currentState = 2;
		Bat.transform.position = Pos_BatOrigin.position;
		iTween.Stop(Bat);
		iTween.MoveTo(Bat, iTween.Hash("position", Pos_BatEnd, "speed", 3.5f, "easetype", iTween.EaseType.linear, "oncomplete", "batMoveEnd", "oncompletetarget", gameObject));
		StartCoroutine(delayAfterPlaySound(1));
	}

	private IEnumerator delayAfterPlaySound(int index){
		yield return new WaitForSeconds(1f);
		if(index == 0){
			Snd_bugRoll.Play();
		}else{
			Snd_BatFly.Play();
		}
	}

	private void batMoveEnd(){
		Debug.Log("Bat Move End");
		Bat.transform.position = Pos_BatOrigin.position;
	}
}
