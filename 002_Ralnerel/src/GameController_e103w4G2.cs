/*
 * Runs a matching round: four pockets named H, I, J and K_seed_pocket sit at shuffled slots in a
 * UI group, and the player drags one up toward four garden zones. Above a height threshold, the
 * drag slides the UI group down and tracks which zone's x band the pocket is over, moving a guide
 * marker there. touchRelease judges the drop. A match runs currectAction_Start, which sets the
 * pocket in place, shakes out seed effects and raises that zone's dummies; the fourth match shows
 * the end dialog. A mismatch, or a drop outside every zone, tweens the pocket back and shows a
 * random fail dialog.
 */
using UnityEngine;
using System.Collections;

public class GameController_e103w4G2 : myTouchController
{
	public GameObject UIGroup;
	/// <summary>
	/// Captured in Start; every height threshold in drag is an offset from its y.
	/// </summary>
	public Vector3 UIGroupOriginPos;
	bool isUIOut;
	
	/// <summary>
	/// In each zone array, [0] and [1] are the left and right x bounds, and [2] is the target
	/// handed to GuideLineController.
	/// </summary>
	public Transform[] H_xRange;
	public Transform[] I_xRange;
	public Transform[] J_xRange;
	public Transform[] K_xRange;
	/// <summary>
	/// Indexed 0 to 3 for H to K, and used as both the position target and the rotation target in
	/// currectAction_Start.
	/// </summary>
	public Transform[] pocketCurrectPos;

	public GameObject Eff_Guide;
	public GameObject Eff_GuideHand;

	/// <summary>
	/// One flag per zone, true while the dragged pocket is over that band. touchRelease checks them
	/// in H, I, J, K order, and the first true flag decides the drop.
	/// </summary>
	bool[] isLockXRange;

	/// <summary>
	/// Recorded in touchBegan and used by returnOriginPos as the return target, then zeroed.
	/// </summary>
	Vector3 touchTargetOriginPos;
	Vector3 touchTargetOriginScale;

	public GameObject[] Dummys;

	/// <summary>
	/// Incremented on each correct drop; currectAction_Start ends the round once it reaches 4.
	/// </summary>
	int clearCount;

	public GameObject DragController_ShowerDrag;
	public GameObject Dialog_SeedGame_Start;
	public GameObject[] Dialogs_Currect;
	public GameObject[] Dialogs_Fails;
	public GameObject Dialog_End;
	public GameObject Dialog_Wait;
	/// <summary>
	/// The first zone entered during a drag places the guide marker instantly; later zones tween
	/// it.
	/// </summary>
	bool isFirstContact = true;
	public GameObject[] Pockets;
	public GameObject[] PocketsPos;

	public AudioSource Snd_SeedFall;
	public AudioSource Snd_GuideLineMove;
	public AudioSource Snd_Touch;

	/// <summary>
	/// These wrappers share the base field's name, so the base. prefix is needed to reach the
	/// field.
	/// </summary>
	void touchEnable()
	{
		base.touchEnable = true;
	}

	void touchDisable()
	{
		base.touchEnable = false;
	}
    
	bool isStop;
	public float waitTime;
    float stime;
	/// <summary>
	/// Counts only while isStop is false, and shows Dialog_Wait each time waitTime passes, then
	/// restarts the count.
	/// </summary>
	public override void update()
	{

        if (!isStop)
        {
            stime = stime + Time.deltaTime;
            if (stime >= (waitTime))
            {
                Dialog_Wait.SetActive(true);
                stime = 0.0f;
            }
        }

	}

	void timerStart()
	{
		stime = 0.0f;
		isStop = false;
	}

	void timerStop()
	{
		isStop = true;
		stime = 0.0f;
	}

	void Start ()
	{
		// The idle timer stays stopped until a drop outside every zone calls timerStart.
		timerStop();
		touchDisable();
		StartCoroutine(guideOn());
		Dialog_SeedGame_Start.SetActive(true);


        ////----------RESOLUTION----------////
		UIGroupOriginPos = UIGroup.transform.position;
		isUIOut = false;
        ////----------RESOLUTION----------////	


		isLockXRange = new bool[4];
		// The loop body is empty; each flag is cleared by the comma expression in the iterator
		// part.
		for (int i =0; i < isLockXRange.Length; isLockXRange[i] = false, i++);

		
		int[] posIndex = {0,1,2,3,};


		// Pocket i goes to a shuffled slot; see G1's RandomSorting: a pocket may keep its own slot.
		RandomSorting(posIndex);
		for (int i = 0; i < posIndex.Length; i++)
		{
			// Pocket i moves to PocketsPos[posIndex[i]], so posIndex {3,1,0,2} puts Pockets[0] at
			// PocketsPos[3].
			Pockets[i].transform.position = PocketsPos[posIndex[i]].transform.position;
		}

	}
	
