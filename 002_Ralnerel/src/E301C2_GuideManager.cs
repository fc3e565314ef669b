/*
 * Shows guide content for the chosen items. GuideStart fires the start action object and opens the
 * book actor; GuideStop fires the stop action object. AutoGuideStart moves through the rooms in
 * order: kitchen, living room, bedroom, bathroom. For each room it turns on the guide for the
 * chosen item. From the fifth call on, it turns on gameStartScene instead.
 */
using UnityEngine;

public class E301C2_GuideManager : MonoBehaviour {

	public E301C2_RandomItemIndex randomItemIndex;

	public ActorChar book;
	public GameObject guideStartActionItem;
	public GameObject guideStopActionItem;
	
	public GameObject[] kitchenGuide;
	public GameObject[] livingroomGuide;
	public GameObject[] bedroomGuide;
	public GameObject[] bathroomGuide;
	
	public GameObject gameStartScene;
	public AudioSource bookOpenSound,bookCloseSound;

	int playIndex;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void AutoGuideStart()
	{
		// playIndex only goes up, so each call shows the next room. The guide arrays are indexed
		// by the item chosen in randomItemIndex.
		switch(playIndex)
		{
		case 0:
			kitchenGuide[randomItemIndex.GetItemIndexOf(playIndex)].SetActive(true);
			break;
		case 1:
			livingroomGuide[randomItemIndex.GetItemIndexOf(playIndex)].SetActive(true);
			break;
		case 2:
			bedroomGuide[randomItemIndex.GetItemIndexOf(playIndex)].SetActive(true);
			break;
		case 3:
			bathroomGuide[randomItemIndex.GetItemIndexOf(playIndex)].SetActive(true);
			break;
		default:
			gameStartScene.SetActive(true);
			break;
		}

		playIndex ++;
	}

	void GuideStart()
	{
		guideStartActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		book.UniqueAction("Open", 1);
	}

	void GuideStop()
	{
		guideStopActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
}
