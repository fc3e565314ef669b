/*
 * Runs a house-matching game. Houses carried over under the DontDestroyObject tag replace the
 * matching dummy houses, and animalIndex is then shuffled to set which house each round asks for.
 * A touch counts only on objects tagged DontDestroyObject or UFO. The right house plays success
 * effects and the animal's move scene and advances gameCnt, while a wrong one plays a fail scene.
 * Hint effects are cloned from the induceEffs templates, and each solved house's template is
 * destroyed so it is never cloned again.
 */
using UnityEngine;

public class MatchAnimalHouseGameCon_E110_W1 : SHGameBase 
{
	#region Public Variables
	public GameObject[] savedHouses;
	public GameObject[] dummyHouses;
	public GameObject[] animalStartScenes;
	public GameObject[] animalMoveToDestScenes;
	public GameObject[] successEffArray01;
	public GameObject[] successEffArray02;
	public GameObject[] induceEffs;
	public GameObject[] successTouchEffs;
	public AudioSource successSound;
	public AudioSource failSound;
	public Camera cam2D;
	public int[] animalIndex;
	#endregion

	#region My Variables
	/// <summary>
	/// Live copies of the hint templates, one clone per slot at most.
	/// </summary>
	private GameObject[] induceEffsClone;
	private int gameCnt = 0;
	#endregion

	#region Unity Funcs
	void Start()
	{
		induceEffsClone = new GameObject[induceEffs.Length];

		GameObject[] tmp = GameObject.FindGameObjectsWithTag("DontDestroyObject");
		if(tmp.Length > 0)
		{
			// Only the three names below fill a slot; a slot with no carried-over house keeps its
			// dummy.
			savedHouses = (GameObject[])dummyHouses.Clone();
			// Each carried-over house takes its dummy's position, and the dummy is hidden.
			for(int i = 0; i < tmp.Length; i++)
			{	
				Debug.Log(tmp[i].name);

				switch(tmp[i].name)
				{
					case "SavedKittyHouse":
						savedHouses[0] = tmp[i];
						savedHouses[0].transform.position = dummyHouses[0].transform.position;
						dummyHouses[0].SetActive(false);
					break;
					
					case "SavedParrotHouse":
						savedHouses[1] = tmp[i];
						savedHouses[1].transform.position = dummyHouses[1].transform.position;
						dummyHouses[1].SetActive(false);
					break;
					
					case "SavedPuppyHouse":
						savedHouses[2] = tmp[i];
						savedHouses[2].transform.position = dummyHouses[2].transform.position;
						dummyHouses[2].SetActive(false);
					break;
				}
			}
		}
		else
		{
			// Without carried-over houses, the dummies are used as they are, in the same array.
			savedHouses = dummyHouses;
		}

		// The pass count and random bounds come from savedHouses.Length while the swaps act on
		// animalIndex, so both arrays are read as equally long.
		for(int i = 0; i < savedHouses.Length; i++)
		{
			int rand01 = Random.Range(0, savedHouses.Length);
			int rand02 = Random.Range(0, savedHouses.Length);

			int tmpIndex = animalIndex[rand01];
			animalIndex[rand01] = animalIndex[rand02];
			animalIndex[rand02] = tmpIndex;
		}

		startScene.SetActive(true);
	}

	void Update()
	{
		if(isTouchEnable && SHGameBase.GetTouch(gameCam, out ray))
		{
			if(Physics.Raycast(ray, out hit))
			{
				hitObj = hit.transform.gameObject;

				// Hits on other objects are ignored, with no fail response.
				if(hitObj.tag == "DontDestroyObject" || hitObj.tag == "UFO")
				{
					if(hitObj == savedHouses[animalIndex[gameCnt]])
					{
						SetIsTouchDisable();
						SetWaitCheckTimeFloatMax();
						StopScene(waitScenes);

						//Induce effect off
						OffInduceEff();

						//Guide effect destroy
						Destroy(induceEffs[animalIndex[gameCnt]]);

						//Touch effect
						successTouchEffs[animalIndex[gameCnt]].SetActive(true);

						//Sound on
						successSound.Play();
						
						//Make success star effect
						GameObject go = successEffArray01[Random.Range(0, successEffArray01.Length)];
					
						// The effect goes to the house collider's centre as gameCam sees it, moved
						// into cam2D space at the effect template's own depth.
						Vector3 pos = gameCam.WorldToScreenPoint(hitObj.collider.bounds.center);
					
						// Each success instantiates a fresh effect from the chosen template,
						// leaving the template itself in place.
						go = Instantiate(go, cam2D.ScreenToWorldPoint(new Vector3(pos.x, pos.y, cam2D.WorldToScreenPoint(go.transform.position).z)), go.transform.rotation) as GameObject;
						go.SetActive(true);

						//Make success effect
						go = successEffArray02[Random.Range(0, successEffArray02.Length)];
					
						pos = gameCam.WorldToScreenPoint(hitObj.collider.bounds.center);
					
						go = Instantiate(go, cam2D.ScreenToWorldPoint(new Vector3(pos.x, pos.y, cam2D.WorldToScreenPoint(go.transform.position).z)), go.transform.rotation) as GameObject;
						go.SetActive(true);
						
						PlayRandomScene(successScenes);
						animalMoveToDestScenes[animalIndex[gameCnt]].SetActive(true);

						gameCnt++;
					}
					else
					{
						// Running wait and fail scenes are stopped before a new random fail scene
						// plays.
						StopScene(waitScenes);
						StopScene(failScenes);
						failSound.Play();
						SetWaitCheckTimeNow();
						PlayRandomScene(failScenes);
					}
				}
			}
		}
		//Wait check
		CheckWaitTime();
	}
	#endregion

	#region OBJ-C Calling Funcs
	private void PlayAnimalIndexScene()
	{
		// Ends after as many correct rounds as there are houses.
		if(gameCnt == savedHouses.Length)
		{
			endScene.SetActive(true);
		}
		else
		{
			animalStartScenes[animalIndex[gameCnt]].SetActive(true);
		}
	}

	private void GameSetting()
	{
		SetWaitCheckTimeNow();
		SetIsTouchEnable();
		OnInduceEff();
	}
	#endregion

	#region In-Game Funcs
	private void OnInduceEff()
	{
		for(int i = 0; i < induceEffs.Length; i++)
		{
			// A template destroyed after its house was solved compares equal to null in Unity, so
			// solved houses get no new hint; a slot that still holds a live clone is skipped.
			if(induceEffs[i] != null && induceEffsClone[i] == null)
			{
				induceEffsClone[i] = Instantiate(induceEffs[i]) as GameObject;
				induceEffsClone[i].SetActive(true);
			}
		}
	}

	private void OffInduceEff()
	{
		for(int i = 0; i < induceEffsClone.Length; i++)
		{
			if(induceEffsClone[i] != null)
			{
				// After Destroy takes effect, the slot compares equal to null, so OnInduceEff can
				// fill it again.
				Destroy(induceEffsClone[i]);
			}
		}
	}
	#endregion
}
