/*
 * Runs a colour-sorting round in which twelve trash items, four in each of the blue, red and
 * yellow arrays, are dragged one at a time towards three wastebaskets. Update turns a tap into a
 * selection through SelectTrash, drags the selected item in MoveTouch, and on release sends
 * RangeSuccessAndFail or OriginalPointBack to the item's object. A MoveTouch_trash component on
 * that object answers by calling RangeSuccess, RangeFail or OriginalPointTrash back here through
 * SendMessage. Timed steps run in the TimeCheck coroutine, which reacts to boolean flags and is
 * restarted by name each time a flag is set. TimeCheck2 plays the ending once gameCount reaches
 * 12, and an idle timer based on checkTime plays a waiting cue.
 */
using UnityEngine;
using System.Collections;

public class GameContoller_e106W1 : MonoBehaviour {
	/// <summary>
	/// Indexed by colour as 0 blue, 1 red, 2 yellow, matching the selectColorNum values SelectTrash
	/// assigns; Start reads indices 0 to 2 of this array and of dragGuideFx.
	/// </summary>
	public GameObject[] wastebasket;
	public GameObject[] basketTouchEffect;
	/// <summary>
	/// Each colour array is read at indices 0 to 3. An item's combined index is its slot here plus
	/// 0, 4 or 8 for blue, red or yellow, and that index is used by bSelect, bCorrect and
	/// trash_Num.
	/// </summary>
	public GameObject[] trash_blue;
	public GameObject[] trash_red;
	public GameObject[] trash_yellow;
	public GameObject startSound;
	public GameObject[] colorSound;
	public GameObject[] questionSound;
	public GameObject[] successFx;
	public GameObject[] successSound;
	public GameObject[] colorFailSound;
	public GameObject waitingSound;
	public GameObject clickSound;



	public GameObject pritevioSound;
	public GameObject bootsSound;
	public GameObject cameraAni;

	public AudioClip failSoundClip;
	public AudioClip stratSoundClip;
	public AudioClip selectSoundClip;
	public Transform[] dragPosition;
	public GameObject[] colorEndEffect;
	public GameObject endGameAction;
	public GameObject cleanAction;
	public GameObject[] dragGuideFx;
	bool bEndGameAction;
	bool bEndGamePlay;
	public bool isTouchEnable = false;
	public bool isTouchMove=false;
	/// <summary>
	/// Set by SelectSuccessAndFail when at most one item is selected. It decides whether dragging
	/// is allowed and whether a release asks the item to judge its drop or to return home.
	/// </summary>
	bool bSuccessAndFail=false;
	bool bActionStart=false;
	/// <summary>
	/// Scales the pointer's y and z in MoveTouch by catchSpeed/1000 before clamping.
	/// </summary>
	public float catchSpeed=0;

	bool bSelectDelay=false;
	bool bBasketSelect=false;
	bool bRangeFailDelay=false;
	bool bColorEndDelay=false;
	bool bClickSoundDelay=false;
	bool bScaleAction=false;
	bool bWastebasket=false;
	bool bOriganlPosition=false;

	/// <summary>
	/// Current colour index, 0 to 2, used to pick the basket, guide, effects and sounds.
	/// </summary>
	int selectColorNum=0;
	int selectCount = 0;
	int gameCount = 0;
	/// <summary>
	/// Combined index (0 to 11) of the item picked last, used by RangeSuccess and SuccessAniStop.
	/// </summary>
	int trash_Num=0;
	int endCount=0;
	int ranNum=0;
	
	/// <summary>
	/// bSelect and bCorrect hold one flag per combined item index, and bBasket marks a colour whose
	/// basket is finished.
	/// </summary>
	private bool[] bCorrect=new bool[12];
	private bool[] bSelect=new bool[12];
	private bool[] bBasket = new bool[3];
	
	/// <summary>
	/// Captured in Start and restored by DragPositonOrignal after each drag.
	/// </summary>
	private Vector3[] originalPosition=new Vector3[3];
	private Vector3[] originalScale=new Vector3[3];

