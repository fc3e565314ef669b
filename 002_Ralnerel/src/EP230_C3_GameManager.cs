/*
 * Runs a step-based sharing game in which the player drags items onto one of two SelectRect zones.
 * For each zone, a hidden quota comes from TotalGiveCount[nStep] and nRandNum. Control moves in a
 * chain of coroutines: StartStep counts the items and plays guides, then enables touch. Update
 * handles dragging, and a drop on a zone runs CheckStep. Once both zones hold the step's total,
 * ClearCoroutine plays the results and either shows the final clear or runs NextStep, which sets
 * up the next step and starts StartStep again. nStep, nRandNum, nDividingCount and isTouchEnable
 * are the state these coroutines share.
 */
using UnityEngine;
using System.Collections;

public class EP230_C3_GameManager : MonoBehaviour {

	public GameObject MainCamera;
	public Transform[] CameraPositions;

	public EP230_C3_SEManager SEManager;

	public GameObject[] ViewerStep;
	/// <summary>
	/// For each step, SecondStep_Obj[0] and [1] list the viewer objects for zone 0 and zone 1.
	/// </summary>
	public ThirdStepArray[] Viewers;

	public GameObject[] ItemStep;
	public SecondStepArray[] Items;

	public GameObject[] SelectRect;

	/// <summary>
	/// Items to hand out at each step, indexed by nStep; five entries cover steps 0 to 4.
	/// </summary>
	public int[] TotalGiveCount = new int[5]{ 2,3,4,5,5 };

	public GameObject[] CountNumbers;

	private int nStep = 0;
	/// <summary>
	/// Index of the next guide clip, advanced only around steps 0 and 3.
	/// </summary>
	private int nGuideNum = 1;
	/// <summary>
	/// Zone 0's quota is nRandNum+1. The value is only randomized in NextStep, so step 0 always
	/// uses 0.
	/// </summary>
	private int nRandNum = 0;
	private int nCSNum = 0;

	public Camera UICamera;
	private GameObject HitObj;

	private bool isTouchEnable;
	private float fWait_Time;
	private bool isDrag;
	private Vector3 scrSpace;
	private Vector3 offset;
	private Vector3 LastPosition;


	/// <summary>
	/// Items placed so far in each zone; NextStep resets both counts to zero.
	/// </summary>
	private int[] nDividingCount = new int[2];

	// Use this for initialization
	void Start () 
	{
		StartCoroutine ("StartStep");
	}
	
	// Update is called once per frame
	void Update () {
		if(isTouchEnable)
		{
			if(Input.GetMouseButtonDown(0) && !isDrag)
			{
				Ray gameRay = UICamera.ScreenPointToRay(Input.mousePosition);
				HitObj =  null;
				RaycastHit gameMark;
				if(Physics.Raycast(gameRay, out gameMark, Mathf.Infinity))
				{
					fWait_Time = 0.0f;
					if(gameMark.collider.gameObject.tag.Contains("CollisionBox"))
					{
						foreach(GameObject obj in SelectRect)
						{
							obj.GetComponent<EP230_C3_ViewerCollision>().ShowGuideLine();
						}
						HitObj  = gameMark.collider.gameObject;
						
						// scrSpace keeps the item's screen depth, moved 0.5 toward the camera.
						// offset keeps the grab point relative to the item's centre, so the item
						// does not jump to the pointer.
						scrSpace = UICamera.WorldToScreenPoint( HitObj.transform.position ) + new Vector3(0.0f,0.0f,-0.5f);
						offset = HitObj.transform.position - UICamera.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, scrSpace.z ) );
						isDrag = true;


						SEManager.Play_SE_DragStart();
						// The pressed item grows and the others shrink to 0.8 scale. Items whose
						// collider is off, which means already placed, ignore both calls.
						for(int i=0 ; i<Items[nStep].Obj.Length ; i++)
						{
							if(Items[nStep].Obj[i] == HitObj)
							{
								Items[nStep].Obj [i].GetComponent<EP230_C3_Item>().ClickItem();
							}
							else
							{
								Items[nStep].Obj [i].GetComponent<EP230_C3_Item>().UnClickItem();
							}
						}
						return;
					}
				}
				
			}
			
