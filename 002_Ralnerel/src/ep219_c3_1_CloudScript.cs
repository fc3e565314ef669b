/*
 * Drives a draggable cloud in a mini-game. It floats on a looping path until the player drags it,
 * grows when it touches rain drops, and shrinks while it stays in a UFO-tagged trigger. Update
 * moves the cloud with the held pointer and animates its growth. Reaching MaxScale ends the game,
 * sends the cloud back to its start point and, half a second later, calls GM.ClearStage. Touches
 * and triggers are ignored until StartGame clears isEnd.
 */
using UnityEngine;
using System.Collections;

public class ep219_c3_1_CloudScript : MonoBehaviour {
	//[GameManager]
	public ep219_c3_1_MainScript GM;

	//[Local Value]
	private float IdlePath_Time = 5.0f;
	private Vector3 CenterPosition;
	public Transform[] idlePathArray;
	
	//[ScaleControl]
	public float MinScale = 0.4f;
	public float MaxScale = 0.9f;
	public float ScaleGap = 0.5f;
	public float ScaleUp_Time = 0.5f;
	private Vector3 vCurrentScale;
	private Vector3 vDestinationScale;
	public float fRainDropScaleRate = 0.1f;
	public float fShiningScaleRate = 0.1f;
	
	//[TouchControl]
	private bool isEnd = true, isTouchEnable;
	private Vector3 scrSpace;
	private Vector3 offset;
	private bool isScalUp, isShining;
	private float fScaleUp_Time, fShining_Time;
	private Vector3 LastPosition;
	
	//[SpecialEff]
	public GameObject ClearEff;
	public GameObject TouchHandEff;
	public AudioSource Sound_ClearEff, Sound_ScaleUp, Sound_Shining;

	//[CutScene & Facial]
	private bool isFirstFail;
	public GameObject[] Fail_CutScenes;
	public GameObject Facial_Idle, Facial_Smile, Facial_Shining;

	void Start() {
		CenterPosition = this.transform.position;
		LastPosition = this.transform.position;

		IdleAction();
		
		// This replaces any inspector value. With the defaults 0.9 and 0.4 the gap is 0.5, and
		// both RainDrop and Shining scale by it.
		ScaleGap = MaxScale - MinScale;
		vCurrentScale = this.transform.localScale;
		vDestinationScale = this.transform.localScale;
    }

	void Update() {
		if(isTouchEnable) {
			if(Input.GetMouseButton(0)) {
				// Reuses the depth captured at press so the cloud keeps its distance from the
				// camera, and adds offset so it does not jump to the pointer.
				Vector3 scrSpace2 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
				Vector3 curPos = Camera.main.ScreenToWorldPoint(scrSpace2) + offset;
				// 구름걸리지 않게
				Vector3 tempPos = Camera.main.WorldToViewportPoint(new Vector3(curPos.x-this.collider.bounds.size.x*0.5f, curPos.y, curPos.z));
				if(tempPos.x <= 0) {
					curPos = new Vector3(LastPosition.x, curPos.y, curPos.z);
				}
				tempPos = Camera.main.WorldToViewportPoint(new Vector3(curPos.x+this.collider.bounds.size.x*0.5f, curPos.y, curPos.z));
				if(tempPos.x >= 1) {
					curPos = new Vector3(LastPosition.x, curPos.y, curPos.z);
				}
				tempPos = Camera.main.WorldToViewportPoint(new Vector3(curPos.x, curPos.y-this.collider.bounds.size.y*0.5f, curPos.z));
				if(tempPos.y <= 0) {
					curPos = new Vector3(curPos.x, LastPosition.y, curPos.z);
				}
				tempPos = Camera.main.WorldToViewportPoint(new Vector3(curPos.x, curPos.y+this.collider.bounds.size.y*0.5f, curPos.z));
				if(tempPos.y >= 1) {
					curPos = new Vector3(curPos.x, LastPosition.y, curPos.z);
				}
				this.transform.position = curPos;

				LastPosition = this.transform.position;
			}
		}
		
		if(isScalUp) {
			fScaleUp_Time+=Time.deltaTime;
			
			// Vector3.Lerp clamps rate to 1, so growth stops at vDestinationScale after
			// ScaleUp_Time seconds. For example, ScalePoint 1 with rate 0.1 and gap 0.5 adds 0.05
			// per axis over 0.5 s.
			float rate = fScaleUp_Time / ScaleUp_Time;
			this.transform.localScale = Vector3.Lerp(vCurrentScale, vDestinationScale, rate);
			// Reaching MaxScale ends the game: dragging and scaling stop, isEnd blocks triggers,
			// and the cloud glides back to CenterPosition.
			if(this.transform.localScale.x>=MaxScale) {
				isTouchEnable = false;
				isScalUp = false;
				isEnd = true;
				
				//[웃는 Facial 보여줌]
				Facial_Smile.SetActive(true);
				
				iTween.MoveTo(this.gameObject, iTween.Hash("position", CenterPosition, "time", 1.0f, "easetype", iTween.EaseType.easeInOutSine));
				StartCoroutine("ClearStage");
			}
			if(rate>=1) {
				vCurrentScale = this.transform.localScale;

				Facial_Idle.SetActive(true);
				
				fScaleUp_Time = 0;
				isScalUp = false;
			}
		}else if(isShining) {
			fShining_Time+=Time.deltaTime;
			// Shining resets this timer on every frame of UFO contact, so the idle face returns
			// 0.3 s after contact ends.
			if(fShining_Time>0.3f) {
				isShining = false;
				Facial_Idle.SetActive(true);
			}
		}
	}

