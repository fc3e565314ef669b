/*
 * Handles a thrown snowball that misses. It swaps the flight sound for the miss sound, destroys
 * the ball and shows a random fail dialog; for every dialog except 1 it also rebuilds the ball
 * through the game controller.
 */
using UnityEngine;

public class DestryCollider_234C3 : MonoBehaviour {
	
	public GameController_234C3 gameController;
	public AudioSource Snd_flying;
	public AudioSource Snd_NullBound;
    public GameObject[] Dialog_Fail;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider coll){
	
		if(coll!= null){
			Snd_flying.Stop();
			Snd_NullBound.Play();
			Debug.Log("Debug");
			Destroy( coll.gameObject);
			
			if(gameController.isGameStart){
				// Integer Random.Range returns 0 to 3, so Dialog_Fail needs at least four entries.
				int i = Random.Range(0, 4);
               
				if(i==1){
                    Dialog_Fail[1].SetActive(true);

				}else{
                    Dialog_Fail[i].SetActive(true);
					gameController.retry();
				}
				
				 Debug.Log("Retry ? ?");
			}
			// The trail emitter is moved off the ball and stopped, so its particles fade out
			// instead of vanishing with the ball.
			if(coll.transform.GetChild(0)!= null){
				ParticleEmitter a = coll.transform.GetChild(0).gameObject.GetComponent<ParticleEmitter>();
				a.transform.parent = coll.transform.parent;
				a.emit = false;
			}
		}
		
	}
}
