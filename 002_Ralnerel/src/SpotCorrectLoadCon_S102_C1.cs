/*
 * Runs rounds of a find-the-answer game. Each round, SettingGameItems puts answerItem in a random
 * slot of itemsTransform, fills the other slots with distinct wrong items and resets the
 * characters; ShowItemArray and TouchEnable then open the round. A tap on the answer plays its
 * slot's action item, or endActionItem on round gamePlayNum. A wrong item plays the fail item for
 * its slot, and GameRestart sets up the next round.
 */
using UnityEngine;

public class SpotCorrectLoadCon_S102_C1 : MonoBehaviour {
	
	public GameObject[] gameCharacters;
	public Transform[] gameCharactersOriginPos;
	
	public GameObject answerItem;
	public GameObject[] wrongItems;
	public Transform[] itemsTransform;
	public GameObject[] actionItems;
	public GameObject[] failActionItems;
	public GameObject[] startActionItems;
	public GameObject[] effActionItems;
	public GameObject endActionItem;
	
	public GameObject[] introCutScenes;
	public int gamePlayNum;
	
	
	private bool isEnableTouch = true;
	private int answerIndex;
	private int arrayIndex;
	/// <summary>
	/// Counts the rounds set up, starting at 1 after Start, and also indexes introCutScenes.
	/// </summary>
	private int gamePlayCnt;
	private GameObject[] itemArray;
	
	public Camera cam;
	// Use this for initialization
	void Start () {
		itemArray = new GameObject[itemsTransform.Length];
		isEnableTouch = false;

		SettingGameItems();
		
		startActionItems[0].SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0) && isEnableTouch)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				if(Time.timeScale==0)
				{	return;		}
				
				// Touch closes on any hit, so one round takes one answer; a hit on neither the
				// answer nor a slot item opens it again below.
				isEnableTouch = false;
				

				if(hit.transform.gameObject == answerItem)
				{
					gameObject.SendMessage("TwinkleStop", SendMessageOptions.RequireReceiver);
					
					// gamePlayCnt is the current round's number, so equality means this is the
					// last round.
					if(gamePlayNum == gamePlayCnt)
					{	endActionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);	return;		}
					
					actionItems[answerIndex].SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
				}
				else
				{
					for(int i =0; i < itemArray.Length; i++)
					{
						if(hit.transform.gameObject == itemArray[i])
						{
							gameObject.SendMessage("TwinkleStop", SendMessageOptions.RequireReceiver);
							failActionItems[i].SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
							return;
						}
					}
					
					isEnableTouch = true;
				}
			}
		}
	}
	
	void SettingGameItems(){
		
		//** 초기화
		gamePlayCnt++;
		answerItem.SetActive(false);
		for(int i = 0; i < wrongItems.Length; i++)
		{
			wrongItems[i].SetActive(false);
		}
		
		// The answer slot is picked at random. Wrong items are drawn without repetition, so each
		// wrong object fills at most one slot.
		answerIndex = Random.Range(0,itemArray.Length);
		itemArray[answerIndex] = answerItem;
		
		itemArray[answerIndex].transform.position = itemsTransform[answerIndex].position; 
		
		int wrongCnt = 0;
		for(int i =0; i < itemArray.Length; i++)
		{
			if(i != answerIndex)
			{
				// This is a partial shuffle: r picks from the not-yet-used tail, and swapping it
				// to position wrongCnt keeps used items at the front. Example: with 4 slots and
				// answerIndex 2, slots 0, 1 and 3 get the first three items after their swaps.
				// wrongItems needs at least one entry fewer than there are slots.
				int r = Random.Range(wrongCnt, wrongItems.Length);
				GameObject tmp = wrongItems[wrongCnt];
				wrongItems[wrongCnt] = wrongItems[r];
				wrongItems[r] = tmp;
				itemArray[i] = wrongItems[wrongCnt++];	
				itemArray[i].transform.position = itemsTransform[i].position;
			}
		}
		
		for(int i =0; i < gameCharacters.Length; i++)
		{
			gameCharacters[i].transform.position = gameCharactersOriginPos[i].position;
		}
	}
	
	void ShowItemArray(){
		for(int i =0; i < itemArray.Length; i++)
		{
			itemArray[i].SetActive(true);
		}
	}
	
	void PlayIntroCutSceneInSequence(){
		if(introCutScenes[gamePlayCnt])
		{
			introCutScenes[gamePlayCnt].SetActive(true);
		}
	}
	
	void EffActionStart(){
		effActionItems[answerIndex].SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
	}
	
	void GameRestart(){
		isEnableTouch = false;
		SettingGameItems();
		
		startActionItems[1].SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
	}
	
	void TouchEnable(){
		isEnableTouch = true;
		gameObject.SendMessage("TwinkleStart", SendMessageOptions.RequireReceiver);
	}
		
}
