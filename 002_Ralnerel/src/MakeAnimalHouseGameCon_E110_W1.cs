/*
 * Runs a house-building game: the player touches an animal, then fills its house one item bundle
 * at a time from a sliding item panel, and once every animal is done the finished houses are kept
 * across scene loads and the end scene plays. Update passes touches to UpdateStep01 or
 * UpdateStep02 according to step. ProcessNextAfterSuccessScene runs a coroutine that sequences
 * iTween moves and waits, and the iTween callbacks GameSettingStep02 and DeactivateObjsInItemBack
 * re-enable input and hide used items. animalIndex, houseItemAnswerCnt and loopCnt are shared by
 * all these methods and choose which arrays are in use.
 */
using UnityEngine;
using System.Collections;

public class MakeAnimalHouseGameCon_E110_W1 : SHGameBase {
	public GameObject[] animals;
	public GameObject[] savedHouses;
	public GameObject itemBack;
	public GameObject[] animalHouseItemBundlesArray;

	/// <summary>
	/// Indexed [bundle][item]; each must line up with the matching _UI and Dests arrays, because
	/// UpdateStep02 uses one pair of indexes for all three.
	/// </summary>
	public GameObjArray[] kittyHouseItemBundles;

	public GameObjArray[] parrotHouseItemBundles;
	public GameObjArray[] puppyHouseItemBundles;

	public GameObjArray[] kittyHouseItemBundles_UI;
	public GameObjArray[] parrotHouseItemBundles_UI;
	public GameObjArray[] puppyHouseItemBundles_UI;

	public GameObjArray[] kittyHouseItemDests;
		
	public GameObjArray[] parrotHouseItemDests;
		
	public GameObjArray[] puppyHouseItemDests;
		
	public GameObject[] startScenes;
	public GameObjArray[] choiceScenes;
	public GameObjArray[] explainScenes; 
		
	public GameObject[] successEffArray01;
	public GameObject[] successEffArray02;
		
	public Camera camUI;
	public Transform itemBackDownPos;
	public Transform itemBackUpPos;
	public Transform[] savedHousesDest;
		
	public AudioSource animalChoiceSound;
	public AudioSource[] itemChoiceSounds;
	
	/// <summary>
	/// Point at the kitty, parrot or puppy arrays that SetGameObjArrays picks for the current
	/// animalIndex.
	/// </summary>
	GameObjArray[] houseItemBundles;
	
	GameObjArray[] houseItemBundles_UI;
	
	GameObjArray[] houseItemDests;
		
	/// <summary>
	/// Houses finished so far; indexes startScenes, choiceScenes and clearedAnimalIndexes.
	/// </summary>
	int loopCnt = 0;
	/// <summary>
	/// Bundles already filled for the current house, which is also the index of the bundle now
	/// offered.
	/// </summary>
	int houseItemAnswerCnt = 0;
	/// <summary>
	/// Gets animalIndex at the end of each round; with three animals, the last round reads entries
	/// 0 and 1, both written by then.
	/// </summary>
	int[] clearedAnimalIndexes = new int[3];
	int animalIndex = 0;
	int itemIndex = 0;
	/// <summary>
	/// Chooses which touch handler Update runs: 1 for animals, 2 for items.
	/// </summary>
	int step = 1;

	/// <summary>
	/// Serves both as tween duration and as coroutine wait, so each wait ends as its move finishes.
	/// </summary>
	public float itemBackMoveTime = 1.5f;
		
		// Use this for initialization
		void Start () {
		
			PlayStartScene();
		}
		
		// Update is called once per frame
		void Update () {
		
			if(step == 1)
				UpdateStep01();
			else if(step == 2)
				UpdateStep02();
			// Runs every frame, whatever the step is.
			CheckWaitTime();
		}
		
