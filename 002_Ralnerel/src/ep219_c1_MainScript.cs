/*
 * Runs a tap-to-grow minigame in which tapping idle pinwheels inflates targetObj until it reaches
 * a maximum scale. Each accepted tap starts a pinwheel (ep219_c1_PinWheelScript), which calls
 * StartScaleUp back, and Update then drives GS through ScaleUp, ScaleBounce and ScaleDown back to
 * Idle, so the object shrinks unless it is tapped again. Reaching nMaxScale calls SuccessStage:
 * before MaxPlayNum rounds the object follows UnclePath and NextStage shrinks it back for another
 * round, and on the last round ClearCutScene plays. Idle time without a hit on a pinwheel area
 * triggers a random hint cut scene.
 */
using UnityEngine;
using System.Collections;


public class ep219_c1_MainScript : MonoBehaviour {

	public GameState_219_C1 GS;
	/// <summary>
	/// Stays false until ShowUiCamera finishes its slide-in, so Update ignores all input and
	/// scaling before then.
	/// </summary>
	bool isGameStart = false;
	
	public float ScaleUp_Time = 0.5f;
	public float ScaleDown_Rate = 0.04f;
	public float ScaleGapRate = 0.15f;
	public float TargetMaxScaleRate = 2.0f;
	public int MaxPlayNum = 2;
	
	public float Alarm_Time = 10.0f;
	public float Ready_Time = 2.0f;
	public float BounceScale = 1.05f;
	public float Bounce_Time = 0.3f;
	
	public GameObject[] Hint_CutScene;
	public GameObject[] FeedBack_CutScene;
	public GameObject[] Success_CutScene;
	public GameObject Fail_CutScene;
	public GameObject Clear_CutScene;
	
	public GameObject[] TouchEff;
	public GameObject[] ClickEff;
	public GameObject UiCamera;
	public GameObject targetObj;
	public GameObject[] touchRects;
	public GameObject[] pinwheels;
	
	public GameObject UnclePath;
	
	private float fCurScaleUp_Time = 0.0f;
	private float fCurScaleDown_Time = 0.0f;
	/// <summary>
	/// Absolute x scale that counts as success, fixed in Start from the starting scale.
	/// </summary>
	private float nMaxScale;
	/// <summary>
	/// Fraction by which each tap multiplies the current scale (StartScaleUp uses 1 + nScaleGap).
	/// </summary>
	private float nScaleGap;
	private Vector3 vOriginScale;
	private Vector3 vDestinationScale;
	private Vector3 vCurrentScale;
	private int nCurPlayCount = 0;
	private float fAlarm_Time = 0.0f;
	private float fReady_Time = 0.0f;
	private float fBounce_Time = 0.0f;
	
	public GameObject WindEff01;
	public GameObject WindEff02;
	public GameObject WindEff03;
	public GameObject WindEff04;
	public GameObject WindEff05;
	private float fAnimation_Time = 0.0f;
	private bool isWindEffPlaying = false;
	
	public bool isTouchEnable = true;
	
	public GameObject Sound_WindEff;
	public GameObject Sound_Decresc;
	public GameObject Sound_Twinkle;
	
	public AudioSource Sound_StartTouch;
	public AudioSource Sound_FailTouch;
	public AudioSource Sound_ScaleUp;
	public AudioSource Sound_ScaleMax;
	
	public GameObject WindEffect;
	
	
	// Use this for initialization
	void Start () {
		
		// With an original x scale of 1 and the default rates: nMaxScale = 1 * 2.0 = 2, nScaleGap
		// = (2 - 1) * 0.15 = 0.15, so each tap grows the scale by 15% of its current value (1 →
		// 1.15 → 1.3225 ...).
		vOriginScale = vDestinationScale = vCurrentScale = targetObj.transform.localScale;
		nMaxScale = vOriginScale.x * TargetMaxScaleRate;
		nScaleGap = (nMaxScale - vOriginScale.x) * ScaleGapRate;
		StartCoroutine("ShowUiCamera");
	}
	
	/// <summary>
	/// Slides every UI child in from one unit to the right over one second, then enables play and
	/// the start sound.
	/// </summary>
	IEnumerator ShowUiCamera() {
		UiCamera.SetActive(true);
		for (int i = 0; i < UiCamera.transform.childCount; i++) {
			GameObject moveObj = UiCamera.transform.GetChild(i).gameObject;
			Vector3 formPosition = new Vector3(moveObj.transform.position.x + 1.0f,
												moveObj.transform.position.y,
												moveObj.transform.position.z);
			iTween.MoveFrom(moveObj, formPosition, 1.0f);
		}
		yield return new WaitForSeconds(1.0f);
		isGameStart = true;
		Sound_StartTouch.Play();
	}
	
