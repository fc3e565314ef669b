/*
 * Runs a mask quiz. correctMaskIndexes is shuffled at Start and, read at gameCnt, names the
 * correct on-screen mask for each round and the start and wait scene to play. A correct tap flies
 * the mask to a zoom point and then onto its place on the actor. The tween's completion callback
 * OnCompleteMaskMove shows the worn mask and then either ends the game or starts the next round.
 * SettingGame re-arms touch, the idle timer and the hint effect.
 */
using UnityEngine;

public class MaskWearingGameCon_E110_W2 : SHGameBase 
{
	#region Public/Private Variables
	public GameObject[] actorsMask;
	public GameObject[] ui_Masks;
	public GameObject box;
	public GameObject[] startScenes;
	public Transform boxDownTrans;
	public Transform boxUpTrans;
	public Transform maskZoomTrans;
	public Transform[] maskDestsTrans;
	public AudioSource correctSound;
	public AudioSource incorrectSound;
	public AudioSource maskWearingSound;
	public int[] correctMaskIndexes;
	/// <summary>
	/// Left at the tapped mask's slot after the loop; OnCompleteMaskMove reads it later to pick the
	/// actor mask to show.
	/// </summary>
	private int index;
	private int gameCnt;
	#endregion

	#region Unity Funcs
	void Start()
	{
		ShuffleMasksPosition();
		ShuffleCorrectMaskIndexes();

		startScenes[correctMaskIndexes[gameCnt]].SetActive(true);
		MoveBox("down");
	}

	void Update()
	{
		if(isTouchEnable && SHGameBase.GetTouch(gameCam, out ray))
		{
			if(Physics.Raycast(ray, out hit))
			{
				hitObj = hit.transform.gameObject;

				for(index = 0; index < ui_Masks.Length; index++)
				{
					if(hitObj == ui_Masks[index])
					{
						// A mask's slot must equal the current target, so ui_Masks, maskDestsTrans
						// and actorsMask share one order.
						if(index == correctMaskIndexes[gameCnt])
						{
							StopScene(waitScenes);
							
							OffInduceEff();
							
							hitObj.collider.enabled = false;
							SetIsTouchDisable();
							
							correctSound.Play();
							SetWaitCheckTimeFloatMax();

							// gameCnt advances before the tweens run, so when OnCompleteMaskMove
							// checks it, this round already counts as done.
							gameCnt++;
						
							// Two 1.5 s phases: scale up and move to maskZoomTrans, then after a
							// 1.5 s delay rotate, halve the scale and move onto
							// maskDestsTrans[index].
							iTween.ScaleBy(hitObj, iTween.Hash("amount", maskDestsTrans[index].localScale * 2f, "delay", 0f, "time", 1.5f));

							iTween.MoveTo(hitObj, iTween.Hash("position", maskZoomTrans.position, "delay", 0f, "time", 1.5f));
							
							iTween.RotateTo(hitObj, iTween.Hash("rotation", maskDestsTrans[index].eulerAngles, "delay", 1.5f, "time", 1.5f));
							
							iTween.ScaleBy(hitObj, iTween.Hash("amount", Vector3.one * 0.5f, "delay", 1.5f, "time", 1.5f));
							
							iTween.MoveTo(hitObj, iTween.Hash("position", maskDestsTrans[index].position, "delay", 1.5f, "time", 1.5f, 
				  									  		  "oncomplete", "OnCompleteMaskMove", "oncompletetarget", gameObject));
						}
						else
						{
							StopScene(waitScenes);

							incorrectSound.Play();
							SetWaitCheckTimeNow();

							// Any tween still running on this mask is stopped before the shake.
							iTween.Stop(hitObj);
							iTween.PunchPosition(hitObj, Vector3.right * 0.1f, 0.3f);
						}

						break;
					}
				}
			}
		}

		CheckWaitTime();
	}
	#endregion

	#region In-Game Funcs
	private void MoveBox(string s)
	{
		switch(s)
		{
			case "up":
				iTween.MoveTo(box, iTween.Hash("position", boxUpTrans.position, "time", 1.5f));
			break;
			
			case "down":
				iTween.MoveTo(box, iTween.Hash("position", boxDownTrans.position, "time", 1.5f));
			break;
		}
	}

	private void ShuffleMasksPosition()
	{
		for(int i = 0; i < ui_Masks.Length; i++)
		{
			int rand01 = Random.Range(0, ui_Masks.Length);
			int rand02 = Random.Range(0, ui_Masks.Length);
			
			Vector3 tmp = ui_Masks[rand01].transform.position;
			ui_Masks[rand01].transform.position = ui_Masks[rand02].transform.position;
			ui_Masks[rand02].transform.position = tmp;
		}
	}

	private void ShuffleCorrectMaskIndexes()
	{
		for(int i = 0; i < correctMaskIndexes.Length; i++)
		{
			int rand01 = Random.Range(0, correctMaskIndexes.Length);
			int rand02 = Random.Range(0, correctMaskIndexes.Length);
			
			int tmp = correctMaskIndexes[rand01];
			correctMaskIndexes[rand01] = correctMaskIndexes[rand02];
			correctMaskIndexes[rand02] = tmp;
		}
	}

	private void CheckWaitTime()
	{
		if(waitCheckTime + waitTime < Time.time)
		{
			SetWaitCheckTimeFloatMax();

			// The current target picks the idle scene, so waitScenes is ordered like the masks.
			waitScenes[correctMaskIndexes[gameCnt]].SetActive(true);
		}
	}

	private void SettingGame()
	{
		SetWaitCheckTimeNow();
		SetIsTouchEnable();
		OnInduceEff();
	}
	#endregion

	#region Animation Events
	private void OnCompleteMaskMove()
	{
		// hitObj is still the tapped mask here, because touch stayed disabled during the tweens.
		hitObj.SetActive(false);

		actorsMask[index].SetActive(true);

		maskWearingSound.Play();

		if(gameCnt == correctMaskIndexes.Length)
		{
			MoveBox("up");
			endScene.SetActive(true);
			gameObject.SetActive(false);
		}
		else
		{
			startScenes[correctMaskIndexes[gameCnt]].SetActive(true);
		}
	}
	#endregion
}