			if(Input.GetMouseButton(0) && isDrag )
			{
				fWait_Time = 0.0f;
				Vector3 currentPosition = new Vector3( Input.mousePosition.x, Input.mousePosition.y, scrSpace.z );
				Vector3 newPosition = UICamera.ScreenToWorldPoint( currentPosition ) + offset;

				// Each axis is clamped on its own. If the new point leaves the viewport in x, the
				// x from the last frame is kept while y still follows the pointer, so the item
				// slides along the screen edge.
				if( UICamera.WorldToViewportPoint(new Vector3(newPosition.x,newPosition.y,newPosition.z)).x <= 0.0f )
				{
					newPosition = new Vector3(LastPosition.x,newPosition.y,newPosition.z);
				}
				if( UICamera.WorldToViewportPoint(new Vector3(newPosition.x,newPosition.y,newPosition.z)).x >= 1.0f )
				{
					newPosition = new Vector3(LastPosition.x,newPosition.y,newPosition.z);
				}
				if( UICamera.WorldToViewportPoint(new Vector3(newPosition.x,newPosition.y,newPosition.z)).y <= 0.0f )
				{
					newPosition = new Vector3(newPosition.x,LastPosition.y,newPosition.z);
				}
				if( UICamera.WorldToViewportPoint(new Vector3(newPosition.x,newPosition.y,newPosition.z)).y >= 1.0f )
				{
					newPosition = new Vector3(newPosition.x,LastPosition.y,newPosition.z);
				}

				HitObj.transform.position = newPosition;

				LastPosition = HitObj.transform.position;
			}
			
			// On release, an item touching a zone goes to CheckStep. Otherwise it tweens home with
			// fail feedback and the other items return to normal scale.
			if (Input.GetMouseButtonUp (0))
			{
				isDrag = false;

				foreach(GameObject obj in SelectRect)
				{
					obj.GetComponent<EP230_C3_ViewerCollision>().HideGuideLine();
				}

				if(HitObj !=null)
				{
					if( HitObj.GetComponent<EP230_C3_Item >().GetIsCollision() )
					{
						Debug.Log("CheckStep");

						StartCoroutine("CheckStep");
					}
					else
					{
						Debug.Log("GoDefaultPosition");
						SEManager.Play_SE_DragFail();
						SEManager.Play_CS_Fails();
						HitObj.GetComponent<EP230_C3_Item>().GoDefaultPosition(false);


						for(int i=0 ; i<Items[nStep].Obj.Length ; i++)
						{
							if(HitObj != Items[nStep].Obj[i])
							{
								Items[nStep].Obj [i].GetComponent<EP230_C3_Item>().NormalItem();
							}
						}
					}
				}
				
			}
			