	public void RandomSorting(int[] ary)
	{
		for (int i = (ary.Length - 1); i > 0; i-- )
		{
			int r = Random.Range(0, i+1);
			int tmp = ary[i];
			ary[i] = ary[r];
			ary[r] = tmp;
		}
	}
	
	IEnumerator guideOn()
	{
		yield return new WaitForSeconds(2f);

		Eff_GuideHand.SetActive(true);

	}


	/// <summary>
	/// Reparents the pocket under UIGroup, slides the group back to its original y over 0.5 s, and
	/// clears the zone flags and isFirstContact, so the next drag starts fresh.
	/// </summary>
	void UIInAction(GameObject target)
	{
		isUIOut = false;
		isFirstContact = true;
		Eff_Guide.SetActive(false);
		for (int i = 0; i < isLockXRange.Length; isLockXRange[i] = false, i++);

		target.transform.parent = UIGroup.transform;
		iTween.MoveTo(UIGroup, iTween.Hash("y", UIGroupOriginPos.y, "time", 0.5f, "delay", 0.0f));

	}

	public override void drag(GameObject dragTarget)
	{
		// Every object except the four pockets is ignored.
		if(dragTarget == null ||
		   (!dragTarget.name.Equals("H_seed_pocket") && 
			!dragTarget.name.Equals("I_seed_pocket") && 
			!dragTarget.name.Equals("J_seed_pocket") && 
			!dragTarget.name.Equals("K_seed_pocket")))
		{
			return;
		}

		////----------RESOLUTION----------////
		//Checking isUIOut
		if (dragTarget.transform.position.y >= (UIGroupOriginPos.y + 0.4f) && !isUIOut)
		{
			isUIOut = true;
			
			dragTarget.transform.parent = UIGroup.transform.parent;
			iTween.MoveTo(UIGroup, iTween.Hash("y", UIGroupOriginPos.y - 0.7f, "time", 0.5f, "delay", 0.0f));
			
		}
		else if(dragTarget.transform.position.y < (UIGroupOriginPos.y + 0.3f) && isUIOut)
		{
			UIInAction(dragTarget);
		}
		
		//Checking SpecificRange
		if (dragTarget.transform.position.y >= (UIGroupOriginPos.y + 0.4f))
		{
			if (dragTarget.transform.position.x >= H_xRange[0].position.x &&
			    dragTarget.transform.position.x <= H_xRange[1].position.x &&
			    !isLockXRange[0])
			{
				Debug.Log("H Garden");
				isLockXRange[0] = true;
				GuideLineController(H_xRange[2]);
			}
			else if(dragTarget.transform.position.x <= H_xRange[0].position.x ||
			        dragTarget.transform.position.x >= H_xRange[1].position.x)
			{
				if (isLockXRange[0])
				{
					isLockXRange[0] = false;
				}
			}
			
			if (dragTarget.transform.position.x >= I_xRange[0].position.x &&
			    dragTarget.transform.position.x <= I_xRange[1].position.x &&
			    !isLockXRange[1])
			{
				Debug.Log("I Garden");
				isLockXRange[1] = true;
				GuideLineController(I_xRange[2]);

			}
			else if(dragTarget.transform.position.x <= I_xRange[0].position.x ||
			        dragTarget.transform.position.x >= I_xRange[1].position.x)
			{
				if (isLockXRange[1])
				{
					isLockXRange[1] =  false;
				}
			}
			
			if (dragTarget.transform.position.x >= J_xRange[0].position.x &&
			    dragTarget.transform.position.x <= J_xRange[1].position.x &&
			    !isLockXRange[2])
			{
				Debug.Log("J Garden");
				isLockXRange[2] = true;
				GuideLineController(J_xRange[2]);

				
			}
			else if(dragTarget.transform.position.x <= J_xRange[0].position.x ||
			        dragTarget.transform.position.x >= J_xRange[1].position.x)
			{
				if (isLockXRange[2])
				{
					isLockXRange[2] = false;
				}
			}
			
			if (dragTarget.transform.position.x >= K_xRange[0].position.x &&
			    dragTarget.transform.position.x <= K_xRange[1].position.x &&
			    !isLockXRange[3])
			{
				Debug.Log("k Garden");
				isLockXRange[3] = true;
				GuideLineController(K_xRange[2]);

			}
			else if(dragTarget.transform.position.x <= K_xRange[0].position.x ||
			        dragTarget.transform.position.x >= K_xRange[1].position.x) 
			{
				if (isLockXRange[3])
				{
					isLockXRange[3] = false;
				}
			}
		}
		////----------RESOLUTION----------////
    }
	
