using UnityEngine;

public class Mic_WithData : MonoBehaviour {
		
	public GameObject[] signal; // 신호 배열		

	int iter; // 신호 제어용 인덱스
	
	// Use this for initialization
	void Start () {	
		iter = 0; 			
	}
		
	void Update () {
		
	}
	
	void OnEnable() {
		
		// This guard stops re-enabling from stacking extra 0.5-second repeats.
		if(!IsInvoking("AnimationSignal"))
				InvokeRepeating("AnimationSignal", 0, 0.5f); // 0.5초 마다 번갈아가며 배열의 signal 을 On
	}
	
	// signal 을 번갈아 가며 생성,소멸시킴
	void AnimationSignal() {
		
		// The index alternates 1, 0, 1..., so signal needs at least two entries.
		if (++iter >=2) {
			iter = 0;
		}
		
		signal[iter].SetActive(true);
		signal[1-iter].SetActive(false);	
	}	
}
