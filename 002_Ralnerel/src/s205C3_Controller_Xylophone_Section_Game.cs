/*
 * Drives a xylophone play-along. PlayMusic starts a section's audio and a repeating beat (BPM_)
 * that walks through playKeyIndex, where -1 marks a rest at the end of each eight-entry phrase. In
 * section mode the game switches to touch mode once the clip ends. The player must then hit keys
 * in playKeyIndex order; each correct hit advances eventCount and lights the next guide, and
 * clearing a section fires its end item and the next guide item. In auto mode the guide lights
 * keys on the beat, every touch plays and makes an effect, and play stops when the audio ends.
 */
using UnityEngine;

public class s205C3_Controller_Xylophone_Section_Game : MonoBehaviour
{
	public GameObject[] checkItem;
	public AudioSource[] sound_section;
	public GameObject[] guideActionItem;
	public GameObject[] startActionItem;
	public float waitDelayTime = 10f;
	public float startBPMDelay = 0.001f;
	public bool bSectionMode = true;
	public int sectionCount = 8;
	/// <summary>
	/// Key indices into checkItem for the whole tune, in six phrases of eight. A -1 is a rest: the
	/// beat shows no key for it and the player's progress jumps over it.
	/// </summary>
	int[] playKeyIndex = {
		0, 0, 4, 4, 5, 5, 4, -1,
		3, 3, 2, 2, 1, 1, 0, -1,
		4, 4, 3, 3, 2, 2, 1, -1,
		4, 4, 3, 3, 2, 2, 1, -1,
		0, 0, 4, 4, 5, 5, 4, -1,
		3, 3, 2, 2, 1, 1, 0, -1
	};
	public GameObject[] effect_guide;
	public GameObject[] endActionItem;
	public GameObject waitActionItem;
	public Camera cam;
	public Camera ui_cam;
	public GameObject[] effect_touch;
	private GameObject effectClone;

	bool bActionStart = false;
	
	bool bMusicPlay = false;

	
	bool bTouchMode = false;

	float startTime;
	float curTime;
	float limitTime;
	int playSectionIndex;