		void PlayStartScene(){
		// startScenes Play
		
			if(loopCnt != animals.Length-1)
			{
				// Earlier rounds show an intro scene and let the player choose the animal.
				startScenes[loopCnt].SetActive(true);
			}
			else
			{
				// In the last round only one animal is left, so it is chosen without a touch: with
				// cleared indexes 2 and 0 this picks 1.
				for(int i = 0; i < animals.Length; i++){
					if(clearedAnimalIndexes[0] != i && clearedAnimalIndexes[1] != i){
						animalIndex = i;
						SetGameObjArrays();
						choiceScenes[loopCnt].gameObjArray[animalIndex].SetActive(true);
						step = 2;
						break;
					}				
				}
				
				
			}
		}
		
		void UpdateStep01(){
		// choice scene Animals
			if(isTouchEnable && GetTouch(gameCam, out ray) && Physics.Raycast (ray, out hit))
			{
				hitObj = hit.transform.gameObject;
				
				// The animalIndex field is the loop counter itself, so after a miss it equals
				// animals.Length; it only holds a usable value when a match breaks out.
				for(animalIndex = 0 ; animalIndex < animals.Length ; animalIndex++)
				{
					if(hitObj == animals[animalIndex])
					{
						StopScene (waitScenes);
						SetIsTouchDisable(); // 키티터치
						OffInduceEff();
						SetWaitCheckTimeFloatMax();
						// Turning off the collider keeps the same animal from being hit again.
						hitObj.collider.enabled = false;
						animalChoiceSound.Play();

						// 성공 효과
						GameObject successEff01 = successEffArray01[Random.Range(0, successEffArray01.Length)];
						// Puts the effect over the animal: the hit centre goes to screen space
						// through gameCam, then back to world through camUI at the depth the
						// effect prefab already has.
						Vector3 posSuccessEff01 = gameCam.WorldToScreenPoint(hitObj.collider.bounds.center);
						GameObject cloneSuccessEff01 = Instantiate(successEff01, camUI.ScreenToWorldPoint(new Vector3(posSuccessEff01.x, posSuccessEff01.y, camUI.WorldToScreenPoint(successEff01.transform.position).z)), successEff01.transform.rotation) as GameObject;
						cloneSuccessEff01.SetActive(true);
						
						GameObject successEff02 = successEffArray02[Random.Range(0, successEffArray02.Length)];
						Vector3 posSuccessEff02 = gameCam.WorldToScreenPoint(hitObj.collider.bounds.center);
						GameObject cloneSuccessEff02 = Instantiate(successEff02, camUI.ScreenToWorldPoint(new Vector3(posSuccessEff02.x, posSuccessEff02.y, camUI.WorldToScreenPoint(successEff02.transform.position).z)), successEff02.transform.rotation) as GameObject;
						cloneSuccessEff02.SetActive(true);
						////////////
						
						SetGameObjArrays();
						// The arrays must be set before step 2 begins, because UpdateStep02 reads
						// them on the next touch.
						choiceScenes[loopCnt].gameObjArray[animalIndex].SetActive(true);
						step = 2;
						break;
					}
				}
			}
		}
		
