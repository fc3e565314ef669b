/*
 * Runs a two-stage balloon game for each round. In GameMode01 the player taps the UI item that
 * matches the current animal, and in GameMode02 taps the air pump until the balloon is full.
 * animalIndexes is shuffled once at Start and, read at gameCnt, picks the animal for each round
 * across the start, choice, balloon and done scene arrays. SettingGame switches the mode and
 * re-arms touch, the idle timer and the hint effects. CheckGameCnt, an animation event, either
 * ends the game or starts the next animal.
 */
using UnityEngine;

public class MakeAnimalBalloonsGameCon_E110_W2 : SHGameBase 
{
	#region Public/Private Variables
	public GameObject itemBack;
	public GameObject[] ui_Items;
	public GameObject[] balloons;
	public GameObject[] exampleBalloons;
	public GameObject airPump;
	public GameObject[] animalStartScenes;
	public GameObject[] animalChoiceScenes;
	public GameObject[] animalDoneScenes;
	public GameObject[] waitScenes01;
	public GameObject[] waitScenes02;
	public GameObjArray[] balloonAnimations;
	public GameObject pumpAnimation;
	public GameObject[] induce_UI_Item_Effs;
	public GameObject arrowEff;
	public Transform itemBackUpTrans;
	public Transform itemBackDownTrans;
	public AudioSource boingSound;
	public AudioSource correctSound;
	public AudioSource incorrectSound;
	public AudioSource pumpSound;
	public AudioSource balloonBiggerSound;
	public Camera gameCam01;
	public Camera gameCam02;
	public int[] animalIndexes;

	/// <summary>
	/// Number of pump taps per balloon; with 10, every second tap shows a new growth stage, so
	/// stages 0 to 4 of a balloonAnimations entry are used.
	/// </summary>
	private int pumpNum = 10;
	private string gameState;
	private int pumpCnt;
	private int gameCnt;
	#endregion

	#region Unity Funcs
	void Start()
	{
		ShuffleAnimalIndexes();
		Shuffle_UI_ItemsPos();

		startScene.SetActive(true);
	}

	void Update()
	{
		#region GameMode01
		if(gameState == "GameMode01")
		{
			if(isTouchEnable && SHGameBase.GetTouch(gameCam01, out ray))
			{
				if(Physics.Raycast(ray, out hit))
				{
					hitObj = hit.transform.gameObject;

					// Only a hit on one of the UI items counts; the loop finds its slot i so a
					// wrong item's own hint effect can be switched off.
					for(int i = 0; i < ui_Items.Length; i++)
					{
						if(hitObj == ui_Items[i])
						{
							// animalIndexes[gameCnt] is the slot of the correct item, so the check
							// compares against ui_Items at that index rather than at i.
							if(hitObj == ui_Items[animalIndexes[gameCnt]])
							{
								correctSound.Play();

								SetIsTouchDisable();
								SetWaitCheckTimeFloatMax();
								
								//Off induce eff
								OffInduceEff();

								StopScene(waitScenes01);
								animalChoiceScenes[animalIndexes[gameCnt]].SetActive(true);
							}
							else
							{
								incorrectSound.Play();
								// A wrong tap keeps touch enabled and restarts the idle timer
								// instead of stopping it.
								SetWaitCheckTimeNow();

								induce_UI_Item_Effs[i].SetActive(false); //Wrong choice off induce eff...

								StopScene(waitScenes01);

								iTween.PunchPosition(hitObj, Vector3.right * 0.1f, 0.3f);
							}

							break;
						}
					}
				}
			}
		}
		#endregion

		#region GameMode02
		else if(gameState == "GameMode02")
		{
			if(isTouchEnable && SHGameBase.GetTouch(gameCam02, out ray))
			{
				if(Physics.Raycast(ray, out hit))
				{
					hitObj = hit.transform.gameObject;

					if(hitObj == airPump)
					{
						SetWaitCheckTimeNow();

						StopScene(waitScenes02);
						
						StopScene(pumpAnimation);
						pumpAnimation.SetActive(true);
						pumpSound.Play();
						
						pumpCnt++;

						// Only even counts show a stage: pumpCnt 2 shows stage (2-1)/2 = 0, 4
						// shows stage 1, 10 shows stage 4.
						if(pumpCnt % 2 == 0)
						{
							balloonAnimations[animalIndexes[gameCnt]].gameObjArray[(pumpCnt - 1) / 2].SetActive(true);
							balloonBiggerSound.Play();
						}

						if(pumpCnt == pumpNum) //After few shots, then play done scene
						{
							SetIsTouchDisable();
							SetWaitCheckTimeFloatMax();
							
							//Off induce eff
							OffInduceEff();

							// The count is reset before gameCnt moves on, so the next round starts
							// from zero taps; the done scene is chosen before the increment so it
							// belongs to the finished animal.
							pumpCnt = 0; //Init
							animalDoneScenes[animalIndexes[gameCnt]].SetActive(true);
							gameCnt++;
						}
					}
				}
			}
		}
		#endregion
		
		//Wait check
		CheckWaitTime();
	}
	#endregion

