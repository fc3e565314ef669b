/*
 * Each mouse-button release while isClickAble is set activates one random ActiveTargets entry, any
 * index from 0 to Length-1. Private toggles flip isClickAble and show or hide touchGuide when it
 * is assigned.
 */
using UnityEngine;

public class RandomActivator : MonoBehaviour {

	public GameObject[] ActiveTargets;

	public bool isClickAble;

	public GameObject touchGuide;
	
	// Use this for initialization
	void Start () {
		isClickAble = true;
	}
	
	// Update is called once per frame
	void Update () {
	    if (Input.GetMouseButtonUp(0) && isClickAble)
		{
			int rndNum = Random.Range(0, ActiveTargets.Length);
			ActiveTargets[rndNum].SetActive(true);
		}
	}

	private void clickEnable() {
		isClickAble = true;
	}

	private void clickDisable() {
		isClickAble = false;
	}
	private void guideOn() {
		if(touchGuide != null) touchGuide.SetActive(true);
	}
	private void guideOff() {
		if(touchGuide != null) touchGuide.SetActive(false);
	}

}
