/*
 * Tweens the Swiper and Pritevio objects to their start points, then each frame advances both
 * along named iTweenPath curves by a per-frame percent rate. A tap spins the pedal with an easing
 * speed and raises Pritevio's rate; SpinAction restores it a second later and, after a further
 * second without taps, nudges the Swiper's rate up. Once either path percent reaches
 * isSlowPointRate, both rates drop to fixed slow values and the UI camera eases to UICamPos.
 */
using UnityEngine;
using System.Collections;

public class GameController_e212w2g2 : MonoBehaviour {

	public Camera UICamera;
	public GameObject ActionPedal;

	/// <summary>
	/// Exponential ease-out from b toward b + c over d: with b = 0, c = 10, d = 1, t = 0.5 gives 10
	/// * (1 - 2^-5) = 9.6875, and t = d gives about 9.99.
	/// </summary>
	private double ExpoEaseOut(double t, double b , double c, double d) {
		return c * (-System.Math.Pow(2, -10 * t/d) + 1) + b;
	}


	float speed;
	
	bool switchButton;

	bool ActionStart;
	bool isSpin;

	public float StartSpeed;
	public float MaxSpeed;
	public double stime;
	public float duriation;

	void Start () {

		// Saves the inspector rate so tap boosts can be undone; the slow point overwrites it
		// later.
		originPritevioSpeed = pritevioSpeedRate;
		
		StartCoroutine("startAction");
	}


	/// <summary>
	/// Swiper starts 2.7 s in, Pritevio 0.5 s after the second tween finishes, so the chaser leaves
	/// with a head start.
	/// </summary>
	IEnumerator startAction() {


		iTween.MoveTo(ActionSwiper, iTween.Hash("position", Pos_StartPoint_Swiper, "time", 2.5f, "easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none));

		yield return new WaitForSeconds(2.7f);

		swiperMoveTrigger = true;

		iTween.MoveTo(ActionPritevio, iTween.Hash("position", Pos_StartPoint_Pritevio, "time", 2.5f, "easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none));

		yield return new WaitForSeconds(3.2f);

		pritevioMoveTrigger = true;
	}
	


	public GameObject ActionPritevio;
	/// <summary>
	/// Progress along each path from 0 to 100, divided by 100 because PointOnPath takes a 0 to 1
	/// fraction.
	/// </summary>
	float pathPersent;
	float SwiperpathPersent;
	
	public GameObject ActionSwiper;
	public float pritevioSpeedRate;

	public float swiperSpeed;
	public float swiperSpeedRate;

	public float pritevioSpeedAcc;

	float originPritevioSpeed;

	public float isSlowPointRate;
	bool isSlowPoint;

	bool pritevioMoveTrigger;
	bool swiperMoveTrigger;

	public Transform Pos_StartPoint_Pritevio;
	public Transform Pos_StartPoint_Swiper;
	public Transform UICamPos;

	void Update() {


		if(Input.touchCount > 0) {
			for (int i = 0; i< Input.touchCount; ++i) {	
				Touch touch = Input.GetTouch(i);
				
				if(touch.phase == TouchPhase.Began) {
					touchBegan(touch.position);
					break;
				}
				if(touch.phase ==  TouchPhase.Ended) {
					touchRelease(touch.position);
					break;
				}
			}
		}


		if(switchButton == true) {

			if(stime < duriation) {
				stime += Time.deltaTime;
				speed = (float)ExpoEaseOut(stime, StartSpeed, MaxSpeed, duriation);
			}
			// Degrees per frame, largest just after a tap: with StartSpeed 0 and MaxSpeed 10 it
			// starts near 10, shrinks toward 0.01, then holds once stime reaches duriation.
			ActionPedal.transform.Rotate(Vector3.forward, Mathf.Abs(speed - MaxSpeed) * -1);
		}


		if(pritevioMoveTrigger) {
			Vector3 newPos = iTween.PointOnPath(iTweenPath.GetPath("PritevioPath"), pathPersent/100);
			
			iTween.MoveUpdate(ActionPritevio, iTween.Hash("position", newPos, "easetype", iTween.EaseType.linear, "orienttopath", true));
			
			// Rates are added per frame, not scaled by deltaTime: at 0.08 the path takes 1250
			// frames from 0 to 100.
			pathPersent += pritevioSpeedRate;

		}

		if(swiperMoveTrigger) {
			Vector3 newPos2 = iTween.PointOnPath(iTweenPath.GetPath("SwiperPath"), SwiperpathPersent/100);
			
			iTween.MoveUpdate(ActionSwiper, iTween.Hash("position", newPos2, "easetype", iTween.EaseType.linear, "orienttopath", true));
			
			SwiperpathPersent += swiperSpeedRate;
		}


		
		// Whichever object reaches isSlowPointRate first triggers the slowdown once; the camera
		// move takes 7.5 s here and 4.5 s below.
		if(SwiperpathPersent >= isSlowPointRate && isSlowPoint == false) {
			swiperSpeedRate = 0.03f;
			pritevioSpeedRate = 0.08f;
			// Makes later SpinAction resets return to the slow rate.
			originPritevioSpeed = pritevioSpeedRate;
			isSlowPoint = true;

			iTween.MoveTo(this.UICamera.gameObject, iTween.Hash("position", UICamPos, "time", 7.5f, "easeType", iTween.EaseType.easeOutSine, "looptype", iTween.LoopType.none));
		}	

		if(pathPersent >= isSlowPointRate && isSlowPoint == false) {
			swiperSpeedRate = 0.03f;
			pritevioSpeedRate = 0.08f;
			originPritevioSpeed = pritevioSpeedRate;
			isSlowPoint = true;

			iTween.MoveTo(this.UICamera.gameObject, iTween.Hash("position", UICamPos, "time", 4.5f, "easeType", iTween.EaseType.easeOutSine, "looptype", iTween.LoopType.none));
		}


		
	}
	

	void touchBegan(Vector3 position) {

		switchButton = true;
		stime = 0;
		speed = MaxSpeed;

		StopCoroutine("SpinAction");
		StartCoroutine("SpinAction");

		// Each tap adds to Pritevio's rate until SpinAction resets it a second later.
		pritevioSpeedRate += pritevioSpeedAcc;

	}


	IEnumerator SpinAction() {

		yield return new WaitForSeconds(1.0f);

		switchButton = false;
		stime = 0;
		speed = MaxSpeed;
		pritevioSpeedRate = originPritevioSpeed;

		yield return new WaitForSeconds(1.0f);
		// A new tap restarts SpinAction and cancels this step, so the Swiper speeds up only after
		// two seconds without taps.
		if(isSlowPoint == false) {
			swiperSpeedRate += pritevioSpeedAcc / 2;
		}
	}
	
	void touchRelease(Vector3 position) {

		
	}
	
	
	
	GameObject GetTouchObject(Vector3 position)
	{
		RaycastHit hit;
		GameObject ret = null;
		Ray ray = this.UICamera.ScreenPointToRay(position);
		if(Physics.Raycast(ray.origin, ray.direction * 10, out hit))
		{
			// Returns the hit object only when it is tagged TouchAble; otherwise null.
			if(hit.collider.gameObject.tag.Equals("TouchAble"))
			{
				ret = hit.collider.gameObject;
			}
		}
		return ret;
	}
}