	public override void touchBegan(GameObject touchTarget)
	{
		// Any other touched object is ignored.
		if(touchTarget == null ||
		   (!touchTarget.name.Equals("H_seed_pocket") && 
			!touchTarget.name.Equals("I_seed_pocket") && 
			!touchTarget.name.Equals("J_seed_pocket") && 
			!touchTarget.name.Equals("K_seed_pocket")))
		{
			return;
		}

		if (touchTarget != null)
		{
			if(Eff_GuideHand.activeSelf)
			{
				Eff_GuideHand.SetActive(false);
			}
			Snd_Touch.Play();

		
			// Position and scale are saved here so a failed drop can return the pocket; the timer
			// stays stopped while the pocket is held.
			touchTargetOriginPos = touchTarget.transform.position;
			touchTargetOriginScale = touchTarget.transform.localScale;
			timerStop();
		}
	}
	
	
	public override void touchRelease(GameObject touchTarget)
	{
		if (touchTarget == null ||
		    (!touchTarget.name.Equals("H_seed_pocket") &&
		 !touchTarget.name.Equals("I_seed_pocket") &&
		 !touchTarget.name.Equals("J_seed_pocket") &&
		 !touchTarget.name.Equals("K_seed_pocket")))
		{
			return;
		}

		if (isLockXRange[0])
		{
			if (touchTarget.name.Equals("H_seed_pocket"))
			{
				Debug.Log("H Currect");

				// clearCount is raised before the coroutine reaches its final check, so on the
				// fourth match that check already sees 4.
				StartCoroutine(currectAction_Start(touchTarget, 0));
				clearCount++;
				Dialogs_Currect[0].SetActive(true);
			}
			else
			{
				Debug.Log("Not H fail");
				
				returnOriginPos(touchTarget);

				rand_FailDialog();

            }
		}
		else if (isLockXRange[1])
		{
			if (touchTarget.name.Equals("I_seed_pocket"))
			{
				Debug.Log("I Currect");

				StartCoroutine(currectAction_Start(touchTarget, 1));
				clearCount++;
				Dialogs_Currect[1].SetActive(true);

			}
			else
			{
				Debug.Log("Not I fail");
				
				returnOriginPos(touchTarget);
				rand_FailDialog();

			}
			
		}		
		else if (isLockXRange[2])
		{
			if (touchTarget.name.Equals("J_seed_pocket"))
			{
				Debug.Log("J Currect");

				StartCoroutine(currectAction_Start(touchTarget, 2));
				clearCount++;
				Dialogs_Currect[2].SetActive(true);

			}
			else
			{
				Debug.Log("Not J fail");
				
				returnOriginPos(touchTarget);
				rand_FailDialog();

			}
		}		
		else if (isLockXRange[3])
		{
			if (touchTarget.name.Equals("K_seed_pocket"))
			{
				Debug.Log("K Currect");

				StartCoroutine(currectAction_Start(touchTarget, 3));
				clearCount++;
				Dialogs_Currect[3].SetActive(true);
			}
			else
			{
				Debug.Log("Not K fail");
				
				returnOriginPos(touchTarget);
				rand_FailDialog();

			}
		}
		else
		{
			// Only a drop outside every zone restarts the idle timer; the mismatch branches above
			// leave it stopped.
			timerStart();
			returnOriginPos(touchTarget);

			rand_FailDialog();
        }
     }

    void rand_FailDialog()
    {
        // The index is 0 or 1, so Dialogs_Fails needs at least two entries.
        int rand = Random.Range(0, 2);
        Dialogs_Fails[rand].SetActive(true);



    }
			