	#region OBJ-C Calling Funcs
	private void PlayAnimalStartScene()
	{
		// gameCnt must still be below animalIndexes.Length; CheckGameCnt tests for the end before
		// calling this.
		animalStartScenes[animalIndexes[gameCnt]].SetActive(true);
	}

	private void SettingGame(string s)
	{
		// s must be "GameMode01" or "GameMode02"; any other value leaves Update and the hint
		// methods doing nothing.
		gameState = s;

		SetIsTouchEnable();
		SetWaitCheckTimeNow();
		OnInduceEff();
	}
	#endregion

	#region In-Game Funcs
	private void Shuffle_UI_ItemsPos()
	{
		// Each pass swaps the positions of two random items, with as many passes as items; a pass
		// that picks the same item twice changes nothing.
		for(int i = 0; i < ui_Items.Length; i++)
		{
			int rand01 = Random.Range(0, ui_Items.Length);
			int rand02 = Random.Range(0, ui_Items.Length);
			
			Vector3 tmp = ui_Items[rand01].transform.position;
			ui_Items[rand01].transform.position = ui_Items[rand02].transform.position;
			ui_Items[rand02].transform.position = tmp;
		}
	}

	private void ShuffleAnimalIndexes()
	{
		for(int i = 0; i < animalIndexes.Length; i++)
		{
			int rand01 = Random.Range(0, animalIndexes.Length);
			int rand02 = Random.Range(0, animalIndexes.Length);
			
			int tmp = animalIndexes[rand01];
			animalIndexes[rand01] = animalIndexes[rand02];
			animalIndexes[rand02] = tmp;
		}
	}

	private void BoingExampleBalloon(string s)
	{
		// s is parsed as an index into exampleBalloons; the balloon grows by 1.3 over 0.35 s, then
		// after a 0.35 s delay shrinks by the same factor, ending at its starting scale.
		int balloonIndex = int.Parse(s);

		boingSound.Play();

		iTween.ScaleBy(exampleBalloons[balloonIndex], iTween.Hash("amount", Vector3.one * 1.3f, "delay", 0f, "time", 0.35f, 
										 	 			  "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleBy(exampleBalloons[balloonIndex], iTween.Hash("amount", Vector3.one / 1.3f, "delay", 0.35f, "time", 0.35f, 
										 	 			  "easetype", iTween.EaseType.easeInExpo));
	}

	private void OnInduceEff()
	{
		switch(gameState)
		{
			case "GameMode01":
				for(int i = 0; i < induce_UI_Item_Effs.Length; i++)
				{
					// Hidden items get no hint effect; induce_UI_Item_Effs is read slot for slot
					// with ui_Items.
					if(ui_Items[i].activeSelf) //Check active
					{
						induce_UI_Item_Effs[i].SetActive(true);
					}
				}
			break;
			
			case "GameMode02":
				arrowEff.SetActive(true);
			break;
		}
	}
	
	private void OffInduceEff()
	{
		switch(gameState)
		{
			case "GameMode01":
				for(int i = 0; i < induce_UI_Item_Effs.Length; i++)
				{
					induce_UI_Item_Effs[i].SetActive(false);
				}
			break;
			
			case "GameMode02":
				arrowEff.SetActive(false);
			break;
		}
	}

	private void CheckWaitTime()
	{
		// Fires once waitTime seconds have passed since waitCheckTime; the timer is reset before a
		// random idle scene for the current mode is shown.
		if(waitCheckTime + waitTime < Time.time)
		{
			SetWaitCheckTimeFloatMax();

			switch(gameState)
			{
				case "GameMode01":
					waitScenes01[Random.Range(0, waitScenes01.Length)].SetActive(true);
				break;
				
				case "GameMode02":
					waitScenes02[Random.Range(0, waitScenes02.Length)].SetActive(true);
				break;
			}
		}
	}

	private void FloatBalloon(string s)
	{
		int balloonIndex = int.Parse(s);

		// Starts an endless ping-pong bob of 0.1 units on y for the balloon at the parsed index.
		iTween.MoveBy(balloons[balloonIndex], iTween.Hash("y", 0.1f, "time", 1f, 
									 			  "easetype", iTween.EaseType.easeInOutQuad, 
									              "looptype", "pingpong"));
	}
	#endregion

	#region Animation Events
	private void CheckGameCnt()
	{
		// The game ends once as many rounds as balloons are done.
		if(gameCnt == balloons.Length)
		{
			endScene.SetActive(true);
			gameObject.SetActive(false);
		}
		else
		{
			PlayAnimalStartScene();
		}
	}
	#endregion
}
