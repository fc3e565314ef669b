/*
 * Watches a trigger volume for anything other than the pins and the resetter: entry plays the
 * strike effect and sound, and exit starts ResetScheduler, which lowers the resetter, moves it to
 * the push point, snaps it back to its start and then calls ChargeBall on the controller.
 */
using UnityEngine;
using System.Collections;

public class BallTrigger_e208W4 : MonoBehaviour {

	public GameObject Resetter;

	public Transform Resetter_OriginPos;
	public Transform Resetter_DownPos;
	public Transform Resetter_PushPos;

	public GameController_e208W4_Bowling gameController;

	public ScreenViewer_e208W4 ScreenViewer;

	public ParticleSystem Eff_Strike;

	public AudioSource Snd_Strike;
	public AudioSource Snd_ReseterActive;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter (Collider coll) {
		// Objects are told apart only by name, so a pin or resetter object with a different name
		// would count as the ball.
		if(coll.name.Equals("bowling_pins") || coll.name.Equals("Resetter"))
			return;
	
		Debug.Log("it's ball");
		Eff_Strike.Play();
		
		Snd_Strike.Play();
	}
	void OnTriggerExit (Collider coll) {
		if(coll.name.Equals("bowling_pins") || coll.name.Equals("Resetter"))
			return;
		
		Debug.Log("it's ball Exit");
		// 답안이 콜라이더를 빠져나가면서 게임 진행을 판별해준다 
		StartCoroutine(ResetScheduler());
	}

	IEnumerator ResetScheduler()
	{
		// 체이무대 돌리기.. 
		ScreenViewer.currectAction();
		
		yield return new WaitForSeconds(1f);

		Snd_ReseterActive.Play();
		iTween.MoveTo(Resetter, iTween.Hash(
			"position", Resetter_DownPos,
			"time", 0.5f ,
			"easetype", iTween.EaseType.linear
			));
		
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo(Resetter, iTween.Hash(
			"position", Resetter_PushPos,
			"time", 1f ,
			"easetype", iTween.EaseType.linear
			));

		// The 1.5 s wait outlasts the 1 s push tween, so the snap back to Resetter_OriginPos comes
		// after the push has finished.
		yield return new WaitForSeconds(1.5f);

		ScreenViewer.MonitorOff();

		Resetter.transform.position = Resetter_OriginPos.position;

		gameController.ChargeBall();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
