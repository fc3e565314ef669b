/*
 * Spawns a catch-ball target that grows in and then bobs in place until it is told to act. On
 * ActionStart it stops its own tweens and runs a timed catch: a glove slides in, the ball is moved
 * under the catch point, the glove animates and withdraws, and the target destroys itself. Start
 * reaches SpawnAfter through the scale tween's oncomplete. moveUp and moveDown name each other as
 * oncomplete, so the bob repeats until iTween.Stop breaks the chain.
 */
using UnityEngine;
using System.Collections;

public class CatchBall_e208w3 : MonoBehaviour {
	
	public GameObject ball;
	public Transform ballPos;
	public GameObject Glove;
	public Transform GlovePos;
	public Transform GloveOriginPos;
	public Animator GloveAnimator;
	public float SpawnTime;
	public iTween.EaseType easeType;
	private Vector3 originBallPos;
	public float looplingSpeed;
	public iTween.EaseType movingEase;
	
	public GameObject Guide_Hand;
	public GameObject Eff_Sand;
	
	// Use this for initialization
	void Start () {
		// Captured before any tween runs, so the bob targets are fixed offsets from this y. For
		// example, a start y of 1.0 bobs between 0.98 and 1.02.
		originBallPos = ball.transform.position;
		
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale",new Vector3(0.5f,0.5f,0.5f), "time", SpawnTime, "easetype", easeType, "oncomplete", "SpawnAfter", "oncompletetarget", this.gameObject));
		// Integer Random.Range excludes its upper bound, so y and z each get -1, 0 or 1 turns per
		// 3.5-second loop, while x always turns -1.
		iTween.RotateBy(ball, iTween.Hash("x", -1, "y", Random.Range(-1,2), "z", Random.Range(-1,2), "time", 3.5f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
	}
	void SpawnAfter(){
		Guide_Hand.SetActive(true);
		// Random.Range(0,2) returns 0 or 1, so the first bob direction is an even coin flip.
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
	
	void ActionStart(){
		iTween.Stop(this.gameObject);
		StartCoroutine(Scheduler_Action());
	}
	IEnumerator Scheduler_Action(){
		Guide_Hand.SetActive(false);
		Debug.Log ("ActionStart");
		Glove.SetActive(true);
		iTween.MoveTo (Glove,iTween.Hash("position",GlovePos,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
		yield return new WaitForSeconds(0.5f);
		Vector3 ballTempPos = ball.transform.position;
		// Parenting the ball under ballPos makes it follow the catch point afterwards. Its world
		// position is written back so the 0.2 s move starts from where the ball was.
		ball.transform.parent = ballPos.transform;
		ball.transform.position = ballTempPos;
		iTween.MoveTo(ball, iTween.Hash("position", ballPos, "time", 0.2f,"easetype", iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds(0.2f);
		Eff_Sand.SetActive(true);
		// These parameter names must match the glove's Animator controller.
		GloveAnimator.SetFloat("LoopActionType", 1);
		GloveAnimator.SetBool("LoopAction", true);
		iTween.PunchRotation(Glove,iTween.Hash("z",30, "time", 0.5f,"easetype", iTween.EaseType.linear));
		// The 0.7 s wait outlasts the 0.5 s punch. From ActionStart to Destroy the sequence takes
		// about 0.5 + 0.2 + 0.7 + 0.5 = 1.9 s.
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo (Glove,iTween.Hash("position",GloveOriginPos,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
		Debug.Log ("Scheduler End");
		yield return new WaitForSeconds(0.5f);
		// Once destroyed, GameController's stored reference to this clone compares equal to null,
		// so its loops skip it.
		Destroy(this.gameObject);
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
