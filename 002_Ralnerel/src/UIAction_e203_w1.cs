/*
 * Plays a guide's four touch effects. ActionStart shows them in turn and then calls ActiveMouse,
 * while EnabelTouchEffect flashes one effect for 1 s without that hand-off.
 */
using UnityEngine;
using System.Collections;

public class UIAction_e203_w1 : MonoBehaviour {

	public GameController_e203_w1 GameController;
	public GameObject[] Effect;
	public GameObject[] EffectSub;

	private readonly int MAX_COUNT = 4;				//이펙트 활성화 시킬 총 갯수..

	void Start()
	{
		GameController = GameObject.Find("GameController").GetComponent<GameController_e203_w1>();
	}

	void Update () {
	}

	public void EnabelTouchEffect(int index)
	{
		Effect[index].SetActive(true);
		StartCoroutine(InActiveEffect(index, false));
	}

	public void ActionStart()
	{
		for(int i=0; i<MAX_COUNT; i++)
		{
			StartCoroutine(ActiveEffect(i));
		}
	}

	IEnumerator ActiveEffect(int index)
	{
		// Effects appear at 0.8, 1.6, 2.4 and 3.2 s and hide 1 s later, so ActiveMouse runs at 4.2
		// s.
		yield return new WaitForSeconds(0.8f*(index+1));
		Effect[index].SetActive(true);
		StartCoroutine(InActiveEffect(index, true));
	}

	IEnumerator InActiveEffect(int index, bool IsFirstGuide)
	{
		yield return new WaitForSeconds(1f);
		Effect[index].SetActive(false);

		//첫가이드가 끝나면 망이 나오게 한다.
		if(IsFirstGuide && index == MAX_COUNT-1)
		{
			GameController.ActiveMouse();
		}
	}
}