	/// <summary>
	/// Disables touch and dragging for the whole sequence, so no second drop can be judged
	/// meanwhile. The pocket moves to its target over 0.5 s, rotates to it, and then shakes. Its
	/// net y offset is +0.05 − 0.03 + 0.03 − 0.03 + 0.03 = +0.05.
	/// </summary>
	IEnumerator currectAction_Start(GameObject target, int index)
	{

		base.touchEnable = false;
		isDragAble = false;
		iTween.MoveTo(target, iTween.Hash("name", "currectMoveAction", "position", pocketCurrectPos[index], "easetype", iTween.EaseType.easeOutSine, "time", 0.5f, "delay", 0.0f));
		yield return new WaitForSeconds(0.7f);
		iTween.Stop(target);

		iTween.RotateTo(target, iTween.Hash("name", "currectMoveRotate", "rotation", pocketCurrectPos[index], "easetype", iTween.EaseType.easeOutExpo, "time", 0.5f, "delay", 0.0f));
		yield return new WaitForSeconds(1f);
		iTween.Stop(target);

		iTween.MoveBy(target, iTween.Hash("name", "currectMoveRotate", "y", 0.05f, "time", 0.2f));
		yield return new WaitForSeconds(0.2f);
		iTween.MoveBy(target, iTween.Hash("easetype", iTween.EaseType.easeInExpo, "y", -0.03f, "time", 0.1f));
		yield return new WaitForSeconds(0.2f);
		// The pocket's first child is the template for the seed effect; each clone is parented to
		// the pocket at that child's position.
		GameObject seedEff = Instantiate(target.transform.GetChild(0).gameObject) as GameObject;
		seedEff.transform.parent = target.transform;
		seedEff.transform.position = target.transform.GetChild(0).position;
		seedEff.SetActive(true);
		Snd_SeedFall.Play();

		iTween.MoveBy(target, iTween.Hash("easetype", iTween.EaseType.easeOutExpo, "y", 0.03f, "time", 0.3f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveBy(target, iTween.Hash("easetype", iTween.EaseType.easeInExpo, "y", -0.03f, "time", 0.1f));
		StartCoroutine(dummyAction(index));

		yield return new WaitForSeconds(0.2f);
		GameObject seedEff2 = Instantiate(target.transform.GetChild(0).gameObject) as GameObject;
		seedEff2.transform.parent = target.transform;
		seedEff2.transform.position = target.transform.GetChild(0).position;
		seedEff2.SetActive(true);
		iTween.MoveBy(target, iTween.Hash("easetype", iTween.EaseType.easeOutExpo, "y", 0.03f, "time", 0.3f));
		Snd_SeedFall.Play();
		
		yield return new WaitForSeconds(1.5f);
		// Below four matches, this resets the same state as returnOriginPos and re-enables input.
		// At four, it hides the pocket and the UI group and stops the timer after the end dialog.
		if (clearCount < 4)
		{
			target.SetActive(false);
			iTween.MoveTo(UIGroup, iTween.Hash("y", UIGroupOriginPos.y, "time", 0.5f, "delay", 0.0f));
			isUIOut = false;
			isFirstContact = true;
			Eff_Guide.SetActive(false);
			for (int i = 0; i < isLockXRange.Length; isLockXRange[i] = false, i++);
			
			touchTargetOriginPos = Vector3.zero;
			base.touchEnable = true;
			isDragAble = true;
		}
		else
		{
			target.SetActive(false);
			Eff_Guide.SetActive(false);
			Debug.Log("first step clear");
			yield return new WaitForSeconds(0.5f);
			Dialog_End.SetActive(true);
			UIGroup.SetActive(false);
			timerStop();
		}
	}
	
	/// <summary>
	/// Raises each child of the matching dummy group to a fixed world y over 1.5 s, starting one
	/// every 0.7 s.
	/// </summary>
	IEnumerator dummyAction(int index)
	{
		
		foreach (Transform child in Dummys[index].transform)
		{
			iTween.MoveTo(child.gameObject, iTween.Hash("easetype", iTween.EaseType.easeOutBack, "y", 0.07133229f, "time", 1.5f));
			yield return new WaitForSeconds(0.7f);
		}
	}
	
	/// <summary>
	/// Input stays off until the 1 s return tween calls chageParent. The UI group and zone state
	/// reset at once. touchTargetOriginPos can be zeroed right away because the Vector3 in the
	/// tween hash is its own copy.
	/// </summary>
	void returnOriginPos(GameObject target)
	{
		base.touchEnable = false;
		isDragAble = false;

		iTween.MoveTo(target, iTween.Hash("position", touchTargetOriginPos, "time", 1f, "delay", 0.0f, "oncomplete", "chageParent", "oncompletetarget", this.gameObject, "oncompleteparams", target));

		iTween.MoveTo(UIGroup, iTween.Hash("y", UIGroupOriginPos.y, "time", 0.5f, "delay", 0.0f));
		isUIOut = false;
		isFirstContact = true;
		Eff_Guide.SetActive(false);
		for (int i = 0; i < isLockXRange.Length; isLockXRange[i] = false, i++);
		
		touchTargetOriginPos = Vector3.zero;

	}
	
	/// <summary>
	/// Runs as the iTween oncomplete of returnOriginPos, with the pocket passed in as
	/// oncompleteparams.
	/// </summary>
	void chageParent(GameObject target)
	{
		base.touchEnable = true;
		isDragAble = true;
		target.transform.parent = UIGroup.transform;
	}
	
	/// <summary>
	/// Each branch stops the marker's current tween first, so a new move never runs alongside an
	/// old one. The first zone snaps the marker there and shows it; later zones play a sound and
	/// tween it over 0.5 s.
	/// </summary>
	void GuideLineController(Transform selectedPos)
	{
		if (isFirstContact)
		{
			iTween.Stop(Eff_Guide);
			isFirstContact = false;
			Eff_Guide.transform.position = selectedPos.position;
			Eff_Guide.SetActive(true);
		}
		else
		{
			iTween.Stop(Eff_Guide);
			Snd_GuideLineMove.Play();
			iTween.MoveTo(Eff_Guide, iTween.Hash("position", selectedPos, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "delay", 0.0f));
		}
	}
}
