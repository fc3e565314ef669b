/*
 * Runs a four-stage game of spotting the odd pigs. Each stage picks some pigs at random as targets
 * and has every pig dance in step. It then freezes the targets in a wrong pose and plays voiced
 * cutscenes before taps are allowed. Update raycasts taps through the UI camera while
 * isTouchEnable is set: a tapped target is removed and celebrated in FindPig, any other pig gets a
 * short fail dance, and ten idle seconds bring a hint. Finding a stage's last target takes a
 * framed snapshot, files it in the screen corner and calls StartStage for the next stage, until
 * four stages are done.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class EP225_C2_GameManager : MonoBehaviour 
{
	public Camera UICam;
	public Camera ScreenShotUICam;
	public EP225_C2_SEManager SEManager;
	/// <summary>
	/// These arrays and nWrongPigsCount_Array are indexed by stage, so each needs four entries: the
	/// pose-switch interval in seconds, the length of the opening dance, and the number of targets.
	/// </summary>
	public float[] fChangeTime_Array = new float[]{ 0.45f, 0.45f, 0.45f, 0.45f };
	public float[] fAudioPlayTime_Array = new float[]{ 5, 2, 2, 2 };

	public EP225_C2_Pig[] Pigs_Array;
	public EP225_C2_Talk2D BootsTalk2D;
	public int[] nWrongPigsCount_Array = new int[]{ 1, 1, 2, 2 };
	public GameObject[] ScreenShotPoto_Array;
	Vector3 DefaultScale;

	int nStageNumber;
	float fCheckAudioPlay_Time;
	int nFindPigsCount;
	bool bCheckDance = true;

	List<int> WillFindPigsNumber_ArrayList = new List<int>();
	int nFindPigNumber;
	
	bool isTouchEnable;
	GameObject HitObj;
	float fWait_Time = 0;

	void Start () 
	{
		DefaultScale = ScreenShotPoto_Array[0].transform.localScale;
		StartStage();
	}
	
	void Update () 
	{
		if(isTouchEnable)
		{
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray = UICam.ScreenPointToRay(Input.mousePosition); 
				HitObj = null;
				RaycastHit hit; 
				if(Physics.Raycast(ray, out hit, Mathf.Infinity))
				{ 
					fWait_Time = 0;
					if(hit.collider.gameObject.name.Contains("pig"))
					{
						HitObj = hit.collider.gameObject;
						for(int i=0; i<Pigs_Array.Length; i++)
						{
							if(HitObj == Pigs_Array[i].gameObject)
							{
								// Calling Remove inside this foreach works only because the return
								// follows at once, before the enumerator advances.
								foreach(int pigNumber in WillFindPigsNumber_ArrayList)
								{
									if(i == pigNumber)
									{
										WillFindPigsNumber_ArrayList.Remove(pigNumber);
										nFindPigNumber = i;
										nFindPigsCount ++;
										StartCoroutine("FindPig");
										return;
									}
								}
							}
						}
						// Reached for a pig that is not a remaining target, which includes one
						// already found.
						StartCoroutine("OtherPig");
					}
				} 
			}

			// The idle timer runs only while taps are enabled, and any raycast hit resets it. At
			// 10 s a random hint plays with a fail dance; the hint is 0 or 1 because the upper
			// bound is exclusive.
			fWait_Time += Time.deltaTime;
			if(fWait_Time >= 10f)
			{
				fWait_Time = 0f;
				int hint = UnityEngine.Random.Range(0, 2);
				SEManager.PlayHint(hint);
				StartCoroutine("WaitPig");
			}
		}
	}


	/// <summary>
	/// Switches the pose twice, one interval apart, for every pig that is not a remaining target,
	/// so the targets stay in their wrong pose.
	/// </summary>
	IEnumerator WaitPig()
	{
		SEManager.PlayFail();
		int trigger = 0;
		while(trigger < 2)
		{
			bCheckDance = !bCheckDance;
			for(int i=0; i<Pigs_Array.Length; i++)
			{
				EP225_C2_Pig child = Pigs_Array[i];
				bool isRightPig = true;
				foreach(int pigNumber in WillFindPigsNumber_ArrayList)
				{
					if(i == pigNumber)
					{
						isRightPig = false;
						break;
					}
				}
				
				if(isRightPig)
				{
					if(bCheckDance)
					{
						child.ShowDance(0, true);
					}
					else
					{
						child.ShowDance(1, true);
					}
				}
			}
			
			trigger ++;
			yield return new WaitForSeconds(fChangeTime_Array[nStageNumber]);
		}
	}

	public void StartStage()
	{
		nFindPigsCount = 0;
		if(nStageNumber >= 4)
		{
			Debug.Log("clear");
			SEManager.PlayClear();
			return;
		}

		foreach(EP225_C2_Pig child in Pigs_Array)
		{
			// Pig stages are numbered from 1, so stage index 0 sets up the happy actions.
			child.InitStage(nStageNumber+1);
		}

		List<int> PigsNumber_ArrayList = new List<int>();
		for(int i=0; i<Pigs_Array.Length; i++)
		{
			PigsNumber_ArrayList.Add(i);
		}
        WillFindPigsNumber_ArrayList.Clear();
		// Draws from a shrinking pool, so target indices never repeat, and the stage's target
		// count must not exceed the number of pigs; at stage index 2 it picks two distinct pigs.
		for(int i=0; i<nWrongPigsCount_Array[nStageNumber]; i++)
		{
			int rand = UnityEngine.Random.Range(0, PigsNumber_ArrayList.Count);
			WillFindPigsNumber_ArrayList.Add(PigsNumber_ArrayList[rand]);
			PigsNumber_ArrayList.RemoveAt(rand);
		}
		StartCoroutine("PlayDance");
	}


	/// <summary>
	/// In stage 0, with 0.45 s steps and a 5 s length, the running sums 0.45 through 4.95 give
	/// eleven pose switches, and the twelfth step, 5.4, ends the loop; stage 1, with 2 s, gives
	/// four. Afterwards the targets switch to a random wrong pose while the other pigs keep the
	/// beat.
	/// </summary>
	IEnumerator PlayDance()
	{
		fCheckAudioPlay_Time = 0f;
		bCheckDance = true;

		yield return new WaitForSeconds(1f);
		SEManager.PlayGuide((nStageNumber == 0) ? 0 : 1);

		for(;;)
		{
			fCheckAudioPlay_Time += fChangeTime_Array[nStageNumber];
			bCheckDance = !bCheckDance;

			if(fCheckAudioPlay_Time >= fAudioPlayTime_Array[nStageNumber])
			{
				break;
			}

			foreach(EP225_C2_Pig child in Pigs_Array)
			{
				if(bCheckDance)
				{
					child.ShowDance(0, true);
				}
				else
				{
					child.ShowDance(1, true);
				}
			}
			yield return new WaitForSeconds(fChangeTime_Array[nStageNumber]);
		}

		for(int i=0; i<Pigs_Array.Length; i++)
		{
			bool isRightPig = true;
			foreach(int pigNumber in WillFindPigsNumber_ArrayList)
			{
				if(i == pigNumber)
				{
					isRightPig = false;
					break;
				}
			}
			// bCheckDance was flipped once more before the loop broke, so this final pose is the
			// next one in the alternation.
			if(bCheckDance)
			{
				Pigs_Array[i].ShowDance(0, isRightPig);
			}
			else
			{
				Pigs_Array[i].ShowDance(1, isRightPig);
			}
		}
		yield return new WaitForSeconds(1f);
		StartCoroutine("StartGuide");
	}

	/// <summary>
	/// Only the first stage shows the speech bubble and the extra guide cutscene, and stages 2 and
	/// 3 share one start cutscene. Each cutscene is waited out before taps are enabled.
	/// </summary>
	IEnumerator StartGuide()
	{
		if(nStageNumber == 0)
		{
			yield return new WaitForSeconds(BootsTalk2D.ShowTalk2D());
			yield return StartCoroutine("WaitCoroutine", SEManager.PlayGuide(2));
		}
		switch(nStageNumber)
		{
		case 0:
			yield return StartCoroutine("WaitCoroutine", SEManager.PlayStart(0));
			break;
		case 1:
			yield return StartCoroutine("WaitCoroutine", SEManager.PlayStart(1));
			break;
		case 2:
		case 3:
			yield return StartCoroutine("WaitCoroutine", SEManager.PlayStart(2));
			break;
		}
		if(nStageNumber == 0)
		{
			yield return new WaitForSeconds(BootsTalk2D.HideTalk2D());
		}
		StartCoroutine("TouchEnable");
	}

	IEnumerator FindPig()
	{
		isTouchEnable = false;

		// This local scale serves only the scale punch; the field of the same name holds the
		// screenshot base scale.
		Vector3 DefaultScale = HitObj.transform.localScale;
		iTween.ScaleFrom(HitObj, iTween.Hash("scale", DefaultScale+new Vector3(0.05f, 0.05f, 0.05f), "time", 1f, "easetype", iTween.EaseType.easeInBack));
		SEManager.PlayFindPig();
		SEManager.PlayEffSuccess(HitObj.transform.position);
		// Pigs 0 and 1 have their own lines. Other pigs speak a male line for even indices and a
		// female line for odd ones, picking one of two lines at random.
		int voiceGender = nFindPigNumber%2;
		int randNum = 0;
		switch(nFindPigNumber)
		{
		case 0:
			yield return StartCoroutine("WaitCoroutine", SEManager.PlaySuccessPig(0));
			break;
		case 1:
			yield return StartCoroutine("WaitCoroutine", SEManager.PlaySuccessPig(1));
			break;
		default:
			randNum = UnityEngine.Random.Range(0, 2);
			switch(voiceGender)
			{
			case 0:
				yield return StartCoroutine("WaitCoroutine", SEManager.PlaySuccessMale(randNum));
				break;
			case 1:
				yield return StartCoroutine("WaitCoroutine", SEManager.PlaySuccessFemale(randNum));
				break;
			}
			break;
		}

		if(bCheckDance)
		{
			HitObj.GetComponent<EP225_C2_Pig>().ShowDance(0, true);
		}
		else
		{
			HitObj.GetComponent<EP225_C2_Pig>().ShowDance(1, true);
		}

		yield return new WaitForSeconds(1f);

		// The snapshot is placed in front of ScreenShotUICam with a z offset of 2 minus 0.1 per
		// stage, so stage 3 uses 1.7. It then shrinks to a tenth of its size, moves to 7% by 93%
		// of the screen, and tilts 10 degrees on odd stages.
		if(nFindPigsCount >= nWrongPigsCount_Array[nStageNumber])
		{
			SEManager.ShowCameraFrame();
			yield return StartCoroutine("WaitCoroutine", SEManager.PlayOneTwoThree());
			SEManager.PlayCameraShutter();

			GameObject ScreenShotChild = ScreenShotPoto_Array[nStageNumber];
			ScreenShotChild.transform.position = ScreenShotUICam.transform.position + new Vector3(0f, 0f, 
			                                               (2f-0.1f*nStageNumber));
			ScreenShotChild.SetActive(true);
			SetPotoSize(ScreenShotChild);
			yield return new WaitForSeconds(1f);

			SEManager.PlayImageComplete();
			iTween.ScaleTo(ScreenShotChild, ScreenShotChild.transform.localScale*0.1f, 1f);
			iTween.MoveTo(ScreenShotChild, ScreenShotUICam.ScreenToWorldPoint(new Vector3(Screen.width*0.07f, Screen.height*0.93f, ScreenShotChild.transform.position.z)), 1f);
			iTween.RotateTo(ScreenShotChild, iTween.Hash("z", (ScreenShotChild.transform.rotation.eulerAngles.z+10f*(nStageNumber%2)), "time", 1f));
			yield return new WaitForSeconds(1f);

			nStageNumber++;
			StartStage();
		}
		else
		{
			// Targets remain, so a start cutscene plays and taps return through the TouchEnable
			// animation.
			yield return StartCoroutine("WaitCoroutine", SEManager.PlayStart(3));
			StartCoroutine("TouchEnable");
		}
	}

	void SetPotoSize(GameObject potoObj)
	{
		float camHeight = 2.0f*UICam.orthographicSize;
		float camWidth = camHeight*UICam.aspect;
		
		float imageWidth = 1.33333337306976f;
		
		// The factor is the full view height over the collider height, and x is also widened by
		// imageWidth. Unlike the scene-one photo sizing, z keeps the base scale.
		float multipleSize = camHeight/potoObj.collider.bounds.size.y;
		
		potoObj.transform.localScale = new Vector3(	DefaultScale.x* imageWidth * multipleSize, 
		                              			   	DefaultScale.y* multipleSize, 
		                              				DefaultScale.z);
	}

	IEnumerator OtherPig()
	{
		isTouchEnable = false;
		SEManager.PlayFail();
		int trigger = 0;
		while(trigger < 2)
		{
			bCheckDance = !bCheckDance;
			if(bCheckDance)
			{
				HitObj.GetComponent<EP225_C2_Pig>().ShowDance(0, true);
			}
			else
			{
				HitObj.GetComponent<EP225_C2_Pig>().ShowDance(1, true);
			}
			
			trigger ++;
			yield return new WaitForSeconds(fChangeTime_Array[nStageNumber]);
		}
		// Taps are re-enabled directly here, without the TouchEnable pop or sound.
		isTouchEnable = true;
	}

	IEnumerator TouchEnable()
	{
		float TouchEnable_DestinationTime = 0.8f;
		SEManager.PlayTouchEnable();
		foreach(EP225_C2_Pig child in Pigs_Array)
		{
			// Each pig grows back from 0.05 smaller over 0.8 s, and taps open 1 s after the start.
			iTween.ScaleFrom(child.gameObject, iTween.Hash("scale", child.transform.localScale - new Vector3(0.05f, 0.05f, 0.05f), "time", TouchEnable_DestinationTime, "easetype", iTween.EaseType.easeInBack));
		}
		yield return new WaitForSeconds(1f);
		isTouchEnable = true;
	}

	/// <summary>
	/// Waits frame by frame and finishes only once the given cutscene object reports inactive.
	/// </summary>
	IEnumerator WaitCoroutine(GameObject Cut)
	{
		while(Cut.activeSelf)
		{
			yield return null;
		}
	}
}
