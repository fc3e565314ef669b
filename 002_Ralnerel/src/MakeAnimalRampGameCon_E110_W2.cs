/*
 * Drives a lamp-making game in rounds. GameMode01 lets the player pick a lamp in the 3D view, and
 * GameMode02 lets them cut along that lamp's check colliders by tapping and dragging in the 2D
 * view. lampIndex is both the loop variable that finds the tapped lamp and the selection every
 * later step uses, so GameMode02, the move helpers and ActivateLampMoveDoneEff all act on the lamp
 * picked last. SettingGame sets the mode and, for GameMode02, resets the counter and re-enables
 * the colliders. When enough colliders are cut, the round is marked done, and CheckGameCnt later
 * ends the game or shows the restart scene.
 */
using UnityEngine;

public class MakeAnimalRampGameCon_E110_W2 : SHGameBase
{
	#region Public/Private Variables
	public GameObject[] lamps;
	public GameObject[] animalFigures;
	public GameObject[] lampTouchInduceEffs;
	public GameObject cutInduceEff;
	public GameObject[] cutEffs;
	public GameObject[] lampChoiceEffs;
	public GameObject[] lampMakeDoneEffs;
	public GameObject[] lampMoveDoneEffs;
	public GameObject restartScene;
	public GameObject[] lampChoiceScenes;
	public GameObject[] lampChoiceWaitScenes;
	public GameObject[] cutWaitScenes;
	public GameObject[] doneScenes;
	public GameObjArray[] checkColliders;
	public Transform lampZoomTrans;
	public Transform[] lampOriginTransforms;
	public AudioSource lampChoiceSound;
	public AudioSource dragSound;
	public AudioSource doneSound;
	public Camera cam2D;
	public Camera cam3D;

	private string gameState;
	/// <summary>
	/// Picked at random once in Start and used only by the tutorial move helpers.
	/// </summary>
	private int tutorialLampIndex;
	/// <summary>
	/// Kept as a field because the GameMode01 loop leaves it at the tapped lamp and the cutting
	/// mode reads it afterwards.
	/// </summary>
	private int lampIndex;
	private int colliderCheckCnt;
	private int gameCnt;
	#endregion

	#region Unity Funcs
	void Start()
	{
		tutorialLampIndex = Random.Range(0, lamps.Length);

		startScene.SetActive(true);
	}

