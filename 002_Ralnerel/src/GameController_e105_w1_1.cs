/*
 * Runs a guided fruit-sorting minigame: a dialog plays, the player drags a fruit copied from one
 * of several boxes onto a basket, and each drop is checked against a fixed answer sequence.
 * ActiveDialog sets sceneType and shows the matching DialogData entry; Update notices when that
 * dialog object has become inactive and advances to the next step, often through delayed
 * coroutines. CheckInput starts and grades drags while MoveObject keeps the copy under the cursor.
 * FixedUpdate plays a Wait hint after ten idle seconds until GameEnd.
 */
using UnityEngine;
using System.Collections;

public class GameController_e105_w1_1 : MonoBehaviour 
{
	//여러 scene 기본타입 
	public enum SCENE_TYPE
	{
		Start01,
		Question01,
		Question02,
		Question03,
		Success01,
		Success02,
		Success03,
		Fail01,
		Fail02,
		Fail03,
		Fail04,
		Fail05,
		Fail06,
		Wait01,
		Wait02,
		Wait03,
		GameEnd,
		TheEnd,
		Clear,
		Non
	}

	/// <summary>
	/// Seconds of idle time, accumulated in FixedUpdate, before a Wait hint dialog plays.
	/// </summary>
	private const float NEXT_WAITTIME = 10.0f;
	/// <summary>
	/// Indexed by (int)SCENE_TYPE, so element order must follow the enum; for example Question02
	/// reads element 2 and Wait01 element 13.
	/// </summary>
	public GameObject[] DialogData;
	public GameObject GameCarema;
	public Transform PosEndCarema;

	public GameObject EffHandTouch;
	public GameObject effectClear;
	public GameObject effectTwinkle;
	/// <summary>
	/// Fruites, pickupFruites and Boxes share one box index: Boxes[i] is the click target,
	/// Fruites[i] the prefab copied for dragging, pickupFruites[i] the parent whose children are
	/// the fruits shown in that box.
	/// </summary>
	public GameObject[] Fruites;
	public GameObject[] pickupFruites;
	public GameObject[] Boxes;
	public GameObject Basket;
	public GameObject FruitNote;
	public GameObject effectPickUp;

	public AudioSource sndClear;
	public AudioSource sndFail;
	public AudioSource sndFail_Bk;
	public AudioSource sndSuccess;
	public AudioSource sndActiveDrag;

	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	private float waitTime = 0.0f;
	/// <summary>
	/// While true FixedUpdate adds time to waitTime; ActiveDialog sets it true on exit for every
	/// type.
	/// </summary>
	private bool isStart_WaitTime = false;
	/// <summary>
	/// Gates the mouse-down branch of CheckInput; set when a Question dialog ends or after a failed
	/// drop is cleaned up, cleared when a drag begins.
	/// </summary>
	private bool isInputUser = false;

	private Vector3 posSelectFruit = Vector3.zero;
	private Vector3 scaleSelectFuit = Vector3.zero;
	private Vector3 scaleBasket_Org = Vector3.zero;
	private RaycastHit hit;

	/// <summary>
	/// False while a newly shown dialog is pending; Update reacts to that dialog's end once and
	/// then sets this true.
	/// </summary>
	private bool isActiveStart = false;

	/// <summary>
	/// Box index each successive correct drop must come from, read as RightAnswer[SuccessCount]:
	/// first box 1, then box 4 twice, then box 5.
	/// </summary>
	private int[] RightAnswer = new int[] { 1, 4, 4, 5 };
	/// <summary>
	/// Correct drops so far, 0 to 4; it also selects the basket child to show, the Wait hint and
	/// the note index sent to FruitNote.
	/// </summary>
	private int SuccessCount = 0;
	private bool isMove;
	private GameObject selectFruit;
	private int selectBoxIndex = 0;
	
	private bool isActiveScale = false;
	/// <summary>
	/// Child of pickupFruites[selectBoxIndex] hidden when the drag started, so a failed drop can
	/// show it again.
	/// </summary>
	private int pickupIndex = 0;
	