	// Update is called once per frame
	void Update () {
		if (isGameStart) {
			// Checking GS != Idle lets this fire once per round, because SuccessStage sets GS to
			// Idle straight away.
			if (targetObj.transform.localScale.x >= nMaxScale && GS != GameState_219_C1.Idle) {
				isTouchEnable = false;
				SuccessStage();
			}
			
			// The five wind effects close in two steps: 03–05 after two seconds, 01–02 and the
			// timer reset after three.
			if (isWindEffPlaying) {
				fAnimation_Time += Time.deltaTime;
				if (fAnimation_Time >= 2.0f) {
					WindEff03.SetActive(false);
					WindEff04.SetActive(false);
					WindEff05.SetActive(false);
				}

				if (fAnimation_Time >= 3.0f) {
					WindEff01.SetActive(false);
					WindEff02.SetActive(false);
					isWindEffPlaying = false;
					fAnimation_Time = 0.0f;
				}
			}
			
			// touchRects[i], pinwheels[i], TouchEff[i] and ClickEff[i] are matched by index, so
			// these arrays must line up.
			if (Input.GetMouseButtonDown(0) && isTouchEnable) {
				Ray ray = UiCamera.camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				GameObject TargetObject = null;
				
				if (Physics.Raycast(ray, out hit))
				{
					TargetObject = hit.collider.gameObject;
					
	 				for (int i = 0; i < touchRects.Length; i++) {
						if (TargetObject == touchRects[i]) {
							fAlarm_Time = 0.0f;
							// Only a pinwheel that is not spinning counts as a success; tapping a
							// spinning one plays the fail sound, and StartWheel below then does
							// nothing since it is already rotating.
							if (!(pinwheels[i].GetComponent<ep219_c1_PinWheelScript>().isStartRotation)) {
								StartCoroutine("SuccessCutScene");
								TouchEff[i].SetActive(false);
								GameObject effect = Instantiate(ClickEff[i], ClickEff[i].transform.position, Quaternion.identity) as GameObject;
								effect.SetActive(true);
								if (!isWindEffPlaying) {
									WindEff01.SetActive(true);
									WindEff02.SetActive(true);
									WindEff03.SetActive(true);
									WindEff04.SetActive(true);
									WindEff05.SetActive(true);
									isWindEffPlaying = true;
									fAnimation_Time = 0.0f;
									Sound_WindEff.audio.Play();
								}
							} else {
								Sound_FailTouch.Play();
							}
							pinwheels[i].GetComponent<ep219_c1_PinWheelScript>().StartWheel();
							break;
						}
					 }
				}
			}
			
			// Shows the touch marker over each idle pinwheel while touch is allowed and hides
			// every marker while it is not.
			for (int i = 0; i < pinwheels.Length; i++) {
				if (!(pinwheels[i].GetComponent<ep219_c1_PinWheelScript>().isStartRotation) && isTouchEnable) {
					TouchEff[i].SetActive(true);
				} else if (!isTouchEnable) {
					TouchEff[i].SetActive(false);
				}
			}
			
			// Hints fire after Alarm_Time seconds without a hit on a touch area, but never while
			// GS is Idle.
			fAlarm_Time += Time.deltaTime;
			if (fAlarm_Time >= Alarm_Time && GS != GameState_219_C1.Idle) {
				fAlarm_Time = 0.0f;
				HintCutScene();
			}
			
			if (GS == GameState_219_C1.ScaleUp) {
				fCurScaleUp_Time += Time.deltaTime;
				float tLerp = fCurScaleUp_Time / ScaleUp_Time;
				// Vector3.Lerp clamps t to 1, so scaling t by BounceScale makes the overshoot
				// target (destination * 1.05) land at ScaleUp_Time / 1.05 seconds, where the
				// equality test becomes true.
				targetObj.transform.localScale = Vector3.Lerp(vCurrentScale, vDestinationScale * BounceScale, tLerp * BounceScale);
				if (targetObj.transform.localScale == vDestinationScale * BounceScale) {
					fCurScaleUp_Time = 0.0f;
					vCurrentScale =  targetObj.transform.localScale;
					GS = GameState_219_C1.ScaleBounce;
				}
			} else if (GS == GameState_219_C1.ScaleBounce) {
				fBounce_Time += Time.deltaTime;
				float tLerp = fBounce_Time / Bounce_Time;
				// Settles from the overshoot back to the real destination over Bounce_Time.
				targetObj.transform.localScale = Vector3.Lerp(vCurrentScale, vDestinationScale, tLerp);
				if (targetObj.transform.localScale == vDestinationScale) {
					fBounce_Time = 0.0f;
					vCurrentScale = targetObj.transform.localScale;
					GS = GameState_219_C1.ScaleDown;
				}
			} else if (GS == GameState_219_C1.ScaleDown) {
				fCurScaleDown_Time += Time.deltaTime;
				// Shrink time grows with current size: at the default rate and vCurrentScale.x =
				// 1.15 with nMaxScale = 2, the shrink to the original scale takes (1 / 0.04) *
				// (1.15 / 2) = 14.375 seconds.
				float tLerp = fCurScaleDown_Time / ((1.0f / ScaleDown_Rate) * (vCurrentScale.x / nMaxScale));
				targetObj.transform.localScale = Vector3.Lerp(vCurrentScale, vOriginScale, tLerp);
				if (targetObj.transform.localScale == vOriginScale) {
					fCurScaleDown_Time = 0.0f;
					vCurrentScale = targetObj.transform.localScale;
					GS = GameState_219_C1.Idle;
					isTouchEnable = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Restarts growth from wherever the object currently is, so a tap during ScaleDown stacks onto
	/// the partly shrunk scale.
	/// </summary>
	public void StartScaleUp() {
		isTouchEnable = true;
		fCurScaleUp_Time = 0.0f;
		fCurScaleDown_Time = 0.0f;
		vCurrentScale = targetObj.transform.localScale;
		vDestinationScale = vCurrentScale * (1.0f + nScaleGap);
		GS = GameState_219_C1.ScaleUp;
	}
	
	/// <summary>
	/// Disabling touch and forcing Idle here stops the Update state machine from touching the scale
	/// while the cut scenes run.
	/// </summary>
	public void SuccessStage() {
		nCurPlayCount++;
		isTouchEnable = false;
		GS = GameState_219_C1.Idle;
		targetObj.GetComponent<ep219_c1_CloudScript>().StartWindEff();
		WindEffect.SetActive(true);
		if (nCurPlayCount >= MaxPlayNum) {
			StartCoroutine("ClearCutScene");
		} else {
			StartCoroutine("FailCutScene");
		}
	}
	
	/// <summary>
	/// Shrinks the object back to vOriginScale over Ready_Time, waits for the fail cut scene to
	/// close itself, then after three seconds reopens touch for the next round.
	/// </summary>
	IEnumerator NextStage() {
		Sound_Decresc.audio.Play();
		vCurrentScale = targetObj.transform.localScale;
		// Cleared from inside the loop after the cut scene ends; FailCutScene sets it true again
		// before each run.
		while (unLimitLoop) {
			fReady_Time += Time.deltaTime;
			float tLerp = fReady_Time / Ready_Time;
			targetObj.transform.localScale = Vector3.Lerp(vCurrentScale, vOriginScale, tLerp);
			yield return null;
			if (targetObj.transform.localScale == vOriginScale && GS == GameState_219_C1.Idle) {
				Fail_CutScene.SetActive(true);
				yield return StartCoroutine("WaitCoroutine", Fail_CutScene);
				unLimitLoop = false;
				vOriginScale = vDestinationScale = vCurrentScale = targetObj.transform.localScale;
				break;
			}
		}
		
		targetObj.GetComponent<ep219_c1_CloudScript>().EndWindEff();
		yield return new WaitForSeconds(3.0f);
		isTouchEnable = true;
		WindEffect.SetActive(false);
	}
	
	private bool unLimitLoop = true;
	
	public void HintCutScene() {
		// Random.Range with integers excludes the upper bound, so this picks one of the first
		// three hint objects.
		int cutNum = Random.Range(0, 3);
		Hint_CutScene[cutNum % 3].SetActive(true);
	}
	
	IEnumerator SuccessCutScene() {
		Sound_Twinkle.audio.Play();
		int cutNum = Random.Range(0, 3);
		Success_CutScene[cutNum % 3].SetActive(true);
		yield return new WaitForSeconds(0.5f);

		// The feedback scene and grow sound only play while the object is still below the success
		// size.
		if (targetObj.transform.localScale.x < nMaxScale) {
			Sound_ScaleUp.Play();
			yield return new WaitForSeconds(0.5f);
			FeedBackCutScene();
		} else {
			Sound_ScaleMax.Play();
		}
	}
	
	public void FeedBackCutScene() {
		int cutNum = Random.Range(0, 3);
		FeedBack_CutScene[cutNum % 3].SetActive(true);
	}
	
	/// <summary>
	/// Moves the object along the UnclePath children at 0.5 seconds per point, then after two
	/// seconds starts NextStage.
	/// </summary>
	IEnumerator FailCutScene() {
		Transform[] paths = new Transform[UnclePath.transform.childCount];
		for (int i = 0; i < paths.Length; i++) {
			paths[i] = UnclePath.transform.GetChild(i);
		}
		iTween.MoveTo(targetObj, iTween.Hash("path", paths, "time", 0.5f * paths.Length, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(2.0f);
		unLimitLoop = true;
		StartCoroutine("NextStage");
	}
	
	IEnumerator ClearCutScene() {
		yield return new WaitForSeconds(1.0f);
		Transform[] paths = new Transform[UnclePath.transform.childCount];
		for (int i = 0; i < paths.Length; i++) {
			paths[i] = UnclePath.transform.GetChild(i);
		}
		// With four path points the move lasts 0.5 * 4 = 2 seconds; the clear cut scene is shown
		// as the move begins.
		iTween.MoveTo(targetObj, iTween.Hash("path", paths, "time", 0.5f * paths.Length, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
		Clear_CutScene.SetActive(true);
	}
	
	/// <summary>
	/// Finishes only once obj is deactivated, so the cut scene object has to switch itself off.
	/// </summary>
	IEnumerator WaitCoroutine(GameObject obj) {
		while (obj.activeSelf) {
			yield return null;
		} 
	}
}