	public void StartGame() {
		isEnd = false;
		this.TouchHandEff.SetActive(true);
	}
	
	IEnumerator ClearStage() {
		yield return new WaitForSeconds(0.5f);
		GM.ClearStage();
		//[공통]
		ClearEff.SetActive(true);
		Sound_ClearEff.Play();
	}
	
	void OnMouseDown() {
		if(!isEnd) {
			TouchHandEff.SetActive(false);
			
			Ray ray;
			RaycastHit hit;
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Dragging starts only if this cloud is the first object the ray hits. Stopping iTween
			// keeps the looping idle path from fighting the drag.
			if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				if(hit.transform.gameObject == this.gameObject) {
					isTouchEnable = true;
					
					scrSpace = Camera.main.WorldToScreenPoint(this.transform.position);
					offset = this.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z));
					
					iTween.Stop(this.gameObject);
				}
			}
		}
	}

	void OnMouseUp() {
		if(isTouchEnable) {
			TouchHandEff.SetActive(true);
			
			isTouchEnable = false;
			
			IdleAction();
		}
	}

	public void RainDrop(float ScalePoint) {
		vCurrentScale = this.transform.localScale;
		// ScalePoint is the drop's remaining size rate, from 0 to 1, so shrunken drops grow the
		// cloud less.
		vDestinationScale = vCurrentScale + new Vector3(ScaleGap, ScaleGap, ScaleGap) * ScalePoint * fRainDropScaleRate;

		//[Facial 컨트롤]
		Facial_Idle.SetActive(false);
		Facial_Shining.SetActive(false);
		Facial_Smile.SetActive(true);

		//[초기화]
		isShining = false;
		isScalUp = true;
		fShining_Time = 0;

		StartCoroutine("ScaleUp");
	}
	
	IEnumerator ScaleUp() {
		yield return new WaitForSeconds(0.3f);
		Sound_ScaleUp.Play();
	}

	public void Shining() {
		// Ignored while growing. OnTriggerStay calls this every frame, so the cloud shrinks by
		// ScaleGap*fShiningScaleRate per second (0.05 with the defaults). Once scale x is at or
		// below MinScale, it snaps to a uniform MinScale.
		if(!isScalUp) {
			fShining_Time = 0;

			Facial_Shining.SetActive(true);
			
			isShining = true;
			
			if(this.transform.localScale.x > MinScale) {
				vCurrentScale = vCurrentScale - new Vector3(1, 1, 1) * ScaleGap * fShiningScaleRate * Time.deltaTime;
			}else {
				vCurrentScale = new Vector3(1, 1, 1) * MinScale;
			}
			
			this.transform.localScale = vCurrentScale;
			vCurrentScale = this.transform.localScale;

			if(!(Sound_Shining.isPlaying)) {
				Sound_Shining.Play();
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "MiniGameItem" && !isEnd) {
			RainDrop(other.gameObject.GetComponent<ep219_c3_1_RainDrop>().CurrentScaleRate);
		}
	}
	
	void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == "UFO" && !isEnd) {
			bool isPlaying = false;
			for(int i=0;i<Fail_CutScenes.Length;i++) {
				if(Fail_CutScenes[i].activeSelf) {
					isPlaying = true;
				}
			}
			// A fail cut scene is shown only when none is active. The first uses index 0, and
			// later ones pick from index 1 upward.
			if(!isPlaying) {
				int sceneIndex;
				if(!isFirstFail) {
					isFirstFail = true;
					sceneIndex = 0;
				}else {
					sceneIndex = Random.Range(1, Fail_CutScenes.Length);
				}
				Fail_CutScenes[sceneIndex].SetActive(true);
			}
			Shining();
		}
	}

	public void IdleAction() {
		iTween.MoveTo(this.gameObject, iTween.Hash("path", idlePathArray, "time", IdlePath_Time, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.easeInOutSine));
	}
}
