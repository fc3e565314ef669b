/*
 * Models a plant's moisture as a state from DRY (0) to FRESH (2), starting at DRY, and acts only
 * while the shared bPlaying flag is set. Without water the state drops one step every
 * stepDownDelayTime seconds; during a shower it rises one step every stepUpDelayTime. Reaching
 * FRESH reports SuccessStep to the controller and leaving it reports FailStep. Half a second after
 * each change, the matching child image is shown.
 */
using UnityEngine;
using System.Collections;

public class s206C1_Vegetable : MonoBehaviour
{

	public GameObject[] vegetable;

	public GameObject controller;
	public GameObject successActionItem;
	public GameObject successEffect;
	public GameObject failEffect;

	int DRY = 0;
	int DROOP = 1;
	public int totalState = 3;
	int FRESH = 2;
	
	int state;
	
	bool bCheckStart = false;
	bool bWatering = false;
	
	public float stepDownDelayTime;
	public float stepUpDelayTime;
	
	float downLimitTime;
	float upLimitTime;
	
	// Use this for initialization
	void Start ()
	{
		downLimitTime = stepDownDelayTime;
		upLimitTime = stepUpDelayTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!S206C1_GameController.bPlaying)
			return;

		if (!bWatering) {
			// 식물의 상태가 0 = 시듦이 아니라면 X초마다 상태를 감소
			if (state > DRY) {
				downLimitTime -= Time.deltaTime;
				if (downLimitTime < 0) {
					
					downLimitTime = stepDownDelayTime;
					state--;

					failEffect.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

					// 싱싱한 상태에서 떨어질 경우 컨트롤러에게 상태를 감소시킴
					// 전체 - 2
					if (state == (totalState-2)) {
						// With totalState 3 this fires when the state falls from 2 to 1.
						controller.SendMessage("FailStep", SendMessageOptions.DontRequireReceiver);
					}
					
					StartCoroutine("ChangeState");
				}
			}
		} else {
			// 물을 주는 중이면 X초마다 상태를 증가
			if (state < FRESH)
			{
				upLimitTime -= Time.deltaTime;
				if (upLimitTime < 0) {
					upLimitTime = stepUpDelayTime;
					state++;
					successEffect.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
					successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

					// 싱싱한 상태가 되면 컨트롤러에게 상태를 증가시킴
					// 전체 - 1
					if (state == (totalState-1)) {
						// With totalState 3 this fires when the state rises from 1 to 2.
						controller.SendMessage("SuccessStep", SendMessageOptions.DontRequireReceiver);
					}
					StartCoroutine("ChangeState");
				}
			}
		}
	}
	
	void StartShower()
	{
		// Resetting the drying timer means a full stepDownDelayTime passes after watering stops
		// before the first drop.
		downLimitTime = stepDownDelayTime;
		bWatering = true;
	}

	void StopShower() {
		bWatering = false;
	}
	IEnumerator ChangeState()
	{
		yield return new WaitForSeconds(0.5f);
		for (int i=0; i<vegetable.Length; i++) {

			int index = 0;
			foreach(Transform child in vegetable[i].transform) {
				// Within each plant object only the child whose position matches state stays
				// active, so state 1 shows the second child.
				if (index == state) {
					child.gameObject.SetActive(true);
				} else {
					child.gameObject.SetActive(false);
				}
				index++;
			}			
		}

	}
}
