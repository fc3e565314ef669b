/*
 * Moves the pirate rocket with iTween along per-slot waypoints, driven by messages from the
 * minigame controller. RocketAction and TouchRocketAction store the target slot, set a one-shot
 * flag and restart the TimeCheck coroutine, which plays the matching sequence: first path point,
 * second path point, then end point. A collision with anything but the planet marks a crash, and
 * no new run starts until the rocket has flown to its end point. rocketStopBool gates the two path
 * moves so the rocket can be held in place.
 */
using UnityEngine;
using System.Collections;

public class ep135_C2_Game01RocketMove : MonoBehaviour {

	public GameObject[] starCandy;

	public Transform[] rocketPath;
	public Transform[] rocketPath2;
	public Transform centerPos;
	public Transform guidePos;
	public Transform startPos;
	public Transform[] endPos;

	public Transform[] sound;

	public GameObject event_siren_001;
	public GameObject candyfollowOne;
	public GameObject candyfollowTwo;

	public GameObject planet;
	public GameObject uiFailTouch001;
	public GameObject eventAirPlane001;
	
	private bool rocketActionBool;
	private bool rocketStopBool;
	private bool touchActionBool;
	private bool crashBool;
	private bool guideBool;
	private bool endBool;
	
	private int targetIndex;
	private int crashCount;
	private Vector3 rocketScale;
	// Use this for initialization
	void Start () {
		// Saved so PingPongRocketStop can undo the pulsing scale tween.
		rocketScale = gameObject.transform.localScale; 
	}

	/// <summary>
	/// Replays the siren and starts the guide run toward guidePos.
	/// </summary>
	void PinpongRocket(){
		event_siren_001.SetActive (false);
		event_siren_001.SetActive (true);
		GuideAction ();
	}
	void PingPongRocketStop(){
		iTween.Stop(gameObject);
		gameObject.transform.localScale = rocketScale;
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj){
		Debug.Log("Rocket OnTriggerEnter Rocket::"+obj.name);
	}

	/// <summary>
	/// A non-planet collision destroys the other object, shows the miss UI and starts the end run.
	/// The body runs once for each starCandy template whose name differs from the other object's
	/// name, repeating the same steps.
	/// </summary>
	void OnCollisionEnter(Collision obj){
		Debug.Log("Rocket OnCollisionEnter Rocket OnCollisionEnter ::"+obj.gameObject.name);
		if(obj.gameObject.name != planet.name)
		{
			for(int i = 0; i < 6; i++)
			{		
				if(starCandy[i].name != obj.gameObject.name)
				{
					uiFailTouch001.SetActive(false);
					uiFailTouch001.SetActive(true);
					Destroy(obj.gameObject);
					candyfollowOne.SetActive(true);
					rocketStopBool = true;
					crashBool = true;
					endBool = true;
					StopCoroutine("TimeCheck");
					StartCoroutine("TimeCheck");
				}
			}
		}
	}

