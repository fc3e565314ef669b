/*
 * Pulses a group of items in size, with an optional looping sound, on TwinkleStart and stops them
 * on TwinkleStop. Start saves each item's scale so TwinkleStop can restore active items, unless
 * ScaleFix was received, in which case the tweens just stop. After PlayDisable neither method
 * touches the items, though TwinkleStop still stops the sound.
 */
using UnityEngine;

public class twinkleMakeItem_115c2 : MonoBehaviour {
	public GameObject[] twinkleItems;
	public float scaleValue;
	public float scaleTime;
	public AudioSource soundEff;
	
	private Vector3[] itemsOriginScaleArray;
	private bool bScaleFix;
	private bool bPlay = true;
	
	void Start () {
		// 기본 크기 보정을 위해 저장
		itemsOriginScaleArray = new Vector3[twinkleItems.Length];
		for(int i=0; i<twinkleItems.Length; i++){
			itemsOriginScaleArray[i] = twinkleItems[i].transform.localScale;
		}
	}
	
	void Update () {
	}
	
	public void TwinkleStart(){
		if(bPlay == true){
			for(int i=0; i<twinkleItems.Length; i++){
				if(twinkleItems[i].activeSelf == true){
					// PingPong scales each active item by scaleValue and back over scaleTime,
					// repeating until stopped.
					iTween.ScaleBy(twinkleItems[i], iTween.Hash("x",scaleValue, "y",scaleValue, "z",scaleValue, "Time",scaleTime, "LoopType","PingPong"));
				}
			}
			if(soundEff){
				soundEff.loop = true;
				soundEff.Play();
			}
		}
	}
	
	public void TwinkleStop(){
		if(bPlay == true){
			if(bScaleFix == false){	// 원본 크기 보존하여 돌아오기
				for(int i=0; i<twinkleItems.Length; i++){
					if(twinkleItems[i].activeSelf == true){
						iTween.Stop(twinkleItems[i]);
						twinkleItems[i].transform.localScale = itemsOriginScaleArray[i];
					}
				}
			}
			else{	// 크기 그대로에 유지
				for(int i=0; i<twinkleItems.Length; i++){
					iTween.Stop(twinkleItems[i]);
				}
			}		
		}
		if(soundEff){
			soundEff.Stop();
		}
	}
	
	void PlayEnable(){
		bPlay = true;
	}
	
	void PlayDisable(){
		bPlay = false;
	}
	
	void ScaleFix(){
		bScaleFix = true;
	}
}