	/// <summary>
	/// Time of the last input or timed step. Update fires the idle cue once Time.time passes
	/// checkTime + waitActionDelay, and float.MaxValue keeps it from firing.
	/// </summary>
	[HideInInspector]
	float checkTime=float.MaxValue;
	
	void SetCheckTimeNow()
	{
		checkTime=Time.time;
	}
	
	void SetCheckTimeMax()
	{
		checkTime=float.MaxValue;
	}




	public Camera cam;
	
	Ray ray;
	RaycastHit hit;
	GameObject hitObj2;
	
	Plane objPlane;
	GameObject target; 
	float distance;

	Vector3 itemsOriginScale;
	Vector3 centerPostion;
	public float waitActionDelay;
	bool bWaitAction;
	bool bStartSelect;
	public GameObject right_Range_Item_red;
	public GameObject right_Range_Item_blue;
	public GameObject right_Range_Item_yellow;
	/// <summary>
	/// Drop zone for the current item, chosen by colour in SelectTrash and measured against in
	/// MoveTouch.
	/// </summary>
	GameObject right_Range_Item;

	public GameObject twinkeSound;
	/// <summary>
	/// Sets bActionStart before starting TimeCheck, so its first pass plays the intro: 3 s, start
	/// sound, 2.5 s more, then StartSelectBasket2 enables touch.
	/// </summary>
	void Start()
	{
		for(int a=0;a<12;a++)
		{
			bCorrect[a]=false;
			bSelect[a]= false;

		}
		for(int a=0;a<3;a++)
		{
			originalPosition[a]=wastebasket[a].transform.position;
			originalScale[a]=dragGuideFx[a].transform.localScale;
		}

		isTouchEnable = false;
		SetCheckTimeNow();
		bActionStart=true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	void Update()
	{


		// GameEndAciton sets this, after which input is ignored for good.
		if(bEndGamePlay)
		{
			return;
		}
		if(isTouchEnable){
			if(!bEndGamePlay)
			{
				// With waitActionDelay 10 and checkTime 5, this fires on the first frame after 15
				// s. Resetting checkTime below makes it repeat at most once per delay.
				if(Time.time>checkTime+waitActionDelay)
				{
					Debug.Log("waitAction");
					bWaitAction=true;
					StopCoroutine("TimeCheck");
					StartCoroutine("TimeCheck");
					SetCheckTimeNow();
				}

			}

		} 

		#region 터치가능할때.
		// Taps are ignored while touch is disabled or while bColorEndDelay is set.
		if(Input.GetMouseButtonDown(0)&&isTouchEnable&&!bColorEndDelay)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,100))
			{
				hitObj2 = hit.transform.gameObject;
				

				// StartSelectBasket2 clears bBasketSelect, so after the intro taps go to
				// SelectTrash. While the flag is set, a tap on a basket only records its index.
				if(bBasketSelect)
				{
					for(int i=0;i<wastebasket.Length;i++)
					{
						if(hitObj2.name==wastebasket[i].name)
						{
							if(bBasket[i])
							{
								// This return leaves Update for the whole frame, so drag and
								// release handling are skipped too.
								return;
							}
							Debug.Log("hitObj.name hitObj.name :: i ::"+i);
							selectColorNum=i;
							SetCheckTimeNow();

						}
					}
					
				}

				else{
					SelectTrash();
				}

					
			}


		}


		#endregion

		// Dragging needs both isTouchMove from SelectTrash and bSuccessAndFail from
		// SelectSuccessAndFail, and each dragged frame restarts the idle countdown.
		if(Input.GetMouseButton(0)&&isTouchMove&&bSuccessAndFail)
		{
			MoveTouch();
			SetCheckTimeNow();
		}
		#region 손가락을 놓았을 때.
		if(Input.GetMouseButtonUp(0))
		{
			// A release with no selected item does nothing.
			if(target==null)
			{
				return;

			}
			// Restores the basket and sets bSelectDelay. TimeCheck then hides the success effect,
			// stops the item's animation and re-enables input about 1.6 s later.
			DragPositonOrignal();
			dragGuideFx[selectColorNum].SetActive(false);
			target.animation.Play();
			twinkeSound.SetActive(false);
			// Checks all twelve items by name across the three arrays; only the object whose name
			// equals target's receives a message.
			for(int i=0;i<4;i++)
			{
				isTouchMove=false;
				isTouchEnable=false;
				if(target.name==trash_blue[i].name)
				{
					if(bSuccessAndFail)
					{
						trash_blue[i].SendMessage("RangeSuccessAndFail",target,SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						trash_blue[i].SendMessage("OriginalPointBack",target,SendMessageOptions.DontRequireReceiver);
					}

				}
				else if(target.name==trash_red[i].name)
				{
					if(bSuccessAndFail)
					{
						trash_red[i].SendMessage("RangeSuccessAndFail",target,SendMessageOptions.DontRequireReceiver);
					}

					else
					{
						trash_red[i].SendMessage("OriginalPointBack",target,SendMessageOptions.DontRequireReceiver);
					}
				}
				else if(target.name==trash_yellow[i].name)
				{
					if(bSuccessAndFail)
					{
						trash_yellow[i].SendMessage("RangeSuccessAndFail",target,SendMessageOptions.DontRequireReceiver);
					}

					else
					{
						trash_yellow[i].SendMessage("OriginalPointBack",target,SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			// target stays set when bSuccessAndFail is false; otherwise it is cleared so MoveTouch
			// has nothing to move until the next selection.
			if(bSuccessAndFail)
			{
				target=null;
			}
			SetCheckTimeNow();
		}
		#endregion
	}
	#region 타워처럼 움직이는 코드.
	/// <summary>
	/// Tilts the colour's basket to 25 degrees on x and lifts it by 0.04. The guide then pulses by
	/// 1.05 in ping-pong until DragPositonOrignal stops it and resets its scale.
	/// </summary>
	void DragPosition()
	{
		dragGuideFx[selectColorNum].SetActive(true);
		iTween.RotateTo(wastebasket[selectColorNum],iTween.Hash("x",25,"time",0.1f,"easetype",iTween.EaseType.linear));
		iTween.MoveBy(wastebasket[selectColorNum],iTween.Hash("y",0.04f,"time",0.1f,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.ScaleBy(dragGuideFx[selectColorNum],iTween.Hash("x",1.05f,"y",1.05f,"z",1.05f,"Time",0.3f,"LoopType","PingPong"));
		Debug.Log("DragPosition DragPosition");
	}
	void DragPositonOrignal()
	{
		iTween.RotateTo(wastebasket[selectColorNum],iTween.Hash("x",0,"time",0.1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(wastebasket[selectColorNum],originalPosition[selectColorNum],0.1f);
		iTween.Stop(dragGuideFx[selectColorNum]);
		dragGuideFx[selectColorNum].transform.localScale=originalScale[selectColorNum];
		bSelectDelay=true;

		// Restarting TimeCheck by name abandons any wait in progress. That branch already cleared
		// its flag, so its remaining steps are lost, and the new pass starts from the first
		// pending flag in TimeCheck's order.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	#endregion



	/// <summary>
	/// Ends the intro's basket phase so taps select trash, and plays the start clip.
	/// </summary>
	void StartSelectBasket2()
	{
		bBasketSelect = false ;
		isTouchEnable=true;

		AudioSource.PlayClipAtPoint(stratSoundClip,Vector3.zero);
	}
	/// <summary>
	/// Hides every basket, shows only the selectColorNum one, and moves all of them towards
	/// centerPostion over 1 s. centerPostion stays at the zero vector until BasketMoveAndHide
	/// assigns it.
	/// </summary>
	void RandomHideBask()
	{
		for(int i=0;i<wastebasket.Length;i++)
		{
			wastebasket[i].SetActive(false);
		}
		for(int j=0;j<wastebasket.Length;j++)
		{
			if(selectColorNum==j)
			{
				wastebasket[j].SetActive(true);
			}
			iTween.MoveTo(wastebasket[j],centerPostion,1);
		}
	}
	/// <summary>
	/// Uses basket 1's local position as the centre, moves all baskets there over 1 s, and hides
	/// each one whose colour is not finished in bBasket.
	/// </summary>
	void BasketMoveAndHide()
	{
		bStartSelect=true;
		centerPostion=wastebasket[1].transform.localPosition;
		for(int i=0;i<wastebasket.Length;i++)
		{
			iTween.MoveTo(wastebasket[i],centerPostion,1);
				if(!bBasket[i])
				{
					wastebasket[i].SetActive(false);

				}
		}
	}
	/// <summary>
	/// The three branches differ only in colour: index offset 0, 4 or 8, drop zone, and
	/// selectColorNum 0, 1 or 2.
	/// </summary>
	void SelectTrash()
	{
		for(int i=0;i<4;i++)
		{
			if(hitObj2.name==trash_blue[i].name)
			{
				Debug.Log("Move blue::"+trash_blue[i].name);
				// The hit object's name needs at least two underscores and an integer third part,
				// or Split/int.Parse throws. The number is 1-based, so a third part of 3 gives
				// trashIndex 2.
				int last_Num = int.Parse(hitObj2.name.Split('_')[2]);
				bSelect[i]=true;
				trash_Num=i;
				Debug.Log("index index index ::"+last_Num);
				trash_blue[i].SendMessage("ActionMoveTrash",SendMessageOptions.DontRequireReceiver);
				// This runs before selectColorNum is reassigned below, so its switch sees the
				// colour left from the previous selection.
				SelectSuccessAndFail(0,last_Num-1);
				target=null;
				target = hit.transform.gameObject;
				right_Range_Item=right_Range_Item_blue;
				selectColorNum=0;
				// If bSuccessAndFail is still false, dragging is allowed unless gameCount is 4. If
				// it is true, bootsSound stops and this colour's cue plays.
				if(!bSuccessAndFail)
				{
					if(gameCount!=4)
					{
						Debug.Log("NONO NONO NONO NONO ");
						isTouchMove=true;
					}
				}
				else
				{
					isTouchMove=true;
					bootsSound.audio.Stop();
					colorSound[selectColorNum].SetActive(true);
				}

				DragPosition();
				
			}
			else if(hitObj2.name==trash_red[i].name)
			{
				Debug.Log("Move red::"+trash_red[i].name);
				int last_Num = int.Parse(hitObj2.name.Split('_')[2]);
				bSelect[i+4]=true;
				trash_Num=i+4;
				trash_red[i].SendMessage("ActionMoveTrash",SendMessageOptions.DontRequireReceiver);
				SelectSuccessAndFail(1,last_Num-1);
				target=null;
				target = hit.transform.gameObject;
				right_Range_Item=right_Range_Item_red;
				selectColorNum=1;
				if(!bSuccessAndFail)
				{
					if(gameCount!=4)
					{
						Debug.Log("NONO NONO NONO NONO ");
						isTouchMove=true;
					}
				}
				else
				{
					isTouchMove=true;
					bootsSound.audio.Stop();
					colorSound[selectColorNum].SetActive(true);
				}

				DragPosition();
				
			}
			else if(hitObj2.name==trash_yellow[i].name)
			{
				Debug.Log("Move yellow::"+trash_yellow[i].name);
				bSelect[i+8]=true;
				trash_Num=i+8;
				int last_Num = int.Parse(hitObj2.name.Split('_')[2]);
				trash_yellow[i].SendMessage("ActionMoveTrash",SendMessageOptions.DontRequireReceiver);
				SelectSuccessAndFail(2,last_Num-1);
				target=null;
				target = hit.transform.gameObject;
				right_Range_Item=right_Range_Item_yellow;
				selectColorNum=2;
				if(!bSuccessAndFail)
				{
					if(gameCount!=4)
					{
						Debug.Log("NONO NONO NONO NONO ");
						isTouchMove=true;
					}
				}
				else
				{
					isTouchMove=true;
					bootsSound.audio.Stop();
					colorSound[selectColorNum].SetActive(true);
				}

				DragPosition();

			}
			
		}
		
	}
	/// <summary>
	/// Moves target under the pointer, then shows whether it sits inside right_Range_Item's zone by
	/// twinkling or animating the item.
	/// </summary>
	void MoveTouch()
	{
		if(target==null)
		{
			return;
		}
		// A horizontal plane through the item keeps it at its current height while it follows the
		// pointer.
		objPlane = new Plane(Vector3.up,target.transform.position);
		ray = cam.ScreenPointToRay(Input.mousePosition);
		objPlane.Raycast(ray,out distance);
		Vector3 hitPoint=ray.GetPoint(distance);
		// With z 10 and catchSpeed 20: 10 + 10*0.02 = 10.2, then Min(11.4, 10.2) - 0.24 = 9.96. y
		// is treated the same way with limit 19.1 and offset 0.14.
		hitPoint.z=hitPoint.z+hitPoint.z*0.001f*catchSpeed;
		hitPoint.z=Mathf.Min(11.4f,hitPoint.z)-0.24f;
		
		hitPoint.y=hitPoint.y+hitPoint.y*0.001f*catchSpeed;
		hitPoint.y=Mathf.Min(19.1f,hitPoint.y)-0.14f;
		target.transform.position= hitPoint;

		// The zone radius is the drop zone's renderer depth minus 0.15, so a depth of 1.0 accepts
		// distances up to 0.85.
		if(Vector3.Distance(target.transform.position,right_Range_Item.transform.position)<=right_Range_Item.renderer.bounds.size.z-0.15f)
		{
			target.animation.Stop();
			twinkeSound.SetActive(true);
			for(int i=0;i<4;i++)
			{
				if(target.name==trash_blue[i].name)
				{
					if(bSuccessAndFail)
					{
						trash_blue[i].SendMessage("TwinkleStart",target,SendMessageOptions.DontRequireReceiver);
					}

				}
				else if(target.name==trash_red[i].name)
				{
					if(bSuccessAndFail)
					{
						trash_red[i].SendMessage("TwinkleStart",target,SendMessageOptions.DontRequireReceiver);
					}
				}
				else if(target.name==trash_yellow[i].name)
				{
					if(bSuccessAndFail)
					{
						trash_yellow[i].SendMessage("TwinkleStart",target,SendMessageOptions.DontRequireReceiver);
					}

				}
			}
		}
		else
		{
			target.animation.Play();
			twinkeSound.SetActive(false);
			for(int i=0;i<4;i++)
			{
				if(target.name==trash_blue[i].name)
				{

						trash_blue[i].SendMessage("TwinkleStop",target,SendMessageOptions.DontRequireReceiver);


				}
				else if(target.name==trash_red[i].name)
				{

						trash_red[i].SendMessage("TwinkleStop",target,SendMessageOptions.DontRequireReceiver);

				}
				else if(target.name==trash_yellow[i].name)
				{
					trash_yellow[i].SendMessage("TwinkleStop",target,SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		// MoveTouch runs every dragged frame, so TimeCheck restarts each frame. Its 1 s
		// click-sound wait only finishes after dragging stops, and then it re-enables taps and
		// turns isTouchMove off.
		clickSound.SetActive(true);
		bClickSoundDelay=true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		// While dragging, new taps and the idle timer stay off.
		isTouchEnable=false;
		
	}
	/// <summary>
	/// Counts current selections. Only when at most one is set does it mark bSuccessAndFail, and on
	/// a colour match it also sets bCorrect at trashIndex plus the colour offset.
	/// </summary>
	void SelectSuccessAndFail(int moveColorItem,int trashIndex)
	{

		if(bEndGameAction&&bColorEndDelay)
		{
			return;
		}
		#region selectCheck();

		for(int i=0;i<12;i++)
		{
			if(bSelect[i])
			{
				selectCount++;
				
			}
		}
		// With two or more selections, bSuccessAndFail keeps its previous value; selectCount is
		// reset afterwards so the next call recounts from zero.
		if(selectCount<=1)
		{
			switch (selectColorNum)	
			{
			case 0:
				if(selectColorNum==moveColorItem)
				{
					Debug.Log("success  trashIndex trashIndex ::"+trashIndex);
					bCorrect[trashIndex]=true;
					bSuccessAndFail=true;
				}
				else
				{
					Debug.Log("fail");
					bSuccessAndFail=true;

				}
				break;
			case 1:
				if(selectColorNum==moveColorItem)
				{
					Debug.Log("success");
					bCorrect[trashIndex+4]=true;
					bSuccessAndFail=true;
				}
				else
				{
					Debug.Log("fail");
					bSuccessAndFail=true;

				}
				break;
			case 2:
				if(selectColorNum==moveColorItem)
				{
					Debug.Log("success");
					bCorrect[trashIndex+8]=true;
					bSuccessAndFail=true;
				}
				else
				{
					Debug.Log("fail");
					bSuccessAndFail=true;

				}
				break;


			}
		}
		selectCount=0;
		#endregion

	}
	/// <summary>
	/// The item's MoveTouch_trash calls this through SendMessage after a drop inside its drop zone.
	/// </summary>
	void RangeSuccess()
	{

		isTouchEnable=false;
		isTouchMove=false;

		gameCount++;
		Debug.Log("RangeSuccess target.name target.name ::"+target.name);
		Debug.Log("RangeSuccess trash_Num trash_Num ::"+trash_Num);
		bCorrect[trash_Num]=true;

		successFx[selectColorNum].SetActive(true);

		// Random.Range with ints excludes the upper bound, giving 0, 1 or 2, so successSound needs
		// three entries.
		ranNum=Random.Range(0,3);
		successSound[ranNum].SetActive(true);
		for(int i=0;i<12;i++)
		{
			 bSelect[i]= false;
		}
		ColorEndGame();

	}
	/// <summary>
	/// Maps trash_Num back to its array by range: 0–3 blue, 4–7 red, 8–11 yellow. For example, 6
	/// gives trash_red[2].
	/// </summary>
	void SuccessAniStop()
	{
		if(trash_Num<4)
		{
			trash_blue[trash_Num].SendMessage("TwinkleStop",target,SendMessageOptions.DontRequireReceiver);
			trash_blue[trash_Num].animation.enabled=false;
		}
		else if(trash_Num>=4&&trash_Num<8)
		{
			trash_red[trash_Num-4].SendMessage("TwinkleStop",target,SendMessageOptions.DontRequireReceiver);
			trash_red[trash_Num-4].animation.enabled=false;
		}
		else
		{
			trash_yellow[trash_Num-8].SendMessage("TwinkleStop",target,SendMessageOptions.DontRequireReceiver);
			trash_yellow[trash_Num-8].animation.enabled=false;
		}

	}
	/// <summary>
	/// Only the twelfth success triggers the ending; any other count just disables input until a
	/// TimeCheck step turns it back on.
	/// </summary>
	void ColorEndGame()
	{
		if(gameCount==12)
		{
			bBasket[selectColorNum]=true;
			for(int i=0;i<bCorrect.Length;i++)
			{
				if(bCorrect[i])
				{
					endCount++;
					Debug.Log("bCorrect[trash_Num] bCorrect[trash_Num]::"+i);

				}


			}
			Debug.Log("endCount endCount ::"+endCount);
			if(gameCount==12)
			{
				Debug.Log("End scene");
				bEndGameAction=true;
			
				// TimeCheck2 waits 2 s, shows this colour's end effect, waits 2 s, shows
				// cleanAction, then waits 4 s before GameEndAciton.
				StopCoroutine("TimeCheck2");
				StartCoroutine("TimeCheck2");
			}
			else
			{
				isTouchEnable=true;
				isTouchMove = true;
				Debug.Log("restart color");
				endCount=0;
				
				isTouchEnable=true;
			}

		}
		else
		{
			isTouchEnable=false;
			isTouchMove = false;

		}

	}
	/// <summary>
	/// Called when an item is sent home. It clears every bSelect and bCorrect flag but leaves
	/// gameCount unchanged, then re-enables taps 1 s later through bOriganlPosition.
	/// </summary>
	void OriginalPointTrash()
	{
		for(int i=0;i<12;i++)
		{
			bSelect[i] = false;
			bCorrect[i]=false;
		}
		bOriganlPosition=true;
		AudioSource.PlayClipAtPoint(failSoundClip,Vector3.zero);
		
		int ranNUm = Random.Range(0,3);
		Debug.Log("RangeFail RangeFail");
		colorFailSound[ranNUm].SetActive(true);

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");


	}
	/// <summary>
	/// Ignored while bColorEndDelay or bBasketSelect is set. ColorEndGame only ends the game at 12,
	/// so at 4 it just disables input.
	/// </summary>
	void RangeFail()
	{


		if(bColorEndDelay)
		{

			return;
		}
		if(bBasketSelect)
		{
			return;
		}
		isTouchEnable=false;
		isTouchMove=false;
		#region 엔드씬
		if(gameCount==4)
		{
			ColorEndGame();
		}
		#endregion
		int ranNUm = Random.Range(0,3);
		Debug.Log("RangeFail RangeFail");
		colorFailSound[ranNUm].SetActive(true);
		for(int i=0;i<12;i++)
		{
			
			bSelect[i] = false;
		}
		bRangeFailDelay=true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");

	}
	/// <summary>
	/// Swaps cleanAction for endGameAction and sets bEndGamePlay, which makes Update return at once
	/// from then on.
	/// </summary>
	void GameEndAciton()
	{
		Debug.Log("End GameEndAciton scene");
		cleanAction.SetActive(false);
		endGameAction.SetActive(true);
		bEndGamePlay=true;
		isTouchEnable=false;
	}
	#region

	/// <summary>
	/// Handles at most one flag per pass, in the order written, clears it before waiting, then
	/// yields a frame and checks again.
	/// </summary>
	IEnumerator TimeCheck()
	{
		for(;;)
		{
			if(bActionStart)
			{
				bActionStart=false;
				yield return new WaitForSeconds(3);
				startSound.SetActive(true);
				yield return new WaitForSeconds(2.5f);
				StartSelectBasket2();
				SetCheckTimeNow();
				isTouchEnable=true;
			}
			else if(bSelectDelay)
			{
				bSelectDelay=false;
				yield return new WaitForSeconds(1.5f);
				Debug.Log("bSelectDelay bSelectDelay");
				successFx[selectColorNum].SetActive(false);
				yield return new WaitForSeconds(0.1f);
				SuccessAniStop();
				
				isTouchMove=true;
				isTouchEnable=true;
				yield return new WaitForSeconds(1f);
			}
			else if(bClickSoundDelay)
			{
				bClickSoundDelay=false;
				yield return new WaitForSeconds(1);
				clickSound.SetActive(false);
				isTouchEnable=true;
				isTouchMove=false;
				SetCheckTimeNow();
				
			}
			else if(bWaitAction)
			{
				bWaitAction=false;
				// With three or more correct items counted at the end, the loop breaks and this
				// coroutine stops until the next restart.
				if(endCount>=3)
				{
					break;
				}
				waitingSound.SetActive(true);
				yield return new WaitForSeconds(1);
				isTouchEnable=true;
				SetCheckTimeNow();
			}
			else if(bScaleAction)
			{
				bScaleAction=false;
				yield return new WaitForSeconds(0.7f);
				iTween.Stop(target);
				target.transform.localScale=itemsOriginScale;
				target.animation.Stop();
				isTouchEnable=true;
				target=null;
				
			}

			else if(bRangeFailDelay)
			{
				bRangeFailDelay=false;
				yield return new WaitForSeconds(1f);
				isTouchEnable=true;
				SetCheckTimeNow();
				target=null;

			}
			else if(bOriganlPosition)
			{
				bOriganlPosition=false;
				yield return new WaitForSeconds(1f);
				isTouchEnable=true;
			}
			yield return null;
		}
	}
	/// <summary>
	/// Runs the ending in the same flag-driven way as TimeCheck.
	/// </summary>
	IEnumerator TimeCheck2()
	{
		for(;;)
		{
			if(bColorEndDelay)
			{
				bColorEndDelay=false;
				yield return new WaitForSeconds(2);


				yield return new WaitForSeconds(2);

				yield return new WaitForSeconds(2);

				SetCheckTimeNow();
				target=null;
			}
			else if(bEndGameAction)
			{
				bEndGameAction=false;
				yield return new WaitForSeconds(2);
				colorEndEffect[selectColorNum].SetActive(true);
				yield return new WaitForSeconds(2);
				cleanAction.SetActive(true);
				yield return new WaitForSeconds(4.0f);
				
				GameEndAciton();
			}
			yield return null;
		}
	}

	#endregion

}