		void UpdateStep02(){
		// itemBack Animal house items
			if(isTouchEnable && GetTouch(camUI, out ray) && Physics.Raycast (ray, out hit))
			{
				hitObj = hit.transform.gameObject;
				
				// Only the items of the current bundle (houseItemAnswerCnt) are tested; itemIndex
				// keeps the matched slot for the lines below.
				for(itemIndex = 0 ; itemIndex < houseItemBundles_UI[houseItemAnswerCnt].gameObjArray.Length ; itemIndex++)
				{
						if(hitObj == houseItemBundles_UI[houseItemAnswerCnt].gameObjArray[itemIndex])
						{
						StopScene (waitScenes);
						SetIsTouchDisable(); //ItemBack Touch 안 되게
						OffInduceEff();
						SetWaitCheckTimeFloatMax();
						// The touched panel item is hidden; its scene copy below takes its place.
						hitObj.SetActive(false);
						itemChoiceSounds[Random.Range(0, itemChoiceSounds.Length)].Play();
						
						//성공 이펙트//
						GameObject successEff01 = successEffArray01[Random.Range(0, successEffArray01.Length)];
						// The item is already on camUI, so the round trip only swaps in the effect
						// prefab's depth.
						Vector3 posSuccessEff01 = camUI.WorldToScreenPoint(hitObj.transform.position);
						GameObject cloneSuccessEff01 = Instantiate(successEff01, camUI.ScreenToWorldPoint(new Vector3(posSuccessEff01.x, posSuccessEff01.y, camUI.WorldToScreenPoint(successEff01.transform.position).z)), successEff01.transform.rotation) as GameObject;
						cloneSuccessEff01.SetActive(true);
						
						GameObject successEff02 = successEffArray02[Random.Range(0, successEffArray02.Length)];
						Vector3 posSuccessEff02 = camUI.WorldToScreenPoint(hitObj.transform.position);
						GameObject cloneSuccessEff02 = Instantiate(successEff02, camUI.ScreenToWorldPoint(new Vector3(posSuccessEff02.x, posSuccessEff02.y, camUI.WorldToScreenPoint(successEff02.transform.position).z)), successEff02.transform.rotation) as GameObject;
						cloneSuccessEff02.SetActive(true);
						
						// The saved house must hold a child named exactly like the touched item;
						// switching that child on records the choice in the saved house.
						savedHouses[animalIndex].transform.FindChild(hitObj.name).gameObject.SetActive(true);
						// The scene copy at the same [bundle][item] slot is shown and flown to its
						// destination in 1.5 seconds.
						houseItemBundles[houseItemAnswerCnt].gameObjArray[itemIndex].SetActive(true);
						iTween.MoveTo(houseItemBundles[houseItemAnswerCnt].gameObjArray[itemIndex], iTween.Hash("position", houseItemDests[houseItemAnswerCnt].gameObjArray[itemIndex].transform.position, "time", 1.5f));
						// Counted before the success scene plays, so the coroutine sees the new
						// total and houseItemAnswerCnt-1 is the bundle just used.
						houseItemAnswerCnt++;
						PlayRandomScene(successScenes);
						break;
						}
				}
			}
		}

		void ProcessNextAfterSuccessScene()	{
			// Started by string name, so StopCoroutine with the same name can stop it.
			StartCoroutine("ProcessNextAfterSuccessSceneCoroutine");
		}

		IEnumerator ProcessNextAfterSuccessSceneCoroutine(){
			// Example with three bundles: after answers one and two this branch runs and offers
			// bundles 1 and 2; after the third the count equals Length and the house is finished.
			if(houseItemAnswerCnt != houseItemBundles.Length){		//di로 성공하다가 최종 성공을 못한 상태(만들지못한 상태)는 넘어가지 않는다.
				// Lowers the panel; the used bundle's items are hidden only when that move
				// completes.
				MoveDownItemBack(houseItemAnswerCnt-1);
				yield return new WaitForSeconds(itemBackMoveTime);
				yield return null;
				MoveUpItemBack();
			}else{								//집 완성 했을때
				
				MoveDownItemBack(houseItemAnswerCnt-1);
				// Recorded before loopCnt advances, since loopCnt is the slot.
				clearedAnimalIndexes[loopCnt] = animalIndex;
				loopCnt = loopCnt + 1;				//3마리의 집  full 이 되면 종료 화면으로	
				// Resets the count so the next house starts at its first bundle.
				houseItemAnswerCnt = 0;
				if(loopCnt == animals.Length){
					// DontDestroyOnLoad only works on root objects, so each saved house is
					// detached from its parent first.
					for(int i = 0; i< savedHouses.Length; i++){
						savedHouses[i].transform.parent = null;
						DontDestroyOnLoad(savedHouses[i]);
					}
					yield return new WaitForSeconds(itemBackMoveTime);
					yield return null;
					MoveDownSavedHouse();
					yield return new WaitForSeconds(itemBackMoveTime);
					yield return null;
					PlayEndScene();
				}
				else
				{
					// Step returns to 1 here, but UpdateStep01 also needs isTouchEnable, which
					// UpdateStep02 switched off before this point.
					step = 1;
					yield return new WaitForSeconds(itemBackMoveTime);
					yield return null;
					MoveDownSavedHouse();
					yield return new WaitForSeconds(itemBackMoveTime);
					yield return null;
					// PlayStartScene then shows the next intro or picks the last animal itself.
					PlayStartScene();
				}				
			}
		}
		//////////////////////////////////////////////
	
