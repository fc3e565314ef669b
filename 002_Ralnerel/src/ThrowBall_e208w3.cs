/*
 * Scales this object to half size over SpawnTime, then bobs it up and down until ActionStart is
 * called. From there it tilts, triggers the arm animation and throws the ball with a physics force
 * before removing itself. SpawnAfter, moveUp and moveDown chain through iTween oncomplete
 * callbacks, and ActionStart breaks that chain with iTween.Stop.
 */
using UnityEngine;
using System.Collections;

public class ThrowBall_e208w3 : MonoBehaviour {

	public GameObject ball;
	public float SpawnTime = 1f;
	Vector3 originBallPos;
	public float looplingSpeed = 1f;
	public iTween.EaseType easeType;
	public iTween.EaseType movingEase;

	public GameObject Hand;
	public Animator GrabHand;
	public Transform ballParent;
	public Vector3 throwForce = new Vector3(0,0,550f);

	public GameObject Guide_Hand;

	public GameObject Eff_Tail;
 
	public AudioSource Snd_Throw;
	public AudioSource Snd_Flying;

	// Use this for initialization
	void Start () {
		originBallPos = ball.transform.position;

		iTween.ScaleTo(gameObject, iTween.Hash(
			"scale", new Vector3(0.5f, 0.5f, 0.5f),
			"time", SpawnTime,
			"easetype", easeType,
			"oncomplete", "SpawnAfter",
			"oncompletetarget",gameObject
			));
	}
	// 턴테이블 볼 
	void ActionStart()
	{
		iTween.Stop(gameObject);
		StartCoroutine(Scheduler_Action());
	}
	void SpawnAfter()
	{
		Guide_Hand.SetActive(true);

		// 규칙 1
		int rnd = Random.Range(0, 2);
		if(rnd == 0)
			moveDown();
		else
			moveUp();
	}
	void moveUp()
	{
		// The bob stays within 0.02 above and below the y recorded in Start; because speed is
		// given instead of time, each leg's duration depends on the distance left.
		iTween.MoveTo(gameObject, iTween.Hash(
			"y", originBallPos.y + 0.02f,
			"speed", looplingSpeed ,
			"easetype", movingEase ,
			"oncomplete", "moveDown",
			"oncompletetarget",gameObject
			));
	}

	void moveDown()
	{
		iTween.MoveTo(gameObject, iTween.Hash(
			"y", originBallPos.y - 0.02f,
			"speed", looplingSpeed ,
			"easetype", movingEase ,
			"oncomplete", "moveUp",
			"oncompletetarget",gameObject
			));
	}

	IEnumerator Scheduler_Action()
	{
		Guide_Hand.SetActive(false);
		Hand.SetActive(true);

		Debug.Log("ActionStart");  
        
        // 공을 미리 생성해놓은 위치로 이동시킨다 
		Vector3 ballTempPos = ball.transform.position;
        ball.transform.parent = ballParent;
        ball.transform.position = ballTempPos;
        
		iTween.RotateAdd(gameObject, iTween.Hash(
			"z", 20,
			"time", 0.5f,
			"easetype", iTween.EaseType.linear
			));

		yield return new WaitForSeconds(0.5f);

		// 팔 액션 발동 
		GrabHand.SetFloat("ActionType", 2);
		GrabHand.SetBool("Action", true);
		
		//공을 팔에서 놓고 날린다 
		yield return new WaitForSeconds(0.3f);
		Snd_Throw.Play();
		Snd_Flying.Play();
		
		Eff_Tail.SetActive(true);
		Vector3 ballTempPosSecond = ball.transform.position;
		// Moving the ball under this object's parent takes it out of this object's hierarchy, so
		// the Destroy at the end does not remove the thrown ball.
		ball.transform.parent = transform.parent;
		ball.transform.position = ballTempPosSecond;
		
        // Gravity and non-kinematic mode are turned on before the force is applied, so physics
        // simulates the ball; the force is applied once along the ball's own forward axis.
        ball.rigidbody.useGravity = true;
        ball.rigidbody.isKinematic = false;
        ball.rigidbody.AddRelativeForce(Vector3.forward * 620);

        yield return new WaitForSeconds(0.3f);

		// 공을 놓은 팔을 사라지게한다 
		Hand.SetActive(false);
        
        yield return new WaitForSeconds(0.5f);
        // 자신의 오브젝트도 지운다 
        Destroy(gameObject);
		Debug.Log("Scheduler End");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
