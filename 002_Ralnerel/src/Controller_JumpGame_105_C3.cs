/*
 * Start runs a scripted tutorial with two automatic jumps and then hands over to taps and to the
 * TimeCheck loop. A tap on BGPlane makes Pritevio jump 2 units ahead. If the collision box set
 * bSuccessBox, that jump catches a star and triggers Boots' jump. A tap on TambourineButton plays
 * a clap move guarded by bClap. TimeCheck keeps Boots close to Pritevio. Once the audio on the
 * "Bgm" object stops, it scatters the stars and moves on to next_SceneName, through the AppMgr
 * object if one exists.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Jump game: taps make Pritevio jump and catch stars while Boots follows; it ends when the Bgm clip
/// stops playing.
/// </summary>
public class Controller_JumpGame_105_C3 : MonoBehaviour {
	
	public GameObject			startScene;

	public AudioSource			sound_Jump;
	public AudioSource			sound_CatchStar;
	public AudioSource			sound_MusicInstrument;

	private AudioSource			bgm;

	public GameObject			obj_Cam;
	public ActorChar			actor_Pritevio;
	public ActorChar			actor_Boots;

	public Transform			pos_Start;
	public Transform			pos_End;

	public bool					bSuccessBox = false;

	private float				distance;
	/// <summary>
	/// Cached in Awake so that TimeCheck can compare x positions without fetching the transforms on
	/// each tick.
	/// </summary>
	private Transform			pos_Pritevio;
	private Transform			pos_Boots;

	private bool				bJumping;
	private float				startJumpingTime;
	private bool				bClap;
	/// <summary>
	/// True for 0.4 s while Boots jumps after a catch; TimeCheck leaves Boots' speed unchanged
	/// during that time.
	/// </summary>
	private bool				bJump;

	public Camera				ui_Camera;

	public Transform			preUfo;
	/// <summary>
	/// Limits TouchEffect so that at most one touch effect starts per 0.1 s.
	/// </summary>
	private bool				bTouchEffect;
	private Vector3				touchPos;

	private Vector3				tempPos;
	public GameObject			tutorial_Hand;
	public Transform			tutorial_Pos01;
	public Transform			tutorial_Pos02;
	public Transform			tutorial_Pos03;

	public string				next_SceneName = "episode13_chapter2a";

	public float				speed_Pritevio = 1;
	float						speed_Boots = 1;
	/// <summary>
	/// While true, Update ignores taps, so only the scripted tutorial jumps happen.
	/// </summary>
	bool						bIsTutorial;

	public GameObject			collisionBox;
	public GameObject[]			stars;

	void Awake ()
	{
		pos_Pritevio = actor_Pritevio.transform;
		pos_Boots = actor_Boots.transform;
	}
	
	IEnumerator Start ()
	{
		startScene.SetActive(true);
		bIsTutorial = true;

		obj_Cam.SendMessage("SetFollow", true, SendMessageOptions.DontRequireReceiver);

		yield return new WaitForSeconds (0.5f);
		actor_Pritevio.MoveTo(pos_End.position, speed_Pritevio);
		// Both actors start at Pritevio's speed, and Boots only speeds up later through TimeCheck.
		actor_Boots.MoveTo(pos_End.position, speed_Pritevio);
		LookAkCamera();

		yield return new WaitForSeconds (0.8f);
		// 튜토리얼 시작.
		iTween.MoveTo(tutorial_Hand, tutorial_Pos01.position, 2.0f);
		yield return new WaitForSeconds (1.5f);
		tempPos = tutorial_Pos01.position;
		tempPos.y += 0.5f;
		StartCoroutine("TouchEffect", tempPos);
		JumpAction();
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(tutorial_Hand, tutorial_Pos02.position, 1.5f);
		yield return new WaitForSeconds (1.5f);
		tempPos = tutorial_Pos02.position;
		tempPos.y += 0.5f;
		StartCoroutine("TouchEffect", tempPos);
		JumpAction();
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(tutorial_Hand, tutorial_Pos03.position, 2.0f);
		bIsTutorial = false;


		// bgm is looked up only after the tutorial; if no "Bgm" object exists, bgm stays null and
		// TimeCheck never ends the game.
		if (GameObject.Find("Bgm"))
			bgm = GameObject.Find("Bgm").audio;

		yield return StartCoroutine(TimeCheck());
	}

	/// <summary>
	/// Runs every 0.3 s by recursively starting itself, changing Boots' speed by its x-distance
	/// behind Pritevio: 5x at 2 or more, 2x from 0.6 up to 2, back to Pritevio's speed under 0.6.
	/// </summary>
	IEnumerator TimeCheck() {
		
		yield return new WaitForSeconds (0.3f);

		if (!bJump) {
			distance = pos_Pritevio.position.x - pos_Boots.position.x;
			if (distance >= 2.0f) {
				speed_Boots = speed_Pritevio * 5f;
				actor_Boots.MoveTo(pos_End.position, speed_Boots);
			} else if (distance < 2.0f && distance >= 0.6f) {
				speed_Boots = speed_Pritevio * 2f;
				actor_Boots.MoveTo(pos_End.position, speed_Boots);
			} else if (distance < 0.6f) {
				// The speed is reset only when it is exactly 2x or 5x, so MoveTo is not reissued
				// on every tick once Boots is back to normal. For example, with speed_Pritevio 1,
				// distance 0.4 and speed_Boots 2, Boots is set back to 1.
				if (speed_Boots == speed_Pritevio * 2.0f || speed_Boots == speed_Pritevio * 5.0f) {
					speed_Boots = speed_Pritevio;
					actor_Boots.MoveTo(pos_End.position, speed_Boots);
				}
			}
		}
		
		if (bgm != null && !bgm.isPlaying) {
			obj_Cam.SendMessage("SetFollow", false, SendMessageOptions.DontRequireReceiver);
			RePositionStars();

			// During the 4 s wait the stars scatter and the actors keep moving, and only then are
			// they stopped and the scene changed.
			yield return new WaitForSeconds (4.0f);
			actor_Pritevio.Stop ();
			actor_Boots.Stop ();
			
			GameObject AppMgr = GameObject.FindWithTag ("AppMgr");
			if (AppMgr != null) {
				AppMgr.SendMessage("SetSceneName", next_SceneName, SendMessageOptions.DontRequireReceiver);
			} else {
				Application.LoadLevel(next_SceneName);
			}
			yield return null;
			yield break;
		}
		
		yield return StartCoroutine(TimeCheck());
	}


	void Update ()
	{
		if (ui_Camera != null) {
			// Uses press state, so a jump fires once per press.
			if (Input.GetKeyDown(KeyCode.Mouse0) && Input.GetMouseButtonDown(0)) {
				if (bIsTutorial) return;
				RaycastHit hit;
				Ray ray = ui_Camera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast (ray, out hit, 100)) {
					if (Time.timeScale == 0) {
						return;
					}
					// Only these two object names react; a hit on anything else is ignored.
					if (hit.transform.name == "BGPlane") {
						JumpAction();
						touchPos = hit.point;
						StartCoroutine("TouchEffect", touchPos);
					} else if (hit.transform.name == "TambourineButton") {
						MusicAction();
						touchPos = hit.point;
						StartCoroutine("TouchEffect", touchPos);	
					}
				}
			}
		}
	}

	/// <summary>
	/// If no object tagged "UFO" exists yet, a preUfo is created at the point; later taps move the
	/// existing one with a "Position" message.
	/// </summary>
	IEnumerator TouchEffect(Vector3 pos) {
		
		if (!bTouchEffect) {
			bTouchEffect = true;
			GameObject		ufo = GameObject.FindGameObjectWithTag("UFO");
			
			if (ufo == null) {
				Instantiate(preUfo, pos, Quaternion.identity);
			} else {
				ufo.SendMessage("Position", pos);
			}
			yield return new WaitForSeconds (0.1f);
			bTouchEffect = false;
		}
		
	}

	IEnumerator TimeCheck_Music()
	{
		// The move type returns to 0 after 1.22 s and bClap clears 0.3 s later, so a new clap is
		// accepted about 1.52 s after the last one.
		yield return new WaitForSeconds (1.22f);
		MoveType(0);

		yield return new WaitForSeconds (0.3f);
		bClap = false;
		
		StopCoroutine("TimeCheck_Music");
	}
	
	void MoveType(float indextype)
	{
		actor_Pritevio.SetMoveType(indextype);
	}
	
	void MusicAction()
	{
		if (!bClap) {
			bClap = true;
			MoveType (1);
			StartCoroutine("TimeCheck_Music");
			sound_MusicInstrument.Play();
		}
	}

	void JumpAction()
	{
		Vector3 jumpPos = actor_Pritevio.transform.position;
		jumpPos.x += 2;

		// bSuccessBox is set from outside when Pritevio is at a star; a jump then counts as a catch
		// and Boots jumps 0.1 s later.
		if (bSuccessBox) {
			// The collision box is told to follow its star before bSuccessBox is cleared, so the
			// star caught is the one whose box last called SetCollisionBox.
			if (collisionBox != null) collisionBox.SendMessage("SetFollowStar", SendMessageOptions.DontRequireReceiver);
			actor_Pritevio.SetCatching(true);
			sound_CatchStar.Play();
			Invoke("StartBootsJump", 0.1f);
			bSuccessBox = false;
		} else {
			actor_Pritevio.SetCatching(false);
		}

		bJumping = true;
		startJumpingTime = Time.time;
		actor_Pritevio.JumpTo(jumpPos, 3);
		sound_Jump.Play();
	}

	public void StartBootsJump() {
		Vector3 jumpPos = actor_Pritevio.transform.position;
		// Boots aims 1 unit past Pritevio's position at the moment of the call, which is 0.1 s
		// into Pritevio's jump.
		jumpPos.x += 1;
		
		bJump = true;
		actor_Boots.JumpTo(jumpPos, 3);
		Invoke("EndJump", 0.4f);
	}

	public void EndJump() {
		bJump = false;
	}

	/// <summary>
	/// Clearing the flag also drops the collision box, so a jump after leaving a star sends no
	/// SetFollowStar.
	/// </summary>
	public void SetSuccessBox(bool bsuccess)
	{
		bSuccessBox = bsuccess;
		if (!bSuccessBox) {
			collisionBox = null;
		}
	}

	public void SetCollisionBox(GameObject box) {
		collisionBox = box;
	}

	void RePositionStars() {
		Vector3			destStar;
		float			randNum;

		foreach (GameObject obj in stars) {
			if (obj != null) {
				obj.SendMessage("SetStop", SendMessageOptions.DontRequireReceiver);
				destStar = obj.transform.position;
				// randNum is an angle in radians from -2 to 1.8. With radius 5, its sine gives x
				// and its cosine gives y, so each star moves 5 units from where it is, over 15 s,
				// with y between about -2.08 and 5.
				randNum = Random.value * 3.8f - 2;
				Debug.Log ("randNum = " + randNum);

				float r = 5.0f, x, y;
				x = Mathf.Sin(randNum) * r;
				y = Mathf.Cos(randNum) * r;
				iTween.MoveTo (obj, new Vector3 (x + destStar.x, y + destStar.y, destStar.z), 15);
			}
		}
	}

	void LookAkCamera() {
		actor_Pritevio.LookAt(obj_Cam.transform, obj_Cam.transform.position, false);
		actor_Boots.LookAt(obj_Cam.transform, obj_Cam.transform.position, false);
	}

	void ResetLookAt() {
		actor_Pritevio.LookAt(pos_End, pos_End.position, false);
		actor_Boots.LookAt(pos_End, pos_End.position, false);
	}
}
