/*
 * Runs a three-stage touch game: pick one of three tails, paint it from four colour boxes, then
 * drag four motif shapes onto a copy of the painted tail. At the end that copy is moved out and
 * kept across scene loads. Update reads touches and, by gameCaseCount, turns a hit into a call
 * that clears isTouchEnable and raises one flag. The ActionCheck coroutine polls those flags each
 * frame, plays the timed sequence for the raised flag and turns input back on. A separate idle
 * timer restarts WaitCheck to pulse the current stage's UI when no input comes for waitActionDelay
 * seconds.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// メインゲーム内の処理を行うクラス
/// </summary>
public class ep239_C3_GameController : MonoBehaviour
{
	#region UI Object
	/// <summary>
	/// Stage choices: Start reads three tails and four paint boxes and motifs, and taps are matched
	/// against these objects by name.
	/// </summary>
	public GameObject[] uiTailObj;
	public GameObject[] uiPaintBoxObj;
	public GameObject[] uiMotifObj;
	public GameObject uiTail;
	public GameObject uiPaintBox;
	public GameObject uiMotif;
	#endregion

	#region Actor Object
	/// <summary>
	/// Indexed by selectNum and motifNum; objActorTail[selectNum] receives the colour message and
	/// is the source of the tail copy used in stage 2.
	/// </summary>
	public GameObject[] objActorTail;
	public GameObject[] objActorPaintBox;
	public GameObject[] objActorMotif3D;

	public GameObject actorTail; //UioObject follow
	public GameObject actorPaintBox;//UioObject follow
	public GameObject actorMotif;//UioObject follow
	#endregion

	#region Game Option Object
	public GameObject blackWall;//初期白
	public GameObject uiBackLeft;//初期白
	
	public GameObject touchFalseLeft;
	public GameObject touchFalseRight;

	#endregion

	#region Dialog Object
	public GameObject guideDialog;
	/// <summary>
	/// questionDialog uses indices 0 to 2, one per stage. successDialog needs three entries and
	/// waitDialog two, because they are picked with Random.Range(0,3) and Range(0,2), whose upper
	/// bound is exclusive.
	/// </summary>
	public GameObject[] questionDialog;
	public GameObject[] successDialog;
	public GameObject[] waitDialog;
	public GameObject[] stageDialog;
	public GameObject completeDialog;
	#endregion

	#region Hand Effect Object
	/// <summary>
	/// Tapping paintCheckObj after paintBool is set ends stage 1; tapping motifCheckObj after
	/// motifBool is set ends stage 2.
	/// </summary>
	public GameObject paintCheckObj;//UioObject
	public GameObject paintHandEff;
	public GameObject motifCheckObj;//3dObject
	public GameObject motifHandEff;
	public GameObject motif3DObj;
	public GameObject motif2DObj;
	#endregion

	#region Ui Object Move Pos Save
	public Transform tailCenterPos;
	public Transform paintBoxUiPos;
	public Transform motifUiPos;
	public Transform uiEndCubePos;

	public Transform endCenterPos;
	public Transform leftBackEndPos;
	public Transform painterMoveCenterPos;
	#endregion

	#region　Effect Object
	public GameObject nextObj;
	public GameObject[] effPaintColor;
	public GameObject paintScale;
	public GameObject effStarStampSmall;
	public GameObject effModifCenter;
	/// <summary>
	/// The sound objects are triggered by SetActive(true) rather than by an audio call.
	/// </summary>
	public GameObject touchSe;
	public GameObject failSe;
	public GameObject tailSe;
	public GameObject uiObjectMoveSe;
	public GameObject waitSe;
	public GameObject motifSe;
	public GameObject successSe;
	public GameObject effHandTouch;
	public GameObject effHandDragTouch;
	private bool startDelayBool;
	#endregion

	#region Question Check Bool
	/// <summary>
	/// One flag per ActionCheck sequence; ActionCheck runs at most one sequence per pass, testing
	/// them in a fixed if/else order.
	/// </summary>
	private bool questionOneCheckBool;
	private bool questionTwoCheckBool;
	private bool questionThreeCheckBool;
	private bool motifDelaySuccessBool;
	private bool motifFailDelayBool;
	private bool motifEndActionDelayBool;
	private bool stageClearColorDelayBool;

	private bool boxCheckBool;
	/// <summary>
	/// Gates for the finishing taps; only PaintEndBool and MotifEndBool set them.
	/// </summary>
	private bool paintBool;
	private bool motifBool;

	/// <summary>
	/// True while pulse tweens run, so PingPongUIAction cannot stack a second set.
	/// </summary>
	private bool pingPongBool;
	/// <summary>
	/// Lets stageDialog[0] appear only once, after the first colour.
	/// </summary>
	private bool soundCheck;
	#endregion

	#region Action CheckTime
	public float waitActionDelay;//インスペクタから設定
	/// <summary>
	/// Start of the current idle period; while it is float.MaxValue the idle test cannot pass,
	/// until Start sets it.
	/// </summary>
	private float checkTime = float.MaxValue;
	private void SetCheckTimeNow()
	{
		this.checkTime = Time.time;
	}
	private void SetCheckTimeMax()
	{
		this.checkTime = float.MaxValue;
	}
	private bool bWaitAction;
	private bool bWaiting;
	#endregion
	
	/// <summary>
	/// Stage index 0, 1 or 2; it only grows, through UiTailSuccess and UiNextPaintAction.
	/// </summary>
	private int gameCaseCount;
	/// <summary>
	/// Successful motif drops in total, while motifCreateCount counts them per motif.
	/// </summary>
	private int motifCount;

	/// <summary>
	/// selectNum is the chosen tail (0 to 2), paintNum the last tapped box (0 to 3), and motifNum
	/// the motif being dragged (0 to 3).
	/// </summary>
	private int selectNum;
	private int paintNum;
	private int motifNum;

	private int[] motifCreateCount = new int[4];
	#region Screen Origin Value
	private Vector3[] originalUiMotifPos = new Vector3[4];
	private Vector3[] originalPaintPos = new Vector3[4];
	public bool isTouchEnable;//一度falseになるとtrueになるまで他のアクションを受付ない
	/// <summary>
	/// Also pauses the idle timer, because Update keeps resetting checkTime while isTouchEnable is
	/// false.
	/// </summary>
	public bool isTouchMove;
	#endregion

	#region 形状判定用
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;

	private Ray ray3D;
	private RaycastHit hit3D;
	private GameObject hitObj3D;

	/// <summary>
	/// cam handles taps and dragging; cam3D tests where a dragged motif is dropped.
	/// </summary>
	public Camera cam;
	public Camera cam3D;
	#endregion

	#region　原点スケール保存用
	/// <summary>
	/// Saved so PingPongStop can undo a pulse that was stopped midway.
	/// </summary>
	private Vector3[] scaleUiTail = new Vector3[3];
	private Vector3[] scaleUiPaintBox = new Vector3[4];
	private Vector3[] scaleUiModif = new Vector3[4];
	#endregion

	private Plane objPlane;
	private GameObject target;
	private float distance;
	/// <summary>
	/// The tail copy from CreatePeacockTail; drops succeed only on an object with its name.
	/// </summary>
	private GameObject dontDestoryTail;
	/// <summary>
	/// A single effect slot shared by the stamp and paint effects.
	/// </summary>
	private GameObject tempEff;
	private GameObject tempMotifTransform;

	/// <summary>
	/// Keeps the last touch read, which the drag code after the loop uses.
	/// </summary>
	private Touch touch;

	private void Start()
	{
		//原点スケール保存
		for (int i = 0; i < 3; i++)
		{
			scaleUiTail[i] = uiTailObj[i].transform.localScale;
		}
		for (int i = 0; i < 4; i++)
		{
			scaleUiPaintBox[i] = uiPaintBoxObj[i].transform.localScale;
			scaleUiModif[i] = uiMotifObj[i].transform.localScale;
		}
		
		// Starts the idle clock.
		SetCheckTimeNow();
	}
	void Update()
	{
		if (isTouchEnable)
		{
			//一定時間反応が無いと勝手にオブジェクトが動く処理
			if (Time.time > checkTime + waitActionDelay)
			{
				this.bWaitAction = true;
				SetCheckTimeNow();
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else
		{
			// While input is off, the clock is held at now, so animation time never counts as
			// idle.
			SetCheckTimeNow();
		}

		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				touch = Input.GetTouch(i);

				// Only Began touches start actions. Each handler clears isTouchEnable, so a second
				// finger in the same frame cannot trigger again.
				if (touch.phase == TouchPhase.Began && isTouchEnable)
				{
					ray = cam.ScreenPointToRay(touch.position);
					if (Physics.Raycast(ray, out hit))
					{
						hitObj = hit.transform.gameObject;
						Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
						switch (gameCaseCount)
						{
							//ステージ０判定用
							case 0:

								// Matching is by name, not reference, so the choice objects need
								// distinct names.
								for (int j = 0; j < 3; j++)
								{
									if (uiTailObj[j].name == hitObj.name)
									{
										touchSe.SetActive(true);
										selectNum = j;
										UiTailSuccess();
										isTouchEnable = false;
									}
								}

								break;
							//ステージ１判定用
							case 1:

								if (paintCheckObj.name == hitObj.name && paintBool)
								{
									paintCheckObj.SendMessage("Alpha64", SendMessageOptions.DontRequireReceiver);
									paintHandEff.SetActive(false);
									touchSe.SetActive(true);
									isTouchEnable = false;
									UiNextPaintAction();
								}

								// The tapped box's index becomes paintNum and decides the colour
								// applied later.
								for (int j = 0; j < 4; j++)
								{
									if (uiPaintBoxObj[j].name == hitObj.name)
									{
										paintNum = j;
										isTouchEnable = false;
										UiPaintAction();
										touchSe.SetActive(true);
									}
								}
								break;
							//ステージ２判定用
							case 2:
								if (motifCheckObj.name == hitObj.name)
								{
									if (motifBool)
									{
										motifCheckObj.SendMessage("Alpha64", SendMessageOptions.DontRequireReceiver);
										motifHandEff.SetActive(false);
										touchSe.SetActive(true);
										MotifEndAction();
										
										isTouchEnable = false;
									}
									else
									{
										isTouchEnable = true;
									}
								}

								// Starting a drag disables the motif's collider, so the carried
								// motif stays out of the raycasts.
								for (int j = 0; j < 4; j++)
								{
									if (uiMotifObj[j].name == hitObj.name)
									{
										motifNum = j;
										target = uiMotifObj[j];
										target.collider.enabled = false;
										touchSe.SetActive(true);
										isTouchMove = true;
										isTouchEnable = false;
									}
								}
								break;
						}
					}
				}
			}
			//ドラッグ中呼ばれ続けるメソッド
			if (touch.phase == TouchPhase.Moved && isTouchMove == true && target != null)
			{
				ray3D = cam3D.ScreenPointToRay(touch.position);

				ray = cam.ScreenPointToRay(touch.position);
				// The plane has normal -z and passes through the motif, so the hit point keeps the
				// motif's z and only x and y follow the finger.
				objPlane = new Plane(Vector3.back, target.transform.position);
				objPlane.Raycast(ray, out distance);
				Vector3 planePoint = ray.GetPoint(distance);
				Vector3 pos = new Vector3(planePoint.x, planePoint.y, planePoint.z);
				target.transform.position = pos;

				// Dragging counts as activity for the idle timer.
				SetCheckTimeNow();
			}
			//ドラッグ終了時
			if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
			{
				if (isTouchMove == true)
				{

					SetCheckTimeNow();
					ray3D = cam3D.ScreenPointToRay(touch.position);

					if (target != null)
					{

						if (Physics.Raycast(ray3D, out hit3D))
						{
							if (target != null)
							{

								target.collider.enabled = true;
								hitObj3D = hit3D.transform.gameObject;

								Debug.Log("hitObj.name hitObj.name ::" + hitObj3D.name);

								// A drop succeeds only if the object under the finger has the tail
								// copy's name; any other hit, or no hit, sends the motif back.
								if (dontDestoryTail.name == hitObj3D.name)
								{
									isTouchMove = false;
									isTouchEnable = false;
									CreateMotifAction();
									target = null;
								}
								else
								{
									isTouchEnable = false;
									isTouchMove = false;
									FailDragAction();
									target = null;
									//motif失敗時の演出
								}
							}
						}
						else
						{
							target.collider.enabled = true;
							isTouchEnable = false;
							isTouchMove = false;
							FailDragAction();
							//motif失敗時の演出
						}
					}
				}



			}
		}
	}

	/// <summary>
	/// ステージ２のオブジェクトを魔法瓶にドロッと入れる時に呼ばれるメソッド
	/// </summary>
	void MotifEndAction()
	{
		motifEndActionDelayBool = true;
		// StopCoroutine with a name stops every running ActionCheck, so the new flag's sequence
		// starts fresh and any sequence still playing is cut off.
		StopCoroutine("ActionCheck");
		StartCoroutine("ActionCheck");

	}
	/// <summary>
	/// オブジェクトをドラッグ失敗したあとにおこなうメソッド
	/// </summary>
	void FailDragAction()
	{
		// Slides the motif back to the spot saved by OriginalPosSave in 0.3 s; the fail sequence
		// then re-enables touch.
		iTween.MoveTo(uiMotifObj[motifNum], iTween.Hash("position", originalUiMotifPos[motifNum], "time", 0.3f, "easeType", iTween.EaseType.linear));
		motifFailDelayBool = true;
		StopCoroutine("ActionCheck");
		StartCoroutine("ActionCheck");
	}
	/// <summary>
	/// スタンプのエフエクトを生成する
	/// </summary>
	void CreateEffStarStamp()
	{
		// The previous stamp or paint effect is destroyed first, so at most one exists.
		if (this.tempEff != null) Destroy(tempEff);
		GameObject effect = Instantiate(effStarStampSmall, effStarStampSmall.transform.position, effStarStampSmall.transform.rotation) as GameObject;
		effect.SetActive(true);
		tempEff = effect;
		successSe.SetActive(true);
	}
	/// <summary>
	/// 色塗りのエフエクトを生成する　色塗りメソッドを呼んだ後に遅延さる
	/// </summary>
	void CreatePaintColor()
	{
		if (this.tempEff != null) Destroy(tempEff);
		GameObject effect = Instantiate(effPaintColor[paintNum], effPaintColor[paintNum].transform.position, effPaintColor[paintNum].transform.rotation) as GameObject;
		// The copy takes paintScale's local scale instead of the prefab's.
		effect.transform.localScale = paintScale.transform.localScale;
		effect.SetActive(true);
		tempEff = effect;
	}
	/// <summary>
	/// 色塗りした尾を複製して次のオブジェクトの子にするメソッド
	/// </summary>
	void CreatePeacockTail()
	{
		// The copy becomes the drop target for stage 2 and leaves with nextObj at the end, while
		// the original is hidden.
		GameObject tailCopy = Instantiate(objActorTail[selectNum], objActorTail[selectNum].transform.position, objActorTail[selectNum].transform.rotation) as GameObject;
		objActorTail[selectNum].SetActive(false);
		tailCopy.SetActive(true);
		dontDestoryTail = tailCopy;
		dontDestoryTail.transform.parent = nextObj.transform;
	}
	#region Action Setting Area
	#region PingPong Area
	
	void PingPongUIAction()
	{
		if (pingPongBool)
		{
			return;
		}
		pingPongBool = true;
		switch (gameCaseCount)
		{
			case 0:
				for (int i = 0; i < 3; i++)
				{
					// ScaleBy 1.05 with PingPong loops the scale up and down over 0.4 s until
					// PingPongStop runs.
					iTween.ScaleBy(uiTailObj[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
				}
				break;

			case 1:
				for (int i = 0; i < 4; i++)
				{
					iTween.ScaleBy(uiPaintBoxObj[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
				}
				break;
			case 2:
				for (int i = 0; i < 4; i++)
				{
					iTween.ScaleBy(uiMotifObj[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
				}
				break;
		}
	}
	void PingPongStop()
	{
		switch (gameCaseCount)
		{
			//スケール停止
			case 0:
				for (int i = 0; i < 3; i++)
				{
					// Stopping midway leaves a partial scale, so the saved scale is written back.
					iTween.Stop(uiTailObj[i]);
					uiTailObj[i].transform.localScale = scaleUiTail[i];
				}
				break;
			case 1:
				for (int i = 0; i < 4; i++)
				{
					iTween.Stop(uiPaintBoxObj[i]);
					uiPaintBoxObj[i].transform.localScale = scaleUiPaintBox[i];
				}
				break;
			case 2:
				for (int i = 0; i < 4; i++)
				{
					iTween.Stop(uiMotifObj[i]);
					uiMotifObj[i].transform.localScale = scaleUiModif[i];
				}
				break;
		}
		pingPongBool = false;
	}
	void PaintEndBool()
	{
		paintBool = true;
	}
	void MotifEndBool()
	{
		motifBool = true;
	}
	
	#endregion


	/// <summary>
	/// ステージ２のモチーフのアクションメソッド
	/// </summary>
	void CreateMotifAction()
	{
		// Example: the fifth successful drop shows stageDialog[1]; the other drops show a random
		// success dialog.
		motifCount++;
		if (motifCount == 5)
		{
			stageDialog[1].SetActive(true);
		}
		else
		{
			int dieRan = UnityEngine.Random.Range(0, 3);
			successDialog[dieRan].SetActive(true);
		}
		target.SetActive(false);

		// The 3D copy goes where the release ray crosses a z-plane through the selected tail,
		// shifted 0.05 toward -z.
		objPlane = new Plane(Vector3.back, objActorTail[selectNum].transform.position);
		objPlane.Raycast(ray3D, out distance);
		Vector3 planePoint = ray3D.GetPoint(distance);
		Vector3 dieHit = new Vector3(planePoint.x, planePoint.y, planePoint.z - 0.05f);
		GameObject motif = Instantiate(objActorMotif3D[motifNum], dieHit, motif3DObj.transform.rotation) as GameObject;
		motif.SetActive(true);
		iTween.ScaleTo(motif, iTween.Hash("scale", motif3DObj.transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));

		// Each motif can be placed five times. While its count is 1 to 4, the UI motif reappears
		// at its saved spot and grows from zero to motif2DObj's scale; after the fifth drop it
		// stays hidden.
		motifCreateCount[motifNum]++;

		if (motifCreateCount[motifNum] > 4)
		{
		}
		else
		{
			Debug.Log("motifCreateCount[motifNum] ::" + motifCreateCount[motifNum]);
			uiMotifObj[motifNum].transform.position = originalUiMotifPos[motifNum];
			uiMotifObj[motifNum].transform.localScale = Vector3.zero;
			uiMotifObj[motifNum].SetActive(true);
			iTween.ScaleTo(uiMotifObj[motifNum], iTween.Hash("scale", motif2DObj.transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
		// Kept so the success sequence can parent it to the tail copy.
		tempMotifTransform = motif;
		motifDelaySuccessBool = true;
		StopCoroutine("ActionCheck");
		StartCoroutine("ActionCheck");

	}

	/// <summary>
	/// ステージ１の色とったパネルをUIに戻すアクションメソッド
	/// </summary>
	void UiPaintAction()
	{
		int dieRan = UnityEngine.Random.Range(0, 3);
		successDialog[dieRan].SetActive(true);
		// The box goes to painterMoveCenterPos; the colour sequence then rotates it, paints and
		// returns it to originalPaintPos.
		iTween.MoveTo(uiPaintBoxObj[paintNum], iTween.Hash("position", painterMoveCenterPos.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
		stageClearColorDelayBool = true;
		StopCoroutine("ActionCheck");
		StartCoroutine("ActionCheck");

	}
	/// <summary>
	/// メインオブジェクトに色を変更するメソッド
	/// </summary>
	void PaintMessage()
	{
		// paintNum 0 to 3 maps to the four message names handled by ep239_C3_TailShaderChange;
		// DontRequireReceiver avoids an error if the tail has no such method.
		switch (paintNum)
		{
			case 0:
				objActorTail[selectNum].SendMessage("RedChange", SendMessageOptions.DontRequireReceiver);
				break;
			case 1:
				objActorTail[selectNum].SendMessage("YellowChange", SendMessageOptions.DontRequireReceiver);
				break;
			case 2:
				objActorTail[selectNum].SendMessage("GreenChange", SendMessageOptions.DontRequireReceiver);
				break;
			case 3:
				objActorTail[selectNum].SendMessage("BlueChange", SendMessageOptions.DontRequireReceiver);
				break;
		}
	}
	void UiNextPaintAction()
	{
		// Switches to stage 2 first, so pulses and taps use the motif UI next.
		gameCaseCount++;
		questionThreeCheckBool = true;
		StopCoroutine("ActionCheck");
		StartCoroutine("ActionCheck");
	}
	/// <summary>
	/// ui選択後、メインオブジェクトを移動させる
	/// </summary>
	void UiTailSuccess()
	{
		actorTail.SetActive(true);
		objActorTail[selectNum].SetActive(true);
		// Spring move to tailCenterPos over 1 s; oncomplete calls MoveComplete on actorTail
		// itself.
		iTween.MoveTo(actorTail, iTween.Hash("position", tailCenterPos.position, "time", 1.0f, "easeType", iTween.EaseType.spring, "oncomplete", "MoveComplete", "oncompletetarget", actorTail));
		// Choice 1 hides both touchFalse objects; the other choices show them.
		if (selectNum == 1)
		{
			touchFalseLeft.SetActive(false);
			touchFalseRight.SetActive(false);
		}
		else
		{
			touchFalseLeft.SetActive(true);
			touchFalseRight.SetActive(true);
		}
		int dieRan = UnityEngine.Random.Range(0, 3);
		successDialog[dieRan].SetActive(true);
		gameCaseCount++;
		questionTwoCheckBool = true;
		StopCoroutine("ActionCheck");
		StartCoroutine("ActionCheck");

	}
	/// <summary>
	/// ガイドが終了したときに呼ばれる
	/// </summary>
	void GuideEndAction()
	{
		// Starts the stage 0 sequence, which shows the tail choices and turns touch on.
		questionOneCheckBool = true;
		StopCoroutine("ActionCheck");
		StartCoroutine("ActionCheck");
	}
	/// <summary>
	/// モチーフＵＩの原点保存メソッド
	/// </summary>
	void OriginalPosSave()
	{
		// Called only after the motif UI has finished sliding in, so the saved spots are its final
		// ones.
		for (int i = 0; i < 4; i++)
		{
			originalUiMotifPos[i] = uiMotifObj[i].transform.position;
		}
	}
	
	void OriginalPaintPosSave()
	{
		for (int i = 0; i < 4; i++)
		{
			originalPaintPos[i] = uiPaintBoxObj[i].transform.position;
		}
	}
	#endregion

	IEnumerator ActionCheck()
	{
		// Polls the flags every frame. Each branch clears its flag before its first yield so it
		// runs once, and every branch except the end branch finishes by turning touch back on.
		while (true)
		{
			if (questionOneCheckBool)
			{
				questionOneCheckBool = false;
				yield return new WaitForSeconds(0.5f);
				uiObjectMoveSe.SetActive(true);
				blackWall.SetActive(true);
				uiBackLeft.SetActive(true);
				uiTail.SetActive(true);
				yield return new WaitForSeconds(0.2f);
				questionDialog[0].SetActive(true);
				isTouchEnable = true;
			}
			else if (questionTwoCheckBool)
			{
				questionTwoCheckBool = false;
				yield return new WaitForSeconds(0.5f);
				tailSe.SetActive(true);
				yield return new WaitForSeconds(0.5f);
				// The tail choices slide away to uiEndCubePos.
				iTween.MoveTo(uiTail, iTween.Hash("position", uiEndCubePos.position, "time", 1.0f, "easeType", iTween.EaseType.spring, "oncomplete", "MoveComplete", "oncompletetarget", uiTail));
				CreateEffStarStamp();
				yield return new WaitForSeconds(1.1f);
				questionDialog[1].SetActive(true);
				uiPaintBox.SetActive(true);
				iTween.MoveTo(uiPaintBox, iTween.Hash("position", paintBoxUiPos.position, "time", 1.0f, "easeType", iTween.EaseType.spring, "oncomplete", "MoveComplete", "oncompletetarget", uiPaintBox));
				uiObjectMoveSe.SetActive(true);
				paintCheckObj.SetActive(true);
				yield return new WaitForSeconds(1.1f);
				// Saved after the 1.1 s wait so the boxes have reached their final positions.
				OriginalPaintPosSave();
				isTouchEnable = true;
			}
			else if (questionThreeCheckBool)
			{
				questionThreeCheckBool = false;
				CreatePeacockTail();
				yield return new WaitForSeconds(1.0f);
				CreateEffStarStamp();
				yield return new WaitForSeconds(1.0f);
				questionDialog[2].SetActive(true);
				uiMotif.SetActive(true);
				iTween.MoveTo(uiPaintBox, iTween.Hash("position", uiEndCubePos.position, "time", 1.0f, "easeType", iTween.EaseType.spring, "oncomplete", "MoveComplete", "oncompletetarget", uiPaintBox));
				iTween.MoveTo(uiMotif, iTween.Hash("position", motifUiPos.position, "time", 1.0f, "easeType", iTween.EaseType.spring, "oncomplete", "MoveComplete", "oncompletetarget", uiMotif));
				paintCheckObj.SetActive(false);
				uiObjectMoveSe.SetActive(true);
				yield return new WaitForSeconds(1.1f);
				motifCheckObj.SetActive(true);
				OriginalPosSave();
				isTouchEnable = true;
			}
			else if (stageClearColorDelayBool)
			{
				stageClearColorDelayBool = false;
				// Timeline: 0.6 s, rotate 60°, 0.6 s, paint effect, 1 s, colour message, 1 s,
				// effect removed and rotated back, 0.1 s, return, 0.6 s. That is about 3.9 s
				// before touch returns.
				yield return new WaitForSeconds(0.6f);
				iTween.RotateAdd(uiPaintBoxObj[paintNum], iTween.Hash("z", 60f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds(0.6f);
				CreatePaintColor();
				yield return new WaitForSeconds(1.0f);
				PaintMessage();
				yield return new WaitForSeconds(1.0f);
				if (this.tempEff != null) Destroy(tempEff);
				iTween.RotateAdd(uiPaintBoxObj[paintNum], iTween.Hash("z", -60f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds(0.1f);
				iTween.MoveTo(uiPaintBoxObj[paintNum], iTween.Hash("position", originalPaintPos[paintNum], "time", 0.5f, "easeType", iTween.EaseType.linear));
				yield return new WaitForSeconds(0.6f);
				if (gameCaseCount == 1 && !soundCheck)
				{
					
					stageDialog[0].SetActive(true);
					soundCheck = true;
				}
				isTouchEnable = true;
			}
			else if (motifDelaySuccessBool)
			{
				motifDelaySuccessBool = false;
				yield return new WaitForSeconds(0.6f);
				// Parenting makes the placed motif move with the tail copy.
				tempMotifTransform.transform.parent = dontDestoryTail.transform;
				motifSe.SetActive(true);
				yield return new WaitForSeconds(0.1f);

				isTouchEnable = true;
				// Once all four motifs reach five placements (20 drops), the stage ends on its
				// own, the same as tapping motifCheckObj.
				if (motifCreateCount[0] >= 5 && 
					motifCreateCount[1] >= 5 && 
					motifCreateCount[2] >= 5 && 
					motifCreateCount[3] >= 5)
				{
					motifCheckObj.SendMessage("Alpha64", SendMessageOptions.DontRequireReceiver);
					motifHandEff.SetActive(false);
					touchSe.SetActive(true);
					MotifEndAction();

					isTouchEnable = false;
				}
			}
			else if (motifFailDelayBool)
			{
				motifFailDelayBool = false;
				yield return new WaitForSeconds(0.4f);
				failSe.SetActive(true);

				isTouchEnable = true;
			}
			else if (motifEndActionDelayBool)
			{
				motifEndActionDelayBool = false;
				effModifCenter.SetActive(true);
				successSe.SetActive(true);
				yield return new WaitForSeconds(1.0f);
				iTween.MoveTo(nextObj, iTween.Hash("position", endCenterPos.position, "time", 1.0f, "easeType", iTween.EaseType.linear));
				iTween.MoveTo(uiBackLeft, iTween.Hash("position", leftBackEndPos.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
				motifCheckObj.SetActive(false);
				yield return new WaitForSeconds(1.0f);
				// nextObj, carrying the tail copy and the placed motifs, is kept when the next
				// scene loads.
				DontDestroyOnLoad(nextObj);
				completeDialog.SetActive(true);
			}
			yield return null;

		}
	}
	/// <summary>
	/// Restarted by Update on each idle timeout; after about 1.3 s of pulse and pause it resets the
	/// idle clock.
	/// </summary>
	IEnumerator WaitCheck()
	{
		while (true)
		{
			if (bWaitAction)
			{
				bWaitAction = false;
				int ran = UnityEngine.Random.Range(0, 2);
				waitDialog[ran].SetActive(true);
				waitSe.SetActive(true);
				PingPongUIAction();
				yield return new WaitForSeconds(0.5f);
				PingPongStop();
				yield return new WaitForSeconds(0.8f);
				SetCheckTimeNow();
			}
			yield return null;
		}
	}
}
