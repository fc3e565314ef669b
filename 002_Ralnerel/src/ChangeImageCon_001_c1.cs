/*
 * Runs splashImage as a timed sequence. ActionStart restarts it at the first image. Each
 * splashTime step turns on the current image and hides every later one, so earlier images stay
 * visible until ActionStop halts the sequence and can hide them all.
 */
using UnityEngine;
using System.Collections;

public class ChangeImageCon_001_c1 : MonoBehaviour {
	
	public GameObject[] splashImage;
	
	public float splashTime = 1f;
	int curState;
	
	public bool InvisibleImageAfterAction = true;
	
	// Use this for initialization
	void Start () {
		curState = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ActionStart() {
		// Arrays with zero or one image are ignored.
		if(splashImage.Length <= 1){
			return;
		}
		
		curState = 0;
		
		StartCoroutine("SplashAction");
	}
	
	void ActionStop() {
		if(splashImage.Length <= 1){
			return;
		}
		
		StopCoroutine("SplashAction");
		
		if(InvisibleImageAfterAction){
			for(int i=0; i<splashImage.Length; i++){
				splashImage[i].SetActive(false);
			}
		}
	}
	
	IEnumerator SplashAction() {
		while(curState < splashImage.Length){
			
			int i=curState+1;
			while(i < splashImage.Length){
				splashImage[i].SetActive(false);
				i++;
			}
			
			splashImage[curState].SetActive(true);	
			curState++;
			
			yield return new WaitForSeconds(splashTime);
		}
	}
}