			fWait_Time += Time.deltaTime;
			if (fWait_Time >= 10.0f) 
			{
				fWait_Time = 0.0f;
				SEManager.Play_CS_Hints();
				SEManager.Show_Eff_GuideHand();

			}
		}
	}



	private IEnumerator CheckStep()
	{
		Debug.Log ("CheckStep");
		// Touch stays off while the drop is judged. HitObj is still needed until the end of this
		// coroutine.
		isTouchEnable = false;

		EP230_C3_Item item = HitObj.GetComponent<EP230_C3_Item> ();

		int selectRectNum = 0;

		// This finds which zone the item landed in, defaulting to 0 if none matches.
		for(int i=0  ; i<SelectRect.Length ; i++)
		{
			if(item.GetCollisionObject () == SelectRect[i])
			{
				selectRectNum = i;
				break;
			}
		}
		int nMaxNum = 0;

		// Example: TotalGiveCount[nStep]=4 and nRandNum=1 give zone 0 a quota of 2 and zone 1 a
		// quota of 4-2=2.
		if (selectRectNum == 0) {
			nMaxNum = nRandNum+1;
		} else if(selectRectNum == 1)
		{
			nMaxNum = (TotalGiveCount[nStep] - (nRandNum+1));
		}

		// Under quota, the next viewer in that zone takes the item's look unless it already
		// changed. The item is reset in place with its collider off, and the zone's counter is
		// shown on CountNumbers[zone+1]. The count clip and then a success clip are played to the
		// end.
		if(nDividingCount[selectRectNum] < nMaxNum )
		{
			if(!Viewers[nStep].SecondStep_Obj[selectRectNum].Obj[nDividingCount[selectRectNum]].GetComponent<EP230_C3_Viewer>().isChangeObj())
				Viewers[nStep].SecondStep_Obj[selectRectNum].Obj[nDividingCount[selectRectNum]].GetComponent<EP230_C3_Viewer>().ChangeObjectTex(HitObj);

			HitObj.GetComponent<EP230_C3_Item>().GoDefaultPosition(true);

			nDividingCount[selectRectNum]++;
			CountNumbers[selectRectNum+1].GetComponent<EP230_C3_Numbers>().ShowNumber(nDividingCount[selectRectNum]);

			yield return StartCoroutine(WaitCoroutine(SEManager.Play_CS_CountNumbers(nDividingCount[selectRectNum],nMaxNum)));

			yield return StartCoroutine(WaitCoroutine(SEManager.Play_CS_Successs()));
		}
		else
		{
			// The zone is already full: the item goes back with fail feedback and nothing is
			// counted.
			SEManager.Play_SE_DragFail();
			SEManager.Play_CS_Fails();
			HitObj.GetComponent<EP230_C3_Item>().GoDefaultPosition(false);
			yield return new WaitForSeconds(0.5f);
		}
	
		// The step is done only when both zones together reach the step's total, which equals the
		// sum of their quotas.
		int nTotalDividingCount = 0;
		for (int i = 0; i < nDividingCount.Length ; i++) {
			nTotalDividingCount += nDividingCount[i];
		}

	

		HitObj = null;
		if ( nTotalDividingCount >= TotalGiveCount[nStep]) {
			Debug.Log("clear step");
			yield return new WaitForSeconds(0.5f);
			StartCoroutine("ClearCoroutine");
		}
		else
		{
			isTouchEnable = true;
			for(int i=0 ; i<Items[nStep].Obj.Length ; i++)
			{
				Items[nStep].Obj[i].GetComponent<EP230_C3_Item>().NormalItem();
			}
		}

	}

	private IEnumerator StartStep()
	{
		// Guides play before counting only on steps 0 and 3. With nGuideNum starting at 1: step 0
		// plays guide 1 here and guide 2 after counting; steps 1 and 2 replay guide 2. NextStep
		// raises the number to 3 before step 3, which plays guides 3 and 4; step 4 replays guide
		// 4.
		if (nStep == 0 || nStep == 3)
		{
			yield return new WaitForSeconds(1.0f);
			yield return StartCoroutine (WaitCoroutine (SEManager.Play_CS_Guides (nGuideNum)));
			nGuideNum++;
		}

		yield return new WaitForSeconds (0.5f);

		yield return StartCoroutine (CountCoroutine ());

		yield return StartCoroutine (WaitCoroutine ( SEManager.Play_CS_Guides(nGuideNum) ) );

		yield return new WaitForSeconds (0.5f);
       
		if (nStep == 0) {
			SEManager.Show_Eff_GuideHand();
			yield return StartCoroutine (WaitCoroutine (SEManager.Play_CS_Guides (0)));
		}

		// Every child carrying an item script pulses once, to show the items can now be dragged.
		for (int i=0; i<ItemStep[nStep].transform.childCount ; i++) {
			if(ItemStep[nStep].transform.GetChild(i).GetComponent<EP230_C3_Item > () != null)
			{
				ItemStep[nStep].transform.GetChild(i).GetComponent<EP230_C3_Item>().ShowStrongItem();
			}
		}

		isTouchEnable = true;
		SEManager.Play_SE_Appear ();
	}

	private IEnumerator CountCoroutine()
	{

		int nCountNum = 1;
		// Counting runs from 1 to the step total. The number floats over item nCountNum-1 only
		// while such an item exists; for example, with 3 items and a total of 5, counts 4 and 5
		// play audio only.
		while (nCountNum <= TotalGiveCount[nStep]) {
				
			if (nCountNum <= Items [nStep].Obj.Length) {
				CountNumbers [0].GetComponent<EP230_C3_Numbers> ().SetCurrentPosition (Items [nStep].Obj [nCountNum - 1].transform.position);
				CountNumbers [0].GetComponent<EP230_C3_Numbers>().ShowNumber (nCountNum);
				Items [nStep].Obj [nCountNum - 1].GetComponent<EP230_C3_Item> ().ShowStrongItem ();
			}
			yield return StartCoroutine (WaitCoroutine (SEManager.Play_CS_CountNumbers (nCountNum,TotalGiveCount[nStep])));
			
			nCountNum++;
			yield return null;
		}
			
			yield return new WaitForSeconds(0.5f);
			yield return StartCoroutine (WaitCoroutine (SEManager.Play_CS_CountResults(nStep)));

			CountNumbers [0].GetComponent<EP230_C3_Numbers> ().HideNumber ();


	}

	private IEnumerator NextStep()
	{

		// The zone counts and the counters are cleared so the next step's quotas start from zero.
		for (int i = 0; i < nDividingCount.Length; i++) {
			nDividingCount[i] = 0;
		}
		foreach(GameObject child in CountNumbers)
		{
			if(child.GetComponent<EP230_C3_Numbers>() !=null)
			{
				child.GetComponent<EP230_C3_Numbers>().HideNumber();
			}
		}

		yield return new WaitForSeconds (0.5f);
		// The old items slide down 4 units for 0.5 seconds and are then switched off.
		iTween.MoveAdd(ItemStep[nStep],iTween.Hash("y",-4f, "time",0.5f));
		SEManager.Play_SE_DisAppear ();
		yield return new WaitForSeconds (0.5f);
		ItemStep [nStep].SetActive (false);

		nStep+=1;
		
		int nStandViewers = Viewers[nStep].SecondStep_Obj[0].Obj.Length;

		// Random is reseeded from the clock ticks cast to int, and nRandNum falls in
		// 0..nStandViewers-1.
		Random.seed = (int)System.DateTime.Now.Ticks;
		nRandNum = Random.Range (0, nStandViewers);


		// Zone 0 shows its first nRandNum+1 viewers, and zone 1 shows its first
		// TotalGiveCount-(nRandNum+1). For example, a total of 4 with nRandNum=2 shows 3 and 1.
		// The loop runs over zone 0's length, so zone 1 needs at least as many entries.
		for (int i = 0; i < Viewers[nStep].SecondStep_Obj[0].Obj.Length; i++) {

			if(i <= nRandNum )
			{
				Viewers[nStep].SecondStep_Obj[0].Obj[i].SetActive(true);
			}
			else
			{
				Viewers[nStep].SecondStep_Obj[0].Obj[i].SetActive(false);
			}

			if( i < TotalGiveCount[nStep] - (nRandNum + 1) )
			{
				Viewers[nStep].SecondStep_Obj[1].Obj[i].SetActive(true);
			}
			else
			{
				Viewers[nStep].SecondStep_Obj[1].Obj[i].SetActive(false);
			}
		}

		
		

		ItemStep [nStep].SetActive (true);		
		// The new items rise into place from 4 units below over 1 second.
		iTween.MoveFrom (ItemStep [nStep], iTween.Hash ("y", ItemStep [nStep].transform.position.y-4f ,"time", 1.0f));


		iTween.RotateTo(MainCamera, CameraPositions[nStep].rotation.eulerAngles, 1.0f);
		SEManager.Play_SE_NextStep();
		
		yield return new WaitForSeconds (1.5f);

		if (nStep == 3) {
			nGuideNum++;
		}
		
		// ClearCoroutine already activated the next viewer group, so the previous group is hidden
		// only after the camera turn.
		ViewerStep [nStep - 1].SetActive (false);
			
		StartCoroutine ("StartStep");



		
	}

	private IEnumerator ClearCoroutine ()
	{
		int nIndex = 0;
		while(true)
		{
			// For each result clip of this step and nRandNum, the matching counter is shown or
			// emphasized. A counter whose nCurrentNumber is 0 is set to the step total, and the
			// others pulse with a sound. The clip then plays to the end before the counter returns
			// to normal.
			if(nIndex < SEManager.CS_GameResults[nStep].SecondStep_Obj[nRandNum].Obj.Length)
			{
				if(CountNumbers[nIndex].GetComponent<EP230_C3_Numbers>().nCurrentNumber == 0)
				{
					CountNumbers[nIndex].GetComponent<EP230_C3_Numbers>().ShowNumber(TotalGiveCount[nStep]);
				}
				else
				{
					SEManager.Play_SE_Strong();
					CountNumbers[nIndex].GetComponent<EP230_C3_Numbers>().StrongNumber();

				}

				yield return StartCoroutine (WaitCoroutine (SEManager.Play_CS_GameResults (nStep,nRandNum,nIndex)));

				CountNumbers[nIndex].GetComponent<EP230_C3_Numbers>().NormalNumber();
				yield return new WaitForSeconds(0.5f);
				
				nIndex++;
				yield return null;
			}
			else
				break;
		}

		yield return new WaitForSeconds (0.5f);

		// The last viewer group ends the game; any earlier one activates the next group and
		// advances.
		if (nStep >= ViewerStep.Length - 1) {
			SEManager.Play_CS_Clear ();	
		} else {
			ViewerStep [nStep+1].SetActive (true);
			StartCoroutine ("NextStep");
		}
	}

	private IEnumerator WaitCoroutine(GameObject obj)
	{
		// The coroutine polls once a frame until the clip object switches itself off, which keeps
		// clips in sequence. An object that never switches off holds the caller forever.
		while (obj.activeSelf) {
			yield return null;
		}

	}
}