	int curKeyIndex;
	int curSectionIndex;
	
	
	// Use this for initialization
	void Start ()
	{
		if (!bSectionMode) {
			// Outside section mode the whole tune is one section, so sectionCount becomes 48 and
			// the modulo checks fire only at the tune's end.
			sectionCount = playKeyIndex.Length;
		}

		

		limitTime = waitDelayTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// 시작하면 시작
		if (!bActionStart) return;

		if (bSectionMode) {
			// 구간 모드에서는 음원이 끝나면 터치모드로 전환
			if (bMusicPlay && !sound_section[playSectionIndex].isPlaying) {
				bMusicPlay = false;
				bTouchMode = true;
				// Stops the beat so the guides stop advancing while the player repeats the
				// section. The idle timer then restarts and the section's start item is triggered.
				CancelInvoke();
					
				limitTime = waitDelayTime;
				startActionItem[playSectionIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		} else {
			// 자동모드
			if (bMusicPlay && !sound_section[playSectionIndex].isPlaying) {
				bMusicPlay = false;
				bTouchMode = false;
				CancelInvoke();

				// Auto mode stops play when the audio ends, however far the player got.
				bActionStart = false;
				
				endActionItem[playSectionIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}

		}

		if (bTouchMode) {
			// Idle timer. If no correct key resets limitTime for waitDelayTime seconds, the wait
			// item fires and the timer restarts, so the prompt repeats at that interval.
			limitTime -= Time.deltaTime;
			if(limitTime < 0) {
				limitTime = waitDelayTime;
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}

			// 터치모드에서는 건반에 터지면 체크해서 소리를 냄
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android )
			{
				if(Input.touchCount > 0)
				{
					// Began and Moved both count, so dragging a finger across the keys plays each
					// one. curKeyObj stops a key from repeating while the finger stays on it.
					if(Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)	// 모바일
					{
						ray = cam.ScreenPointToRay ( Input.touches[0].position );
						if (Physics.Raycast(ray,out hit,100f) )
						{
							
							// A time scale of 0 means the game is paused, so input is ignored.
							if(Time.timeScale == 0)
								return;
							
							CheckProcess(hit);
						}
					}
					else
					{	
						curKeyObj = null;
					}
				}
			}
			else
			{
				if(Input.GetMouseButton(0))		// 마우스
				{
					ray = cam.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast(ray,out hit,1000f))
					{
						
						if(Time.timeScale == 0)
							return;
						
						
						CheckProcess(hit);
					}
				}
				else
				{	
					curKeyObj = null;
				}
			}
		}
		
	}
	/// <summary>
	/// The last key handled. A hit on the same key is ignored until the press ends or moves to
	/// another key.
	/// </summary>
	GameObject curKeyObj;
	
	Ray ray;		// Mouse Click Ray
	RaycastHit hit;	// Mouse Click Ray hits
	/// <summary>
	/// The position in playKeyIndex of the next key the player must hit. It never rests on a -1
	/// because the skip logic below jumps past rests.
	/// </summary>
	int eventCount;
	void CheckProcess (RaycastHit hit)
	{
		if (hit.transform.gameObject.tag == "CollisionBox") {

			if (curKeyObj != hit.transform.gameObject) {

				// Every new key under the pointer plays its sound and shows its press image,
				// whether or not it is the expected key.
				hit.transform.gameObject.GetComponent<s205C3_Xylophone_Key_CheckItem>().SetSuccess(true);

				// 자동 모드에서는 터치할 때마다 이팩트
				if (!bSectionMode) {
					int index = Random.Range(0, effect_touch.Length);
					Vector3 pos = ui_cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -ui_cam.transform.position.z));
					Vector3 clonePos = new Vector3(pos.x, pos.y, effect_touch[index].transform.position.z);
					effectClone = Instantiate(effect_touch[index], clonePos, new Quaternion(0, 0, 0, 0)) as GameObject;
					effectClone.SetActive(true);	
				}

				// The hit counts as correct only if it is the key expected at eventCount.
				if (hit.transform.gameObject == checkItem[playKeyIndex[eventCount]]) {

					if (bSectionMode) {
						int index = Random.Range(0, effect_touch.Length);
						Vector3 pos = ui_cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -ui_cam.transform.position.z));
						Vector3 clonePos = new Vector3(pos.x, pos.y, effect_touch[index].transform.position.z);
						effectClone = Instantiate(effect_touch[index], clonePos, new Quaternion(0, 0, 0, 0)) as GameObject;
						effectClone.SetActive(true);	
					}

					hit.transform.gameObject.GetComponent<s205C3_Xylophone_Key_CheckItem>().SetSuccess(true);
					
					limitTime = waitDelayTime;
					
					// Skips a following rest. At eventCount 6 (key 4, followed by -1) the next
					// expected entry is 8. Reading eventCount+1 relies on every phrase ending with
					// -1.
					if (playKeyIndex[eventCount+1] < 0) {
						eventCount += 2;
					} else {
						eventCount++;
					}
					
					// 구간이 끝나면 다음 구간으로
					if ( (bSectionMode && eventCount % sectionCount == 0) || (!bSectionMode && eventCount % playKeyIndex.Length == 0 )) {						
						// 현재 구간 클리어
						endActionItem[playSectionIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						
						// 다음 구간 시작
						playSectionIndex++;
						// With sectionCount 8 the section check fires at eventCount 8, 16 and so
						// on. The next section's guide item then starts, or play stops after the
						// last sound section.
						if(playSectionIndex < sound_section.Length) {
							ActionStart();
						} else {
							bActionStart = false;
						}
					} else {
						// 다음 키 표시
						if (bSectionMode) SetGuide();
					}
				}
			}
			curKeyObj = hit.transform.gameObject;
		}
	}



	void InvokeBPM() {
		// The repeat is cancelled by BPM_ itself at the end of each section, or by Update when the
		// clip ends.
		InvokeRepeating("BPM_", startBPMDelay, 0.6012626f);
	}

	// Repeat
	void BPM_() {
		int type = -1;
		if (bSectionMode) {
			
			// In section mode only the current beat's key shows its guide effect. A rest (type -1)
			// turns every guide off.
			if (playKeyIndex[curKeyIndex] >= 0) {
				type = playKeyIndex[curKeyIndex];
				
				// Shows the press image without playing the sound.
				checkItem[type].GetComponent<s205C3_Xylophone_Key_CheckItem>().SetSuccess(false);
			}

			for (int i=0; i<effect_guide.Length; i++) {
				if (type == i) {
					effect_guide[i].SetActive(true);
				} else {
					effect_guide[i].SetActive(false);
				}	
			}
		} else {
			// 자동모드에서는 가이드를 자동으로 보여줌
			if (playKeyIndex[curKeyIndex] >= 0) {

				type = playKeyIndex[curKeyIndex];

				checkItem[type].GetComponent<s205C3_Xylophone_Key_CheckItem>().SetGuideAuto();			
			}
		}

		
		curKeyIndex++;


		// After sectionCount beats (8 in section mode) the beat stops itself. curKeyIndex keeps
		// counting, so the next PlayMusic continues from the following phrase.
		if (curKeyIndex % sectionCount == 0 ) {		
			curSectionIndex++;

			CancelInvoke();
		}
	
	}

	void ActionStart() {
		guideActionItem[playSectionIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void PlayMusic() {
		// Section mode waits for the clip to end before taking touch input; auto mode takes touch
		// input while the music plays.
		bActionStart = true;

		if (bSectionMode) {
			bTouchMode = false;
		} else {
			bTouchMode = true;
		}

		startTime = Time.time;
		sound_section[playSectionIndex].Play ();
		bMusicPlay = true;

		InvokeBPM();
	}

	void SetGuide() {
		// Lights the guide for the next expected key. eventCount has already moved past any rest.
		checkItem[playKeyIndex[eventCount]].GetComponent<s205C3_Xylophone_Key_CheckItem>().SetGuide();
	}
}
