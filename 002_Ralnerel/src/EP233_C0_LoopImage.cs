/*
 * Cycles through ImageObj, keeping only the image at ImageIndex active and moving to the next one
 * every ChangeTimeGap seconds. StartLoopImage resets the index and both timers and turns looping
 * on, Update advances the images while the loop is on, and StopLoopImage turns it off once
 * LoopTime seconds have passed.
 */
using UnityEngine;

public class EP233_C0_LoopImage : MonoBehaviour {

	#region Variable

	public GameObject[] ImageObj;
	
	private int ImageIndex;

	// Loop On, Off
	private bool 	isLoop;

	// Image Change Time GAP
	public float 	ChangeTimeGap = 1.0f;
	
	private float 	CheckChangeTime = 0f;
	
	// Loop Time
	public float 	LoopTime = 10.0f;
	
	private float 	CheckLoopTime = 0f;

	#endregion


	#region Main

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isLoop) {
			CheckLoopTime += Time.deltaTime;
			if (CheckLoopTime >= LoopTime) {
				// 마지막 이미지가 반복되지 않도록 중간에 이미지 Check를 멈춘다.
				StopLoopImage ();
			}
			CheckChangeTime += Time.deltaTime;
			if (CheckChangeTime >= ChangeTimeGap) {
				CheckChangeTime = 0;
				ChangeImage();
			}
		}
	}

	#endregion


	#region 이미지 루프

	public void StartLoopImage () {
		SetImage();
		isLoop = true;
		ImageIndex = 0;
		CheckLoopTime = 0f;
		CheckChangeTime = 0f;
	}
	
	public void StopLoopImage () {
		isLoop = false;
		CheckLoopTime = 0f;
	}

	#endregion


	#region 이미지 변경

	private void ChangeImage () {
		ImageIndex++;
		// Wraps back to the first image, so with three images the order is 0, 1, 2, 0, 1 and so
		// on.
		if (ImageIndex >= ImageObj.Length) {
			ImageIndex = 0;
		}
		SetImage();
	}

	#endregion

	#region Set Image

	private void SetImage () {
		for (int i=0; i<ImageObj.Length; i++) {
			if (i == ImageIndex) {
				ImageObj[i].SetActive(true);
			} else {
				ImageObj[i].SetActive(false);
			}
		}
	}

	#endregion
}
