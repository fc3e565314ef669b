/*
 * Runs a tap-to-steer driving game. A tapped acorn sends the car sliding to that acorn's x
 * position. The car's collider reports hits back through OccurCollision, where acorns are
 * collected and barricades or mud trigger a reaction. Acorns and a barricade are spawned on each
 * background segment and respawned whenever BGLoop reports a new farthest segment. Each round's
 * acorn target, item panel and start cut scene are chosen through a shuffled index table, which
 * loopCnt advances after each completed round. A five second idle timer in checkTime brings back
 * the waiting cut scene and touch hint, and taps and collisions restart it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RacingGameCon_116_C1 : MonoBehaviour
{
	/// <summary>
	/// Used only as indexes into characters, so the order must match that array.
	/// </summary>
	enum Characters_116_C1 {Pritevio, Boots, Tico, Swiper};
	/// <summary>
	/// Used as indexes into soundEffs, so the order must match that array.
	/// </summary>
	enum SoundEffs_116_C1 {AcornGetSound, AcornUpSound, AcornDownSound, AcornIntoCarSound, AcornTouchSound, BlockedSound, MudSplashSound, EngineSound};

	public GameObject ticoCar;	
	public GameObject[] characters;
	public GameObject bgLoopItem;
	public GameObject[] barricates;
	public GameObject acorn;
	public GameObject tutorialAcorn;
	public GameObject[] bgBounds;
	/// <summary>
	/// Candidate x lanes. SetItemOnBG shuffles this array in place, so the order carries over
	/// between calls, and it needs at least three entries because three acorns take the first
	/// three.
	/// </summary>
	public float[] itemSpawnXPositions;
	public int successCnt = 0;
	/// <summary>
	/// Acorn target per round, read as successNums[indexes[loopCnt]].
	/// </summary>
	public int[] successNums;
	/// <summary>
	/// Rounds completed so far; selects the current entry of indexes and the success cut scene.
	/// </summary>
	int loopCnt = 0;
	
	public GameObject[] itembacks;
	/// <summary>
	/// A shuffled permutation of 0..successNums.Length-1 giving the round order.
	/// </summary>
	int[] indexes;
	GameObject currentItemback;	
	public GameObject[] startCutScenes;
	public GameObject[] successReaction;
	public GameObject[] successCutScenes;
	public GameObject[] failReactions;
	public GameObject waitCutScene;
	public GameObject tutorialInduceTouchEff;
	public GameObject induceTouchEff;
	public GameObject dirtEff;
	
	public AudioSource[] soundEffs;
	public Camera cam;
	
	/// <summary>
	/// Last farthest segment index seen; Update compares it every frame to detect a recycled
	/// segment.
	/// </summary>
	int mostFarBGIndex;
	bool isTutorial = true;
	bool isTouchEnable = false;
	bool isGamePlay;
	/// <summary>
	/// float.MaxValue switches the idle timer off, because MaxValue+5 rounds back to MaxValue and
	/// is never below Time.time.
	/// </summary>
	float checkTime = float.MaxValue;
	/// <summary>
	/// X the car was last sent to. Resetting it to float.MaxValue makes the next acorn tap always
	/// move the car.
	/// </summary>
	float moveXpos = float.MaxValue;
	Vector3 acornOriginScale;
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;
	
	static Dictionary<string,int> blv;
	
	void Start ()
	{
		indexes = new int[successNums.Length];
		for(int i=0; i<indexes.Length; i++)
		{
			indexes[i] = i;
		}
		for(int i=0; i<indexes.Length; i++)
		{
			// Each pass swaps two random slots, so the result stays a permutation. Example with
			// length 3: swaps (0,2), (1,1), (0,1) turn {0,1,2} into {1,2,0}.
			int j = Random.Range(0, indexes.Length);
			int tmp;
			int k = Random.Range(0, indexes.Length);
		
			// indexes[j]<->indexes[k]
			tmp = indexes[j];
			indexes[j] = indexes[k];
			indexes[k] = tmp;
		}

		// Shows the start cut scene for the first round, indexes[0].
		PlayStartCutScene();  // 애니메이션 시작 
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(isTouchEnable)
			{
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				
				if(Physics.Raycast(ray, out hit))
				{
					hitObj = hit.transform.gameObject;
			
					// During the tutorial only the tutorial acorn is accepted. Tapping it ends the
					// tutorial and starts the background loop, and when it is a spawned acorn
					// clone the same tap falls through below and moves the car.
					if(isTutorial)
					{
						if(hitObj == tutorialAcorn)
						{
							soundEffs[(int)SoundEffs_116_C1.AcornTouchSound].Play();
							
							isTutorial = false;	// 튜토리얼이 끝났다!			
							tutorialInduceTouchEff.SetActive(false);
							bgLoopItem.SendMessage("BGLoopStart",SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							return;
						}
					}
			
					if(hitObj.name == "Acorn(Clone)")
					{
						soundEffs[(int)SoundEffs_116_C1.AcornTouchSound].Play();
						
						induceTouchEff.SetActive(false);

						SetCheckTimeNow();	// 터치 성공. 시간 체크 시작
						StopWaitCutSceneTalk();
													
						// Stopping by name before restarting keeps a single flash coroutine
						// running.
						StopCoroutine("TwinkleAcorn");
						StartCoroutine("TwinkleAcorn", hitObj);
						// Skips restarting the move when the car is already headed to this lane.
						if(hitObj.transform.position.x != moveXpos)
						{
							StartCoroutine("MoveTicoCar", hitObj.transform.position);
							moveXpos = hitObj.transform.position.x;
						}
					}
				}
			}
		}
		// A change here means BGLoop has recycled a segment to the far end, so its old items are
		// cleared and, during play, a new set is spawned.
		if(mostFarBGIndex != bgLoopItem.GetComponent<BGLoop>().GetMostFarBGIndex())
		{
			mostFarBGIndex = bgLoopItem.GetComponent<BGLoop>().GetMostFarBGIndex();
			// Destroy takes effect at the end of the frame, so childCount stays fixed while this
			// loop runs.
			for(int i=0; i<bgBounds[mostFarBGIndex].transform.childCount; i++)
			{
				Destroy(bgBounds[mostFarBGIndex].transform.GetChild(i).gameObject);
			}
			
			if(isGamePlay)
			{
		 		SetItemOnBG(mostFarBGIndex);
			}
		}
		// Between rounds every segment is emptied every frame, so no items appear.
		if(!isGamePlay)
		{
			for(int i=0; i<bgBounds.Length; i++)
			{
				for(int j=0; j<bgBounds[i].transform.childCount; j++)
				{
					Destroy(bgBounds[i].transform.GetChild(j).gameObject);
				}
			}
		}

		// Example: with the last touch at 12.0 s, this fires on the first frame after 17.0 s and
		// then switches itself off.
		if(checkTime+5 < Time.time)
		{
			checkTime = float.MaxValue;	// 여운 자르기
			waitCutScene.SetActive(true);
			induceTouchEff.SetActive(true);
		}			
	}
	
	/// <summary>
	/// Stops any running tween and waits a frame before the new one. It then slides only x,
	/// linearly at speed 3, so the car changes lanes without moving forward.
	/// </summary>
	IEnumerator MoveTicoCar(Vector3 pos)
	{
		iTween.Stop(ticoCar);
		yield return null;
		iTween.MoveTo(ticoCar, iTween.Hash("x",pos.x,"speed",3.0f,"oncompletetarget",this.gameObject,"easetype","linear"));
	}
	
	/// <summary>
	/// Starts a round: resets the count, enables the car collider and fills every segment. The idle
	/// timer starts only once the tutorial is over.
	/// </summary>
	void GameSetting()
	{
		successCnt = 0;
		isGamePlay = true;
		SetTicoCarCollider(true);
		
		// Syncing the index first keeps Update from treating the current far segment as newly
		// recycled and refilling it.
		mostFarBGIndex = bgLoopItem.GetComponent<BGLoop>().GetMostFarBGIndex();
		for(int i=0; i<bgBounds.Length; i++)
		{
		 	SetItemOnBG(i);
		}

		if(isTutorial == false)		
			SetCheckTimeNow();	// 시간 체크 시작
	}
	
	IEnumerator TwinkleAcorn(GameObject obj)  // 터치한 도토리를 잠시 크게 반짝이게 하는것 
	{
		if(obj != null)
		{
			// Resetting to the prefab scale first keeps repeated taps from compounding the 1.5x
			// growth.
			obj.transform.localScale = acorn.transform.localScale;
			for(int i=0; i<obj.transform.childCount; i++)
			{
				obj.transform.GetChild(i).gameObject.SetActive(true);
			}
			obj.transform.localScale *= 1.5f;
		}
		yield return new WaitForSeconds(0.1f);
		if(obj != null)
		{
			obj.transform.localScale = acorn.transform.localScale;
			for(int i=0; i<obj.transform.childCount; i++)
			{
				obj.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
	
	void SetItemOnBG(int index)  // 배경 위에 도토리와 장애물을 무작위 위치에 배치 
	{
		// Starts at the segment's near z edge. Example: center z 10 and size 20 give a start of 0,
		// acorns at 5, 10 and 15, and the barricade at 20.
		float zpos = bgBounds[index].renderer.bounds.center.z - bgBounds[index].renderer.bounds.size.z/2;
		int i = 0;
		for(int j=0; j<itemSpawnXPositions.Length; j++)
		{
			int k = Random.Range(0, itemSpawnXPositions.Length);
			int l = Random.Range(0, itemSpawnXPositions.Length);
			
			float tmp;
			tmp = itemSpawnXPositions[k];
			itemSpawnXPositions[k] = itemSpawnXPositions[l];
			itemSpawnXPositions[l] = tmp;
		}
		
		// Steps 0 to 2 place acorns on the first three shuffled lanes; step 3 places a random
		// barricade at the far edge.
		for(; i<=3; i++)
		{
			zpos += bgBounds[index].renderer.bounds.size.z/4;
			GameObject instance = null;
			
			if(i < 3)
			{
				instance = Instantiate(acorn, new Vector3(itemSpawnXPositions[i],acorn.transform.position.y,zpos), acorn.transform.rotation) as GameObject;
				// In the tutorial, the nearest acorn on segment 0 becomes the tutorial acorn, and
				// its hint is placed 0.5 back and 0.3 to the right.
				if(isTutorial == true && index == 0 && i == 0)
				{
					tutorialAcorn = instance;
					tutorialInduceTouchEff.transform.position = tutorialAcorn.transform.position - Vector3.forward*0.5f + Vector3.right*0.3f;
					tutorialInduceTouchEff.SetActive(true);
				}
			}
			else if(i == 3)
			{
				GameObject tmp = barricates[Random.Range(0,barricates.Length)];
				// The barricade lane is drawn independently, so it can share a lane with an acorn.
				instance = Instantiate(tmp, new Vector3(itemSpawnXPositions[Random.Range(0,itemSpawnXPositions.Length)],tmp.transform.position.y,zpos), tmp.transform.rotation) as GameObject;
			}
			// Parenting to the segment lets the clearing loops in Update remove the item with its
			// segment.
			instance.transform.parent = bgBounds[index].transform;
			instance.SetActive(true);
		}	
	}
	
	/// <summary>
	/// Receives the message from ColliderCon_116_C1 and runs the reaction as a coroutine so it can
	/// span several frames.
	/// </summary>
	void OccurCollision (GameObject colliderObj)
	{
		StartCoroutine("OccurCollisionCoroutine", colliderObj);
	}
	
	IEnumerator OccurCollisionCoroutine (GameObject colliderObj)
	{
		int successCntInCoroutine;

		// Disabling the hit item's collider first stops it from triggering again while its
		// animation plays.
		colliderObj.collider.enabled = false;
		StopStartCutScene();
		StopWaitCutSceneTalk();
		SetCheckTimeNow();
	
		switch(colliderObj.name)
		{
			case "Acorn(Clone)":
				// 도토리가 위로 떠오른 뒤 차량 위로 옮겨져 내려오며 효과음이 재생된다.
				// 이후 도토리를 제거한다.
			
				SetIsTouchEnable();
				soundEffs[(int)SoundEffs_116_C1.AcornGetSound].Play();
				successCnt++;
				
				// Once the round's target is reached, the car collider is turned off so no further
				// items are picked up.
				if(successNums[indexes[loopCnt]] == successCnt)
				{
					SetTicoCarCollider(false);
				}
				// Local copy, because other acorn coroutines can raise successCnt during the
				// yields below.
				successCntInCoroutine = successCnt;
				// Parented to the car so the acorn keeps up with it while rising and dropping.
				colliderObj.transform.parent = ticoCar.transform;
				for(int i=0; i<colliderObj.transform.childCount; i++)
				{
					colliderObj.transform.GetChild(i).gameObject.SetActive(true);
				}
					
				StopCoroutine("TwinkleAcorn");
				colliderObj.transform.localScale = acorn.transform.localScale;
				iTween.MoveBy(colliderObj, iTween.Hash("y",3.0f, "time",0.5f, "space",Space.World));
				soundEffs[(int)SoundEffs_116_C1.AcornUpSound].Play();
				yield return new WaitForSeconds(0.5f); 
				yield return null;
				// After the 3-unit rise, moves the acorn above the car before dropping it back by
				// the same amount.
				colliderObj.transform.position = new Vector3(ticoCar.transform.position.x, colliderObj.transform.position.y, ticoCar.transform.position.z);
				soundEffs[(int)SoundEffs_116_C1.AcornDownSound].Play();
				iTween.MoveBy(colliderObj, iTween.Hash("y",-3.0f, "time",0.5f, "space",Space.World));
				yield return new WaitForSeconds(0.5f);
				yield return null;
				soundEffs[(int)SoundEffs_116_C1.AcornIntoCarSound].Play();
				
				// One reaction per count: the second acorn activates successReaction[1].
				successReaction[successCntInCoroutine-1].SetActive(true);  // 도토리가 하나 들어 왔을때 마다 일일이 반응을 해준다 

				Destroy(colliderObj);		// 획득한 도토리 제거
				
				// Marks the matching slot on the round's panel, e.g. count 3 whitens the child
				// "Acorn03".
				currentItemback.transform.FindChild("Acorn"+successCntInCoroutine.ToString("00")).gameObject.renderer.material.SetColor("_Color",new Vector4(1.0f,1.0f,1.0f,1.0f));	// 획득한 도토리 표시
				if(successNums[indexes[loopCnt]] == successCntInCoroutine)
				{
					isGamePlay = false;
					moveXpos = float.MaxValue;
					SetIsTouchDisable();
					waitCutScene.SendMessage("EndCutScene",SendMessageOptions.DontRequireReceiver);
					checkTime = float.MaxValue;	// 여운 자르기
			
					iTween.Stop(ticoCar);
				
					// Waits until the reaction object deactivates itself.
					while(successReaction[successCntInCoroutine-1].activeSelf)	// 반응 애니메이션이 끝날때까지 대기
					{
						yield return null;
					}
					// Success cut scenes are indexed by round number, not by the shuffled index.
					successCutScenes[loopCnt].SetActive(true);
					loopCnt++;
				}
				
				break;
			case ("hurdle_log(Clone)"):
			case ("hurdle_rock(Clone)"):
				// 차량을 멈추고 뒤로 물러난 뒤 장애물을 없애고, 다시 앞으로 이동하여 게임에 복구한다.
				SetIsTouchDisable();
				moveXpos = float.MaxValue;
				iTween.Stop(ticoCar);
				soundEffs[(int)SoundEffs_116_C1.BlockedSound].Play();
				failReactions[Random.Range(0, failReactions.Length)].SetActive(true);
				// Backing off 4 units at speed 5 takes 0.8 s, which matches the wait before the
				// hurdle is removed and the car returns.
				iTween.MoveBy(ticoCar, iTween.Hash("z",-4.0f,"speed",5.0f,"space",Space.World,"easetype","linear"));
				yield return new WaitForSeconds(0.8f);
				yield return null;
				Destroy(colliderObj);
				soundEffs[(int)SoundEffs_116_C1.EngineSound].Play();
				iTween.MoveBy(ticoCar, iTween.Hash("z",4.0f,"speed",5.0f,"space",Space.World,"easetype","linear"));
				yield return new WaitForSeconds(0.8f);
				yield return null;
				SetIsTouchEnable();
				
				break;
			case ("hurdle_muddywater(Clone)"):
				// 진흙이 튀며 차량의 앞 유리 전체가 흐려지게 한다.
				// 잠시후 원래대로 돌린다.
				SetIsTouchEnable();
				soundEffs[(int)SoundEffs_116_C1.MudSplashSound].Play();
				failReactions[Random.Range(0, failReactions.Length)].SetActive(true);
				// The mud effect stays on for 1.5 s; touch stays enabled throughout.
				dirtEff.SetActive(true);
				yield return new WaitForSeconds(1.5f);
				yield return null;
				dirtEff.SetActive(false);
				break;
		}
	}
	
	void BGLoopSetSpeed(string s)
	{
		// float.Parse uses the current culture and throws on a string that is not a number.
		bgLoopItem.SendMessage("SetSpeed",float.Parse(s),SendMessageOptions.DontRequireReceiver);
	}
	
	void SetIsTouchEnable()
	{
		isTouchEnable = true;
	}
	
	void SetIsTouchDisable()
	{
		isTouchEnable = false;
	}
	
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	void StopWaitCutSceneTalk()
	{
		characters[(int)Characters_116_C1.Boots].audio.Stop();
	}
	
	void SetTicoCarCollider(bool b)
	{
		// Looks the collider up by child name, so this name must match the one ColliderCon_116_C1
		// checks.
		ticoCar.transform.FindChild("ticocar_collider").collider.enabled = b;
	}
	
	void SetCurrentItemBack()
	{
		// Must run before SetCurrentItemBackDisable or an acorn pickup, since both use
		// currentItemback.
		currentItemback = itembacks[indexes[loopCnt]];
		itembacks[indexes[loopCnt]].SetActive(true);
	}
	
	void SetCurrentItemBackEnable()
	{
		itembacks[indexes[loopCnt]].SetActive(true);
	}
	
	void SetCurrentItemBackDisable()
	{
		currentItemback.SetActive(false);
	}
	
	void PlayStartCutScene()
	{
		startCutScenes[indexes[loopCnt]].SetActive(true);  // serialize 해서 집어 넣은 삽화들을 각각의 에피소드 게임 종류별로 표시 
	}
	
	void StopStartCutScene()
	{
		startCutScenes[indexes[loopCnt]].SendMessage("EndCutscene",SendMessageOptions.DontRequireReceiver);
	}
}