	/// <summary>
	/// Flies to guidePos; TimeCheck's guide branch then pulses the rocket, flies path 5 and ends at
	/// endPos[5], since GuideAction2 sets targetIndex to 5.
	/// </summary>
	void GuideAction(){
		gameObject.transform.LookAt (guidePos.position);
		iTween.MoveTo(gameObject, iTween.Hash("position", guidePos.position, "time", 0.98f, 
		                                               "easetype", iTween.EaseType.linear));
		guideBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	void GuideAction2(int PathIndex){
		targetIndex = PathIndex;
		gameObject.transform.LookAt (rocketPath [PathIndex].position);
		iTween.MoveTo(gameObject, iTween.Hash("position", rocketPath[PathIndex].position, "time", 2f, 
		                                               "easetype", iTween.EaseType.linear));
	}
	void RocketEndAction(){
		gameObject.transform.LookAt (endPos[targetIndex].position);
		iTween.MoveTo(gameObject, iTween.Hash("position", endPos[targetIndex].position, "time", 0.98f, 
		                                               "easetype", iTween.EaseType.linear));
	}
	/// <summary>
	/// Disabling the rocket object destroys it.
	/// </summary>
	void OnDisable() {
		Destroy (gameObject);
	}

	/// <summary>
	/// Ignored while a crash run is pending. Sets rocketStopBool so the path moves hold until the
	/// touch branch has flown to centerPos and clears it.
	/// </summary>
	void TouchRocketAction(int messsageIndex){
		if(crashBool)
		{
			return;
		}

		
		targetIndex = messsageIndex;
		rocketStopBool = true;
		touchActionBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	/// <summary>
	/// Ignored while a crash run is pending; otherwise clears the hold and starts the normal run
	/// for the given slot. Restarting TimeCheck drops any sequence still waiting in the old run.
	/// </summary>
	void RocketAction(int messsageIndex){
		if(crashBool)
		{
			return;
		}
		
		
		targetIndex = messsageIndex;
		rocketStopBool = false;
		rocketActionBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	void RocketCenterAction(){
		gameObject.transform.LookAt (centerPos .position);
		iTween.MoveTo(gameObject, iTween.Hash("position", centerPos.position, "time", 0.98f, 
		                                               "easetype", iTween.EaseType.linear));
	}
	/// <summary>
	/// Skipped while rocketStopBool holds the rocket.
	/// </summary>
	void RocketMoveTo(int PathIndex){
		if(rocketStopBool)
		{
			return;
		}
		crashCount = 0;
		gameObject.transform.LookAt (rocketPath [PathIndex].position);
		iTween.MoveTo(gameObject, iTween.Hash("position", rocketPath[PathIndex].position, "time", 0.98f, 
		                                               "easetype", iTween.EaseType.linear));
	}

	void RocketMoveTo2(int PathIndex){
		if(rocketStopBool)
		{
			return;
		}
		gameObject.transform.LookAt (rocketPath2 [PathIndex].position);
		iTween.MoveTo(gameObject, iTween.Hash("position", rocketPath2[PathIndex].position, "time", 0.4f, 
		                                               "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// Each wait matches the move before it: moves of 0.98 s are followed by 1 s waits and moves of
	/// 0.4 s by 0.4 s waits, so moves run back to back. Every run except the guide run hides
	/// candyfollowOne a second after the end move.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while (true) {
			
			if(rocketActionBool)
			{
				rocketActionBool = false;
				yield return new WaitForSeconds(1f);
				
				RocketMoveTo(targetIndex);
				yield return new WaitForSeconds(1f);
				
				RocketMoveTo2(targetIndex);
				yield return new WaitForSeconds(0.4f);
				RocketEndAction();

				yield return new WaitForSeconds(1f);
				
				candyfollowOne.SetActive(false);
			}
			else if(guideBool)
			{
				guideBool = false;
				
				yield return new WaitForSeconds(1f);
				iTween.ScaleBy(gameObject, iTween.Hash("x", 1.08f, "y", 1.08f, "z", 1.08f,
				                                       "Time", 1f, "LoopType", "PingPong"));
				yield return new WaitForSeconds(1f);
				PingPongRocketStop();

				GuideAction2(5);
				yield return new WaitForSeconds(2.1f);

				RocketMoveTo2(5);
				yield return new WaitForSeconds(0.4f);
				RocketEndAction();
			}
			else if(touchActionBool)
			{
				touchActionBool = false;
				
				RocketCenterAction();
				yield return new WaitForSeconds(1f);
				
				rocketStopBool = false;

				RocketMoveTo(targetIndex);
				yield return new WaitForSeconds(1f);
				
				RocketMoveTo2(targetIndex);
				yield return new WaitForSeconds(0.4f);
				RocketEndAction();
				
				yield return new WaitForSeconds(1f);
				
				candyfollowOne.SetActive(false);
			}
			else if(endBool)
			{
				endBool = false;
				RocketEndAction();

				yield return new WaitForSeconds(1f);
				
				candyfollowOne.SetActive(false);

				// Clearing crashBool here lets RocketAction and TouchRocketAction start runs
				// again.
				crashBool = false;
			}
			yield return null;
		}
	}
}
