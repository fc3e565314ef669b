/*
 * Spawns a hit-ball target that grows in and bobs like the catch ball until it is told to act. On
 * ActionStart it stops its tweens and runs a swing. The bat appears and animates, and after 0.45 s
 * the ball is released to physics with hitForce and the effects are shown. After one more second
 * the bat is hidden, and 0.5 s later the target destroys itself.
 */
using UnityEngine;
using System.Collections;

public class HitBall_e208w3 : MonoBehaviour {
	public GameObject ball;
	public float SpawnTime;
	public iTween.EaseType easeType;
	private Vector3 originBallPos;
	public float looplingSpeed;
	public iTween.EaseType movingEase;
	public GameObject Bat;
	public Animator BatAnimator;
	public Vector3 hitForce;
	
	public GameObject Eff_Hit;
	
	public GameObject Guide_Hand;
	public GameObject Eff_Tail;
	
	// Use this for initialization
	void Start () {
		// The bob stays within ±0.02 of this starting y, for as long as the oncomplete chain
		// between moveUp and moveDown runs.
		originBallPos = ball.transform.position;
		
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale",new Vector3(0.5f,0.5f,0.5f), "time", SpawnTime, "easetype", easeType, "oncomplete", "SpawnAfter", "oncompletetarget", this.gameObject));

	}
	void ActionStart(){
		iTween.Stop(this.gameObject);
		StartCoroutine(Scheduler_Action());
	}
	void SpawnAfter(){
		Guide_Hand.SetActive(true);
		int MoveDir = Random.Range(0,2);
		
		if(MoveDir == 0){
			moveDown();
		}else{
			moveUp();
		}
		
	}
	void moveUp(){
		iTween.MoveTo (this.gameObject, iTween.Hash("y", originBallPos.y+0.02f, "speed", looplingSpeed, "easetype", movingEase,"oncomplete","moveDown","oncompletetarget",this.gameObject));
		
	}
	
	void moveDown(){
		iTween.MoveTo (this.gameObject, iTween.Hash("y", originBallPos.y-0.02f, "speed", looplingSpeed, "easetype", movingEase,"oncomplete","moveUp","oncompletetarget",this.gameObject));
	}
	
	IEnumerator Scheduler_Action(){
		Guide_Hand.SetActive(false);
		Bat.SetActive(true);
		Debug.Log ("ActionStart");
		BatAnimator.SetFloat("ActionType",1);
		BatAnimator.SetBool("Action", true);
		// This delay lines up the release of the ball with the bat's swing animation.
		yield return new WaitForSeconds(0.45f);
		Eff_Tail.SetActive(true);
		ball.rigidbody.useGravity = true;
		// Clearing isKinematic hands the ball to physics. AddRelativeForce applies hitForce along
		// the ball's local axes, so the ball's rotation affects the launch direction.
		ball.rigidbody.isKinematic = false;
		ball.rigidbody.AddRelativeForce( hitForce);
		Eff_Hit.SetActive(true);
		yield return new WaitForSeconds (1f);
		Bat.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		Destroy(this.gameObject);
		// This log still runs because Destroy only takes effect at the end of the frame.
		Debug.Log ("Scheduler End");
	}
	// Update is called once per frame
	void Update () {
		
	}
}