	//게임시작 
	private void Start()
	{
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		SuccessCount = 0;
		isMove = false;
		// Captured before any tween touches the basket, since every later basket scale is computed
		// from it.
		scaleBasket_Org = Basket.transform.localScale;
		//튜토리얼 시작 
		ActiveDialog(SCENE_TYPE.Start01);
	}

	private void Update()
	{
		// The early return also skips CheckInput and MoveObject, so no input is handled after the
		// game ends.
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			
			return;
		}
		
		switch(sceneType)
		{
		case SCENE_TYPE.Start01:
			// A dialog counts as finished once its object is inactive; isActiveStart keeps this
			// block from running again on later frames.
			if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				//대사가 다 끋났을 때 
				isActiveStart = true;
				sceneType = SCENE_TYPE.Wait01;
				// Moving to a Wait state first keeps this case from firing again while the
				// coroutine waits; FruitNote gets ActionStart with index 0 and Question01 opens
				// one second later.
				ActiveDialogBeforeAction(SCENE_TYPE.Question01, 1.0f,FruitNote,SuccessCount);
			}
			break;
		case SCENE_TYPE.Success01:
			if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				//대사가 다 끋났을 때 
				isActiveStart = true;
				sceneType = SCENE_TYPE.Wait02;
				ActiveDialogBeforeAction(SCENE_TYPE.Question02, 1.0f,FruitNote,SuccessCount);
			}
			break;
		case SCENE_TYPE.Success02:
			if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				//대사가 다 끋났을 때 
				isActiveStart = true;
				// SuccessCount is already incremented: 2 means the second answer was just given,
				// so Question02 is reopened, and ActiveDialog leaves its dialog hidden at that
				// count.
				if (SuccessCount == 2)
				{
					sceneType = SCENE_TYPE.Wait02;
					ActiveDialog(SCENE_TYPE.Question02);
				}
				
				// 3 means the third answer was given; FruitNote gets ActionStart with index 2
				// before Question03 plays.
				if (SuccessCount == 3)
				{
					sceneType = SCENE_TYPE.Wait03;
					ActiveDialogBeforeAction(SCENE_TYPE.Question03, 1.0f,FruitNote,SuccessCount-1);
				}
			}
			break;
		case SCENE_TYPE.Success03:
			if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				//대사가 다 끋났을 때 
				isActiveStart = true;
				sceneType = SCENE_TYPE.Wait03;
				ActiveDialog(SCENE_TYPE.GameEnd,0.1f);
			}
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:
			// When Question02 was reopened with its dialog hidden, activeSelf is already false, so
			// this runs on the next frame and input returns at once.
			if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				//대사가 다 끋났을 때 
				if (SuccessCount >= 3)
				{
					// From the third answer on, the note index is one below SuccessCount, matching
					// the index sent with ActionStart before Question03.
					FruitNote.SendMessage("ActionEnd",SuccessCount-1,SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					FruitNote.SendMessage("ActionEnd",SuccessCount,SendMessageOptions.DontRequireReceiver);
				}

				isInputUser = true;
				isActiveStart = true;
				// Maps each question to its Wait state by offset: Question01 (1) gives Wait01 (13
				// + 0), Question02 gives Wait02, Question03 gives Wait03.
				sceneType = (SCENE_TYPE)((int)SCENE_TYPE.Wait01 + ((int)sceneType-1));
			}
			break;
		}

		CheckInput();
		this.MoveObject();
	}
	
	//시간 측정 
	private void FixedUpdate()
	{
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			
			return;
		}
		
		if (isStart_WaitTime == true)
		{
			waitTime += Time.fixedDeltaTime;
			// The hint matching progress plays and the count starts over; at SuccessCount 4 no
			// case matches and only the reset happens.
			if (waitTime >= NEXT_WAITTIME)
			{
				switch(SuccessCount)
				{
				case 0:
					ActiveDialog(SCENE_TYPE.Wait01);
					break;
				case 1:
				case 2:
					ActiveDialog(SCENE_TYPE.Wait02);
					break;
				case 3:
					ActiveDialog(SCENE_TYPE.Wait03);
					break;
				}
				
				waitTime = 0.0f;
			}
		}
	}

	//사용자 인풋 체크 
	private void CheckInput()
	{
		if (Input.GetMouseButtonDown(0) && isInputUser == true)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				// Clicks are ignored while timeScale is 0, even though the ray hit something.
				if (Time.timeScale == 0.0f) return;
				Debug.Log("CheckInput :: Ray hit object="+hit.transform.gameObject);
				if (hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					ResetWaitTime();
					
					int _index = 0;
					//클릭한 물체 찾기 
					for (_index = 0; _index < Boxes.Length; _index++)
					{
						// A hit on a box or on its parent both select that box; if nothing
						// matches, _index ends equal to Boxes.Length and the click does nothing.
						if (hit.transform.gameObject == Boxes[_index] || hit.transform.gameObject == Boxes[_index].transform.parent.gameObject)
						{
							break;
						}
					}
					
					if (_index < Boxes.Length)
					{

						Vector3 posMousePos = hit.point;

						// Input stays off for the whole drag and returns only through
						// DestroySelectFruit after a failure or when the next Question dialog ends
						// after a success.
						isInputUser = false;
						isMove = true;
						sndActiveDrag.Play();
						
						//Basket Object 커지게 하기 
						Hashtable _val1 = new Hashtable();
						_val1.Add("scale",scaleBasket_Org*1.2f);
						_val1.Add("time",0.2f);
						_val1.Add("looptype",iTween.LoopType.pingPong);
						_val1.Add("easytype",iTween.EaseType.easeInOutElastic);
						iTween.ScaleTo(Basket, _val1);
						


						// Finds the pickup child nearest the click; the strict comparison keeps
						// the earlier child on ties, so distances 3, 1 and 1 give child 1.
						float targetDist = Vector3.Distance(posMousePos, pickupFruites[_index].transform.GetChild(0).position);
						float targetcomp;
						pickupIndex = 0;
						for (int i = 1; i < pickupFruites[_index].transform.childCount; i++) {
							targetcomp = Vector3.Distance (posMousePos, pickupFruites [_index].transform.GetChild (i).position);
							if (targetDist > targetcomp) {
								pickupIndex = i;
								targetDist = targetcomp;
							}
						}
							
						Debug.Log ("pickupIndex = " + pickupIndex + " fruitIndex = " + _index);

						//과일 하나 생성 
						selectFruit = Instantiate(Fruites[_index],posMousePos,Fruites[_index].transform.rotation) as GameObject;
						selectBoxIndex = _index;
						posSelectFruit = selectFruit.transform.position;
						scaleSelectFuit = selectFruit.transform.localScale;
						selectFruit.transform.GetChild(0).gameObject.SetActive(true);

						//픽업에서 감추기 
						pickupFruites[selectBoxIndex].transform.GetChild(pickupIndex).gameObject.SetActive(false);
						
						isActiveScale = false;
					}
				}
			}
		}




		//마우스를 놓았을 때 과일을 박스에 바구니에 놓았는지 체크 
		if (isMove && Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				Debug.Log ("GetMouseButtonUp : TargetPoint TargetName ="+hit.transform.gameObject);
				if (selectFruit != null && (hit.transform.gameObject.CompareTag("CollisionBox")))
				{
					Debug.Log ("DragAction :: ActionEnd : TargetPoint TargetName ="+hit.transform.gameObject.name);

					// The length check keeps a fifth correct drop from indexing past RightAnswer.
					// Example: at SuccessCount 1 only a fruit from box 4 is correct.
					if (SuccessCount < RightAnswer.Length && RightAnswer[SuccessCount] == selectBoxIndex)
					{
						//정답 
						sndSuccess.Play();
						//성공할 때 보이는 이펙트 
						GameObject _effPickUp = Instantiate(effectPickUp,Basket.transform.position,Quaternion.identity) as GameObject;
						_effPickUp.SetActive(true);
						
						//성공했으니 과일은 보이지 않는다. 
						selectFruit.SetActive(false);
						//바구니에 과일 보이게 한다.
						Basket.transform.GetChild(SuccessCount).gameObject.SetActive(true);
						
						//NEXT 주문서 보이게 한다. 
						StartCoroutine(DestroySelectFruit(1.0f,false));
						// Uses the count before the increment: 0 gives Success01, 1 or 2 give
						// Success02, 3 gives Success03.
						switch(SuccessCount)
						{
						case 0:
							ActiveDialog(SCENE_TYPE.Success01);
							break;
						case 1:
						case 2:
							ActiveDialog(SCENE_TYPE.Success02);
							break;
						case 3:
							ActiveDialog(SCENE_TYPE.Success03);
							break;
						}
						
						SuccessCount++;
					}
					else
					{
						//오답 다시 가져가기 
						ActiveDialog(SCENE_TYPE.Fail01+selectBoxIndex);
						
						// true means the fruit reached the basket but was wrong: a slower return,
						// then the basket shakes.
						AcitveFail(true);
					}
				}
				else
				{
					Debug.Log ("DragAction :: ActionEnd : TargetPoint is NULL other="+hit.transform.name);
					// Released over something other than the basket, or over nothing below: the
					// fruit flies back quickly without shaking the basket.
					AcitveFail(false);
				}
			}
			else
			{
				Debug.Log ("CheckButtonUp :: NoHit");
			
				AcitveFail(false);
			}
			isMove = false;
			
			// After every release the basket is tweened back to its recorded original size.
			Hashtable _val2 = new Hashtable();
			_val2.Add("scale",scaleBasket_Org);
			_val2.Add("time",0.01f);
			_val2.Add("looptype",iTween.LoopType.none);
			iTween.ScaleTo(Basket, _val2);
		}
	}

	//마우스 움직이기 
	private void MoveObject()
	{
		if (isMove)
		{
			Vector3 _posMouse = Input.mousePosition;
			// ScreenToWorldPoint takes z as a distance from the camera, so spawn depth minus
			// camera z keeps the dragged fruit at the depth it was created at.
			Vector3 _posMousePos = Camera.main.ScreenToWorldPoint(new Vector3(_posMouse.x,_posMouse.y,posSelectFruit.z-Camera.main.transform.position.z));
			selectFruit.transform.position = _posMousePos;

			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				// isActiveScale makes these tweens fire only when the cursor enters or leaves the
				// basket, not on every frame spent over it.
				if (selectFruit != null && (hit.transform.gameObject.CompareTag("CollisionBox")))
				{
					
					//과일 커지게 하기 
					if (isActiveScale == false)
					{
						
						Hashtable _val1 = new Hashtable();
						_val1.Add("scale",scaleSelectFuit*1.2f);
						_val1.Add("time",0.2f);
						_val1.Add("looptype",iTween.LoopType.pingPong);
						_val1.Add("easytype",iTween.EaseType.easeInOutElastic);
						iTween.ScaleTo(selectFruit, _val1);

						Hashtable _val2 = new Hashtable();
						_val2.Add("scale",scaleBasket_Org*1.2f);
						_val2.Add("time",0.01f);
						_val2.Add("looptype",iTween.LoopType.none);
						iTween.ScaleTo(Basket, _val2);

						isActiveScale = true;
					}
				}
				else
				{
					if (isActiveScale == true)
					{
						Hashtable _val2 = new Hashtable();
						_val2.Add("scale",scaleBasket_Org*1.2f);
						_val2.Add("time",0.2f);
						_val2.Add("looptype",iTween.LoopType.pingPong);
						_val2.Add("easytype",iTween.EaseType.easeInOutElastic);
						iTween.ScaleTo(Basket, _val2);
						
						Hashtable _val1 = new Hashtable();
						_val1.Add("scale",scaleSelectFuit);
						_val1.Add("time",0.01f);
						_val1.Add("looptype",iTween.LoopType.none);
						iTween.ScaleTo(selectFruit, _val1);
						isActiveScale = false;
					}
				}
			}

			// Dragging counts as activity, so the idle hint cannot fire mid-drag.
			waitTime = 0.0f;
		}
	}
	
	//바구니 담지 않을 때 
	private void AcitveFail(bool isBasket)
	{
		// Does nothing without a copy. Both paths tween it back to its spawn point and call
		// CompleteFail here when done, passing isBasket through.
		if (selectFruit != null)
		{

			
			Hashtable _val1 = new Hashtable();
			_val1.Add("scale",scaleSelectFuit);
			_val1.Add("time",0.01f);
			_val1.Add("looptype",iTween.LoopType.none);
			iTween.ScaleTo(selectFruit, _val1);

			isActiveScale = false;
			// Wrong basket drop: 0.5 seconds with sndFail; the other path takes 0.25 seconds with
			// sndFail_Bk.
			if (isBasket == true)
			{
				//오답 - 원래 과일로 돌어가기 
				
				Hashtable _val = new Hashtable();
				_val.Add("position",posSelectFruit);
				_val.Add("time",0.5f);
				_val.Add("looptype",iTween.LoopType.none);
				_val.Add("easetype",iTween.EaseType.easeInOutCirc);
				_val.Add("oncomplete","CompleteFail");
				_val.Add("oncompleteparams",isBasket);
				_val.Add("oncompletetarget",this.gameObject);
				
				iTween.MoveTo(selectFruit,_val);
				sndFail.Play();
			}
			else
			{
				//오답 - 원래 과일로 돌어가기 

				Hashtable _val = new Hashtable();
				_val.Add("position",posSelectFruit);
				_val.Add("time",0.25f);
				_val.Add("looptype",iTween.LoopType.none);
				_val.Add("easetype",iTween.EaseType.easeInOutCirc);
				_val.Add("oncomplete","CompleteFail");
				_val.Add("oncompleteparams",isBasket);
				_val.Add("oncompletetarget",this.gameObject);

				iTween.MoveTo(selectFruit,_val);
				sndFail_Bk.Play();
			}
		}
	}
	
	//과일 날라가기가 끝났을 때 
	private void CompleteFail(bool isBasket)
	{
		// A wrong basket drop shakes the basket and waits 1 second before cleanup, a missed drop
		// waits 0.5 seconds; both cleanups re-enable input.
		if (isBasket == true)
		{
			//바구니 흔들기 
			Basket.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			
			StartCoroutine(DestroySelectFruit(1.0f,true));
		}
		else
		{
			StartCoroutine(DestroySelectFruit(0.5f,true));
		}
	}
	
	//과일 지우기 
	private IEnumerator DestroySelectFruit(float delay,bool isInput)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log ("DestroySelectFruit~~~~~~~~");
		isInputUser = isInput;
		Destroy(selectFruit);
		selectFruit = null;

		// After a failure the hidden pickup fruit returns to its box; after a success it stays
		// hidden.
		if (isInput) {
			pickupFruites[selectBoxIndex].transform.GetChild(pickupIndex).gameObject.SetActive(true);
		}
	}
	
	//시간 재기 
	private void ResetWaitTime()
	{
		waitTime = 0.0f;
	}

	//박스 움직이기 
	private void ShakeObject(bool isOne)
	{
		// true shakes only the basket; false sends ActionStart to every box, which is how the Wait
		// hints draw attention to them.
		if (isOne == true)
		{
			Basket.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			for (int i = 0; i < Boxes.Length; i++)
			{
				Boxes[i].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	//손 가락 En
	private IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log ("EffHandTouch Enable");
		EffHandTouch.SetActive(true);
	}
	
	//손 가락 Disable
	public void DeActiveEffHand_Touch()
	{
		if (EffHandTouch.activeSelf == true)
		{
			Debug.Log ("EffHandTouch Disable");
			EffHandTouch.SetActive(false);
		}
	}
	
	//게임 종료 
	private IEnumerator ActiveClear(float delay)
	{
		// After the delay both effects appear, the clear sound plays and the TheEnd dialog follows
		// 1.5 seconds later.
		yield return new WaitForSeconds(delay);
		effectClear.SetActive(true);
		effectTwinkle.SetActive(true);

		sndClear.Play();

		ActiveDialog(SCENE_TYPE.TheEnd,1.5f);

	}


	//대화하기 
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		// Waits delayTime seconds in a coroutine, then calls the one-argument ActiveDialog.
		StartCoroutine(ActiveWaitingDialog(type,delayTime));
	}

	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
	
	//대슇하기 전에 액션 
	private void ActiveDialogBeforeAction(SCENE_TYPE type, float delayTime ,GameObject actObejct, int actIndex)
	{
		StartCoroutine(ActionAndDialog(type,delayTime,actObejct,actIndex));
	}
	
	/// <summary>
	/// After a fixed 0.01 second pause, sends ActionStart with actIndex when it is zero or more and
	/// without an argument otherwise, then waits delayTime before opening the dialog.
	/// </summary>
	private IEnumerator ActionAndDialog(SCENE_TYPE type, float delayTime, GameObject actObejct, int actIndex)
	{
		yield return new WaitForSeconds(0.01f);
		if (actIndex >= 0)
		{
			actObejct.SendMessage("ActionStart",actIndex,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			actObejct.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
		
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
	
	//보이스 젼달 
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log ("ActiveDialog type="+type);
		//초기화 
		isStart_WaitTime = false;
		// Every call restarts the idle timer and re-arms it at the end, so each dialog begins a
		// fresh ten-second count.
		waitTime = 0.0f;
		switch(type)
		{
		case SCENE_TYPE.Start01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Question01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Question03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Question02:
			// Skipped at SuccessCount 2 so the second pick of box 4 goes straight back to input;
			// sceneType still becomes Question02 so Update takes the Question path.
			if (SuccessCount != 2)
			{
				DialogData[(int)type].SetActive(true);
			}
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			// Tells FruitNote which note entry was met: count 0 sends 0, 2 sends 1, 3 sends 2, and
			// count 1 sends nothing.
			switch(SuccessCount)
			{
			case 0:
				FruitNote.SendMessage("CheckSuccess",SuccessCount,SendMessageOptions.DontRequireReceiver);
				break;
			case 2:
			case 3:
				FruitNote.SendMessage("CheckSuccess",SuccessCount-1,SendMessageOptions.DontRequireReceiver);
				break;
			}
			
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
		case SCENE_TYPE.Fail04:
		case SCENE_TYPE.Fail05:
		case SCENE_TYPE.Fail06:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		// Wait hints shake the boxes and show a dialog but leave sceneType and isActiveStart
		// untouched, so Update's flow is undisturbed.
		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
		case SCENE_TYPE.Wait03:
			ShakeObject(false);
			DialogData[(int)type].SetActive(true);
			break;
		// Update and FixedUpdate stop on this state; the camera moves to PosEndCarema over one
		// second and the clear sequence starts after that.
		case SCENE_TYPE.GameEnd:
			sceneType = type;

			//카메라 이동  
			Hashtable _val = new Hashtable();
			_val.Add("position",PosEndCarema.position);
			_val.Add("time",1.0f);
			_val.Add("looptype",iTween.LoopType.none);
			_val.Add("easetype",iTween.EaseType.easeInOutCirc);
			iTween.MoveTo(GameCarema,_val);

			StartCoroutine(ActiveClear(1.0f));
			



			Debug.Log ("Game End~~~~~~~~~~~~~~~");
			break;
		case SCENE_TYPE.TheEnd:
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.Non:
			break;
		}
		isStart_WaitTime = true;
	}
}
