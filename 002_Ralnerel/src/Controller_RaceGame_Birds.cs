/*
 * Runs a race in which birds, Pritevio and Boots move toward end points, and taps on a "CheckItem"
 * collider speed them up for a while. Start sets everyone moving and turns them toward the camera.
 * TimeCheck then reissues MoveTo every 0.2 seconds so that changed speeds take effect. Update ends
 * the game when the first bird nears its goal, stops Pritevio and Boots at theirs, and eases
 * boosted speeds back to the originals. Once bEndGame is set, TimeCheck stops the birds and
 * triggers EndActionItem.
 */
using UnityEngine;
using System.Collections;

public class Controller_RaceGame_Birds : MonoBehaviour
{
	public	ActorBase[]		actor_birds;
	public	ActorBase		actor_Boots;
	public	ActorBase		actor_Pritevio;

	public	Transform[]		pos_end_birds;
	public	Transform		pos_end_Pritevio;
	public	Transform		pos_end_Boots;

	public	GameObject		obj_Cam;
	public	GameObject		pos_reset_lookat;

	public	float			limitTime = 3.0f;

	public	GameObject		repeatDialogue;
	public	GameObject		Sand_dust_effect;
	public	GameObject		EndActionItem;

	public	Camera			ui_Camera;

	public	AudioSource		sound_touch;

	private	bool			bEndGame;
	private	bool			bPritevioArrived;
	private	bool			bSuccessBox;

	private	float			timer;

	public	float speed_birds = 0.5f;
	public	float speed_Pritevio = 1.0f;
	private	float speed_bird_origin;

	void Awake()
	{
		// Boost window: with the default limitTime of 3 the timer starts at 5 seconds, 2 at full
		// boost and 3 of easing back.
		timer = limitTime + 2;
		// Baseline that the boost decays back to.
		speed_bird_origin = speed_birds;
	}

	IEnumerator Start()
	{
		yield return new WaitForSeconds(0.5f);

		// pos_end_birds is indexed alongside actor_birds, so it needs at least as many entries.
		for (int i=0; i<actor_birds.Length; i++)
		{
			actor_birds[i].MoveTo(pos_end_birds[i].position, speed_birds, null);
		}
		actor_Pritevio.MoveTo(pos_end_Pritevio.position, speed_Pritevio, null);
		actor_Boots.MoveTo(pos_end_Boots.position, speed_Pritevio, null);

		repeatDialogue.SetActive(true);

		obj_Cam.SendMessage("SetFollow", true, SendMessageOptions.DontRequireReceiver);

		LookAkCamera();

		// Waits for the whole update cycle, so Start does not finish until the game ends.
		yield return StartCoroutine(TimeCheck());
	}

	IEnumerator TimeCheck()
	{
		// Each round nests the next one through yield return StartCoroutine until bEndGame is
		// seen.
		yield return new WaitForSeconds (0.2f);

		// 속도 update
		for (int i=0; i<actor_birds.Length; i++)
		{
			actor_birds[i].MoveTo (pos_end_birds[i].position, speed_birds, null);
		}

		// Sandstorm 효과
		if (speed_birds > 3f) {
			// Dust shows only while the bird speed is above 3.
			Sand_dust_effect.SetActive (true);
		} else {
			Sand_dust_effect.SetActive (false);
		}

		// 목적지 도착까지 데인저 pritevio 업데이트.
		if (!bPritevioArrived) {
			actor_Pritevio.MoveTo (pos_end_Pritevio.position, speed_Pritevio, null);
			actor_Boots.MoveTo (pos_end_Boots.position, speed_Pritevio, null);
		}

		// 게임 종료
		if (bEndGame) 
		{
			obj_Cam.SendMessage ("SetFollow", false,
				SendMessageOptions.DontRequireReceiver);
			
			for (int i = 0; i < actor_birds.Length; i++) {

				actor_birds [i].Stop ();
			}

			EndActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

			yield return null;
		}
		else
		{
			if (repeatDialogue.gameObject.activeSelf == false)
			{
				repeatDialogue.SetActive (true);
			}

			yield return StartCoroutine(TimeCheck());
		}
	}

	void Update()
	{
		// 새들이 멀어지면 촬영 종료
		if (actor_birds[0].transform.position.x >= (pos_end_birds[0].position.x - 1f)) {
			bEndGame = true;
		}

		// 단서가 멀어지면 업데이트 종료
		if (actor_Pritevio.transform.position.x >= (pos_end_Pritevio.position.x - 1f)) {
			// Setting this flag makes TimeCheck stop reissuing moves for Pritevio and Boots.
			bPritevioArrived = true;
			actor_Pritevio.Stop ();
			actor_Boots.Stop ();

			ResetLookAt();

			actor_Pritevio.Rotate (new Vector3 (actor_Pritevio.transform.rotation.x, 270f, actor_Pritevio.transform.rotation.z));
			actor_Boots.Rotate (new Vector3 (actor_Boots.transform.rotation.x, 270f, actor_Boots.transform.rotation.z));
		}

		if (bSuccessBox) {
			// With more than 3 seconds left, speeds stay boosted. Between 3 and 0, the excess over
			// speed_bird_origin shrinks linearly, and at 0 the speeds snap to the baseline.
			timer -= Time.deltaTime;

			if (timer <= 0f) {
				bSuccessBox = false;
				timer = limitTime + 2f;

				speed_birds = speed_bird_origin;
				// Pritevio stays 0.1 ahead of the restored bird speed.
				speed_Pritevio = speed_birds + 0.1f;
			}
			else if (timer <= 3f) {

				// Removes excess/timer per second, so the excess reaches zero as timer reaches 0.
				// Example: origin 0.5, speed 0.54, timer 3 and deltaTime 0.02 give 0.04/3*0.02 ≈
				// 0.00027 per frame.
				float temp_speed = (speed_birds - speed_bird_origin) / timer * Time.deltaTime;
				speed_birds -= temp_speed;
				speed_Pritevio -= temp_speed;
			}
		}

		// The ray reaches 100 units from the UI camera and is cast only on the frame the primary
		// button goes down.
		if (ui_Camera != null && Input.GetKey (KeyCode.Mouse0) && Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = ui_Camera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) 
			{
				// Taps are ignored while the game is paused with timeScale 0.
				if (Time.timeScale == 0) {
					return;
				}
				if (hit.transform.name == "CheckItem") {
					SpeedUp ();
				}
			}
		}
	}

	void SpeedUp()
	{
		// sound_touch
		sound_touch.Play ();

		// Each tap adds 0.04 to both speeds, stacking with earlier taps, and restarts the full
		// boost window.
		speed_birds += 0.04f;
		speed_Pritevio += 0.04f;

		bSuccessBox = true;

		timer = limitTime + 2f;
	}

	void LookAkCamera()
	{
		for (int i=0; i<actor_birds.Length; i++) 
		{
			actor_birds [i].LookAt(obj_Cam.transform, obj_Cam.transform.position, false);
		}

		actor_Pritevio.LookAt (obj_Cam.transform, obj_Cam.transform.position, false);
		actor_Boots.LookAt (obj_Cam.transform, obj_Cam.transform.position, false);
	}

	void ResetLookAt()
	{
		actor_Pritevio.LookAt (pos_reset_lookat.transform, pos_reset_lookat.transform.position, false);
		actor_Boots.LookAt (pos_reset_lookat.transform, pos_reset_lookat.transform.position, false);
	}
}