		void MoveDownSavedHouse(){
		// savedHouses move down
			savedHouses[animalIndex].SetActive(true);
			// Swaps the scene bundle set for the saved house, which then slides to its
			// destination.
			animalHouseItemBundlesArray[animalIndex].SetActive(false);
			iTween.MoveTo(savedHouses[animalIndex], iTween.Hash("position", savedHousesDest[animalIndex].position, "time", itemBackMoveTime));
		}
		
		void SetGameObjArrays()
		{
		// Animal House Bundles Setting
			switch(animalIndex){
			// Index 0 selects the kitty arrays, 1 parrot, 2 puppy; any other value leaves the
			// previous arrays in place.
			case 0:
				houseItemBundles = kittyHouseItemBundles;
			
				houseItemBundles_UI = kittyHouseItemBundles_UI;
				
				houseItemDests = kittyHouseItemDests;
				break;
			case 1:
				houseItemBundles = parrotHouseItemBundles;
				
				houseItemBundles_UI = parrotHouseItemBundles_UI;
				
				houseItemDests = parrotHouseItemDests;
				break;
			case 2:
				houseItemBundles = puppyHouseItemBundles;
				
				houseItemBundles_UI = puppyHouseItemBundles_UI;
				
				houseItemDests = puppyHouseItemDests;
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Re-enables touch, restarts the wait timer and turns the induce effect on;
		/// GameSettingStep02 does the same.
		/// </summary>
		void GameSettingStep01(){
			SetIsTouchEnable();
			SetWaitCheckTimeNow();
			OnInduceEff();
		}
		
		/// <summary>
		/// Invoked by name as MoveUpItemBack's iTween oncomplete, so input returns only once the
		/// panel is up.
		/// </summary>
		void GameSettingStep02(){
			//GameSetting
			//Player 입력 진행
			SetIsTouchEnable();
			SetWaitCheckTimeNow();
			OnInduceEff();
		}
		
		void MoveUpItemBack(){
			// houseItemAnswerCnt already names the next bundle here, so its items and explain
			// scene are shown before the panel rises.
			ActivateObjsInItemBack(houseItemAnswerCnt);
			explainScenes[animalIndex].gameObjArray[houseItemAnswerCnt].SetActive(true);
			iTween.MoveTo(itemBack, iTween.Hash("position", itemBackUpPos.position, "time", itemBackMoveTime, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "GameSettingStep02", "oncompletetarget", this.gameObject));
		}
		
		
		void MoveDownItemBack(int index){
			// index goes to DeactivateObjsInItemBack as oncompleteparams, so the used bundle is
			// hidden only after the panel is down.
			iTween.MoveTo(itemBack, iTween.Hash("position", itemBackDownPos.position, "time", itemBackMoveTime,"easetype", iTween.EaseType.easeInOutSine, "oncomplete", "DeactivateObjsInItemBack", "oncompleteparams", index, "oncompletetarget", this.gameObject));
		
		}
		
		void ActivateObjsInItemBack(int index){
			for(int i = 0; i < houseItemBundles_UI[index].gameObjArray.Length; i++){
				houseItemBundles_UI[index].gameObjArray[i].SetActive(true);
			}			
		}
		
		void DeactivateObjsInItemBack(int index){
			for(int i = 0; i < houseItemBundles_UI[index].gameObjArray.Length; i++){
				houseItemBundles_UI[index].gameObjArray[i].SetActive(false);
			}			
		}
		
		
	
		void PlayEndScene(){
			// Deactivating this object stops its Update and any coroutine running on it.
			endScene.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