	void Update()
	{
		switch(gameState)
		{
			case "GameMode01":
				if(isTouchEnable && SHGameBase.GetTouch(cam3D, out ray))
				{
					if(Physics.Raycast(ray, out hit))
					{
						hitObj = hit.transform.gameObject;
						
						// If no lamp matches, the loop leaves lampIndex equal to lamps.Length.
						for(lampIndex = 0; lampIndex < lamps.Length; lampIndex++)
						{
							if(hitObj == lamps[lampIndex])
							{
								SetIsTouchDisable();
								SetWaitCheckTimeFloatMax();

								OffAllInduceEff();
								StopScene(lampChoiceWaitScenes);
								
								// With its collider disabled, the lamp can't be picked again and
								// gets no hint effect in OnAllInduceEff.
								hitObj.collider.enabled = false;
								
								lampChoiceSound.Play();
								PlayRandomScene(lampChoiceScenes);
								
								lampChoiceEffs[lampIndex].SetActive(true);

								break;
							}
						}
					}
				}
			break;
			
			case "GameMode02":
				// Touch, drag and release are tested in that order, so a frame handles at most one
				// of them; drag and release are read only after a touch has set isDrag.
				if(isTouchEnable && SHGameBase.GetTouch(cam2D, out ray))
				{
					// Touch and the idle timer stay off during the stroke and are restored on
					// release.
					SetIsTouchDisable();
					SetWaitCheckTimeFloatMax();
					StopScene(cutWaitScenes);
					
					// The cut effect follows the pointer at its own current depth from the 2D
					// camera, so only its on-screen x and y change.
					cutEffs[lampIndex].transform.position = cam2D.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cam2D.WorldToScreenPoint(cutEffs[lampIndex].transform.position).z));
					cutEffs[lampIndex].SetActive(true);
					
					isDrag = true;

					if(Physics.Raycast(ray, out hit))
					{
						hitObj = hit.transform.gameObject;

						for(int i = 0; i < checkColliders[lampIndex].gameObjArray.Length; i++)
						{
							if(hitObj == checkColliders[lampIndex].gameObjArray[i])
							{
								// A hit collider is hidden so it can't be counted twice.
								hitObj.SetActive(false);

								colliderCheckCnt++;

								break;
							}
						}
					}
				}
				else if(isDrag && SHGameBase.GetDrag(cam2D, out ray))
				{
					if(!dragSound.isPlaying)
					{
						dragSound.Play();
					}

					cutEffs[lampIndex].transform.position = cam2D.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cam2D.WorldToScreenPoint(cutEffs[lampIndex].transform.position).z));

					if(Physics.Raycast(ray, out hit))
					{
						hitObj = hit.transform.gameObject;

						for(int i = 0; i < checkColliders[lampIndex].gameObjArray.Length; i++)
						{
							if(hitObj == checkColliders[lampIndex].gameObjArray[i])
							{
								hitObj.SetActive(false);

								colliderCheckCnt++;

								break;
							}
						}
					}
				}
				else if(isDrag && SHGameBase.GetTouchRelease(cam2D, out ray)) 
				{
					if(Physics.Raycast(ray, out hit))
					{
						hitObj = hit.transform.gameObject;

						for(int i = 0; i < checkColliders[lampIndex].gameObjArray.Length; i++)
						{
							if(hitObj == checkColliders[lampIndex].gameObjArray[i])
							{
								hitObj.SetActive(false);

								colliderCheckCnt++;

								break;
							}
						}
					}

					cutEffs[lampIndex].transform.position = cam2D.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cam2D.WorldToScreenPoint(cutEffs[lampIndex].transform.position).z));
					// Release re-arms touch so the next stroke can start.
					SetIsTouchEnable();
					SetWaitCheckTimeNow();
					isDrag = false;
					hitObj = null;
				}

				// Integer division: with 10 colliders the threshold is 10 / 3 * 2 = 6, roughly two
				// thirds of them.
				if(colliderCheckCnt >= checkColliders[lampIndex].gameObjArray.Length / 3 * 2)
				{
					// Any colliders left are hidden so the finished lamp can't be cut further.
					for(int i = 0; i < checkColliders[lampIndex].gameObjArray.Length; i++)
					{
						checkColliders[lampIndex].gameObjArray[i].SetActive(false);
					}

					SetIsTouchDisable();
					SetWaitCheckTimeFloatMax();
					
					OffAllInduceEff();
					
					//Activate lamps all children for animation
					ActivateRecursivelyAllChildren(lamps[lampIndex].transform);
					
					animalFigures[lampIndex].SetActive(false);
					cutEffs[lampIndex].SetActive(false);
					
					doneScenes[lampIndex].SetActive(true);
					
					lampMakeDoneEffs[lampIndex].SetActive(true);
					
					dragSound.Stop();
					doneSound.Play();
					
					gameCnt++;
					// No case handles this state, so Update reads no input until SettingGame sets
					// a mode again.
					gameState = "GameMode02_Done";
					isDrag = false;
					hitObj = null;
				}
			break;
		}

		CheckWaitTime();
	}
	#endregion

	#region OBJ-C Calling Funcs
	private void SettingGame(string s)
	{
		gameState = s;

		switch(gameState)
		{
			case "GameMode01":
				
			// GameMode01 needs no setup beyond the common steps below.
			break;
			
			case "GameMode02":
				colliderCheckCnt = 0;

				// Brings back the colliders hidden by the previous cut of this lamp.
				for(int i = 0; i < checkColliders[lampIndex].gameObjArray.Length; i++)
				{
					checkColliders[lampIndex].gameObjArray[i].SetActive(true);
				}
			break;
		}

		SetIsTouchEnable();
		SetWaitCheckTimeNow();
		OnAllInduceEff();
	}

	private void MoveToZoomPosTutorialLamp(string s)
	{
		// s is the tween time in seconds; the tutorial lamp is moved and rotated to match
		// lampZoomTrans.
		float time = float.Parse(s);

		iTween.MoveTo(lamps[tutorialLampIndex], iTween.Hash("position", lampZoomTrans.position, "time", time));
		iTween.RotateTo(lamps[tutorialLampIndex], iTween.Hash("rotation", lampZoomTrans.eulerAngles, "time", time));
	}

	private void MoveToOriginPosTutorialLamp(string s)
	{
		float time = float.Parse(s);

		iTween.MoveTo(lamps[tutorialLampIndex], iTween.Hash("position", lampOriginTransforms[tutorialLampIndex].position, "time", time));
		iTween.RotateTo(lamps[tutorialLampIndex], iTween.Hash("rotation", lampOriginTransforms[tutorialLampIndex].eulerAngles, "time", time));
	}

	private void MoveToZoomPosLamp(string s)
	{
		float time = float.Parse(s);
		iTween.MoveTo(lamps[lampIndex], iTween.Hash("position", lampZoomTrans.position, "time", time));
		iTween.RotateTo(lamps[lampIndex], iTween.Hash("rotation", lampZoomTrans.eulerAngles, "time", time));
	}

	private void MoveToOriginPosLamp(string s)
	{
		float time = float.Parse(s);
		// Only the move tween calls ActivateLampMoveDoneEff on this object when it finishes; the
		// rotation runs alongside it with the same time.
		iTween.MoveTo(lamps[lampIndex], iTween.Hash("position", lampOriginTransforms[lampIndex].position, "time", time, 
													"oncomplete", "ActivateLampMoveDoneEff", "oncompletetarget", gameObject));
		
		iTween.RotateTo(lamps[lampIndex], iTween.Hash("rotation", lampOriginTransforms[lampIndex].eulerAngles, "time", time));
	}
	#endregion

	#region In-Game Funcs
	private void CheckWaitTime()
	{
		if(waitCheckTime + waitTime < Time.time)
		{
			SetWaitCheckTimeFloatMax();
			
			switch(gameState)
			{
				case "GameMode01":
					PlayRandomScene(lampChoiceWaitScenes);
				break;
				
				case "GameMode02":
					PlayRandomScene(cutWaitScenes);
				break;
			}
		}
	}

	private void OnAllInduceEff()
	{
		switch(gameState)
		{
			case "GameMode01":
				for(int i = 0; i < lampTouchInduceEffs.Length; i++)
				{
					// Only lamps that are still pickable, with their collider on, get a hint
					// effect.
					if(lamps[i].collider.enabled)
					{
						lampTouchInduceEffs[i].SetActive(true);
					}
				}
			break;
			
			case "GameMode02":
				cutInduceEff.SetActive(true);
			break;
		}
	}

	private void OffAllInduceEff()
	{
		switch(gameState)
		{
			case "GameMode01":
				for(int i = 0; i < lampTouchInduceEffs.Length; i++)
				{
					lampTouchInduceEffs[i].SetActive(false);
				}
			break;
			
			case "GameMode02":
				cutInduceEff.SetActive(false);
			break;
		}
	}
	#endregion

	#region Animation Events
	private void ActivateLampMoveDoneEff()
	{
		lampMoveDoneEffs[lampIndex].SetActive(true);
	}

	private void ActivateRecursivelyAllChildren(Transform t)
	{
		// Turns on t and then every descendant, depth first, so inactive children under the lamp
		// show for its animation.
		t.gameObject.SetActive(true);

		if(t.childCount == 0)
		{
			return;
		}
		else
		{
			for(int i = 0; i < t.childCount; i++)
			{
				ActivateRecursivelyAllChildren(t.GetChild(i));
			}
		}
	}

	private void CheckGameCnt()
	{
		// Picked lamps keep their collider off, so each round uses a different lamp and the game
		// ends after lamps.Length rounds.
		if(gameCnt == lamps.Length)
		{
			endScene.SetActive(true);
			gameObject.SetActive(false);
		}
		else
		{
			restartScene.SetActive(true);
		}
	}
	#endregion
}
