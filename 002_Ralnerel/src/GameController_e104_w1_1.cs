/*
 * Runs a card-pairing round: the cards are shuffled and pop in, the player touches two, and a pair
 * whose names share the text before the first '_' earns a toy that flies into a box. The
 * TouchAction_e104_w1_1 script on each card calls ClearObject, which tracks the first and second
 * pick through selectCount and passes the verdict to CheckSuccess after a short delay. iTween
 * oncomplete callbacks (EndCombineCard, DisableToy, CompleteFailShake) carry each outcome forward.
 * Update watches sceneType and waits for the current dialog object to become inactive before
 * moving on. isInputUser gates touches and is reopened only at the end of these chains, and
 * FixedUpdate shows a hint after 10 idle seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//MG. ÏàçÏôï_3Î≤à
public class GameController_e104_w1_1 : MonoBehaviour
{
	//Ï≤¥ÌÅ¨ Ïã§Ìå®Ïãú Ïó∞ÏáÑ ÏπòÏà†
	private const int MAX_SUCCESS = 3;

	/// <summary>
	/// Values double as DialogData indexes. Success01 through Fail02 are 5 to 9, so Select01 +
	/// index, Success01 + index and Random.Range(8, 10) land on the intended dialogs;
	/// Random.Range(8, 10) gives 8 or 9 because the int upper bound is exclusive.
	/// </summary>
	public enum SCENE_TYPE
	{
		// ÏãúÏûë            ÏãúÏûë          ÏÑ†ÌÉù1      ÏÑ†ÌÉù2           ÏÑ†ÌÉù3           ÏÑ±Í≥µ1        ÏÑ±Í≥µ2        ÏÑ±Í≥µ3         Ïã§Ìå®1       Ïã§Ìå®2        ÎåÄÍ∏∞        Í≤åÏûÑÏ¢ÖÎ£å   Ï¢ÖÎ£å     Í∏∞ÌÉÄ
		Start01 = 0, Start02 = 1, Select01 = 2, Select02 = 3, Select03 = 4, Success01, Success02, Success03, Fail01, Fail02, Wait, GameEnd, TheEnd, Non
	};

	/// <summary>
	/// ActiveDialog writes Start, Success, GameEnd and TheEnd here, and Update switches to Wait.
	/// Select, Fail and Wait dialogs leave it unchanged, and Non, the initial value, makes Update's
	/// switch do nothing.
	/// </summary>
	public SCENE_TYPE	sceneType = SCENE_TYPE.Non;
	
	public Transform		TargetPoint;
	public Transform		TargetBox;
	public GameObject		effHand;									// ÏÜêÎÇ†Î¶¨Î™®Ïä§
	public GameObject		effectClear;								// ÌÅ¥Î¶¨Ïñ¥Ìö®Í≥ºÏö© ÌååÌã∞ÌÅ¥
	public GameObject		effTouch;									// ÌÑ∞ÏπòÏãú ÎÇòÌÉÄÎÇòÎäî Ìö®Í≥º
	public AudioSource	sndClear;
	public AudioSource	sndStart;
	public AudioSource	sndTouchOk;
	public AudioSource	sndTouchFail;
	public AudioSource	sndSelectFail;
	public AudioSource	sndCombine;
	public AudioSource	sndSuccess;
	public GameObject[]	effCombined;
	public GameObject		effComplete;

	/// <summary>
	/// Indexed by (int)SCENE_TYPE, so it needs entries up to GameEnd (11); TheEnd is never used as
	/// an index.
	/// </summary>
	public GameObject[]	DialogData;
	
	/// <summary>
	/// Cards forming a pair share the name text before the first '_', and Cards[0]'s scale is taken
	/// as the resting scale for every card.
	/// </summary>
	public GameObject[]	Cards;
	public GameObject[]	effectCards;
	/// <summary>
	/// Highlight for the first pick. Its scale is multiplied by selectedScale on each pick and
	/// divided back once the pair is judged, in CheckSuccess or CompleteFailShake.
	/// </summary>
	public GameObject		effectCard_Select01;
	public GameObject		effectCard_Select02;
	/// <summary>
	/// Toys, effectToys and boxToys are all indexed by the toy index (0 to 2) passed from the
	/// touched card.
	/// </summary>
	public GameObject[]	Toys;
	public GameObject[]	effectToys;
	public GameObject[]	boxToys;
	private Vector3[]		positionCards;
	/// <summary>
	/// A permutation of 0..Cards.Length-1 built in Awake; card shuffleCardsIndex[i] is moved to the
	/// original position of card i.
	/// </summary>
	private int[]			shuffleCardsIndex;
	
	/// <summary>
	/// Read by TouchAction_e104_w1_1, which ignores clicks while this is false.
	/// </summary>
	public bool				isInputUser;
	public bool				isWait_ShakeObject;
	public float			waitTime;
	private bool			isStart_WaitTime;
	
	private int				successCount;
	/// <summary>
	/// Held from EndCombineCard until Update sends that toy to the box.
	/// </summary>
	private int				toyIndex;
	
	private readonly float	NEXT_WAITTIME = 10.0f;
	
	private Vector3		handStartPosition = Vector3.zero;
	private bool			isActiveWaitEffect;
	
	public readonly int	MAX_SHAKE = 3;
	private bool[]			isPaintShapes = new bool[2];
	
	//Ïπ¥Îìú ÏÑ†ÌÉù
	private int 				selectCount;
	
	private string 			objectName;
	private GameObject		selectObject1;
	private GameObject		selectObject2;
	
	private Quaternion		angleObject1;
	private Quaternion		angleObject2;
	
	private Vector3			cardScale = Vector3.zero;
	private Vector3			cardScaleLarge = Vector3.zero;
	private float 				selectedScale = 1.15f;
	
	void Awake()
	{
		// Kept so DeActiveEffHand can return the hand to where it began.
		handStartPosition = effHand.transform.position;

		positionCards = new Vector3[Cards.Length];
		shuffleCardsIndex = new int[Cards.Length];
		
		for(int i = 0; i < Cards.Length; i++)
		{
			positionCards[i] = Cards[i].transform.position;
			
			// Draws until the value is absent from the first i entries, so each slot gets an
			// unused index. With 3 cards, slot 0 might take 2; slot 1 then rejects 2 and takes 0,
			// leaving 1 for slot 2.
			shuffleCardsIndex[i] = ShuffleRandom(0, Cards.Length, i, shuffleCardsIndex);
			
			Debug.Log("shuffleCardsIndex["+i+"]="+shuffleCardsIndex[i]);
		}
		//Ïπ¥Îìú ÏúÑÏπò ÏÑûÍ∏∞~
		for(int i = 0; i < Cards.Length; i++)
		{
			// All original positions were read in the loop above before any card moves. With
			// permutation {2, 0, 1}, card 2 goes to card 0's spot, card 0 to card 1's and card 1
			// to card 2's.
			Cards[shuffleCardsIndex[i]].transform.position = positionCards[i];
		}
		
		cardScale = Cards[0].transform.localScale;
		cardScaleLarge = cardScale*1.3f;
	}

	// Use this for initialization
	void Start()
	{
		isStart_WaitTime = true;
		isInputUser = false;
		isWait_ShakeObject = false;
		successCount = 0;
		
		for (int i = 0; i < Cards.Length; i++) 
		{
			// Each card grows from zero over 1.5 s after a 1 s delay, so all are at full size by
			// 2.5 s, before the hand hint and input open at 3.5 s.
			cardEnalbeAction(Cards[i], 1.5f, 1f);
		}
		
		StartCoroutine( StopEffectCard(0, 0) );
		
		StartCoroutine( ActiveEffHand(3.5f) );
	}
	
	// Update is called once per frame
	void Update()
	{
		
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		switch(sceneType)
		{
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			// Waits until the Success dialog object is inactive, then launches the toy and moves
			// to Wait so this fires only once.
			if(!DialogData[(int)sceneType].activeSelf)
			{
				StartCoroutine( SendToyToBox(toyIndex, 0) );
				
				sceneType = SCENE_TYPE.Wait;
			}
			break;
			
		// ÏãúÏûë ÏÇ¨Ïö¥Îìú Ï¢ÖÎ£åÏãúÏóê ÏûÖÎ†•Í∞ÄÎä•Ìïú Ïù¥ÌéôÌä∏Î°ú Î≥ÄÍ≤Ω
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
			if(!DialogData[(int)sceneType].activeSelf)
			{
				// Stops the pulse started by the Start dialog and reopens input; this is how play
				// resumes after the first and second pairs.
				ScaleDisableAction();
				isInputUser = true;
				
				sceneType = SCENE_TYPE.Wait;
			}
			break;
		}
		
	}
	
	void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		if(isStart_WaitTime)
		{
			// Idle seconds counted in fixed steps; ClearObject and every ActiveDialog call reset
			// it to zero.
			waitTime += Time.fixedDeltaTime;
			
			if(waitTime >= NEXT_WAITTIME)
			{
				ActiveDialog(SCENE_TYPE.Wait);
				
				// Loops the hint overlays' fade, then StopEffectCard cuts them back to alpha 0
				// after 2 s.
				WaitEffectCard(0.5f, 0, true);
				StartCoroutine( StopEffectCard(2, 0) );
				
				waitTime = 0;
			}
		}
	}
	
	private void ResetWaitTime()
	{
		waitTime = 0;
	}
	
	//Ï§ëÎ≥µÏßÄÏ†ê Î∞õÍ∏∞
	private int ShuffleRandom(int startIndex, int endIndex, int maxCount, int[] shuffles)
	{
		// Becomes true once the drawn value is not found among shuffles[0..maxCount-1], which ends
		// the loop; with maxCount 0 the first draw is accepted.
		bool	overlap = false;
		
		int value;
		do
		{
			value = UnityEngine.Random.Range(startIndex, endIndex);
			
			
			int i;
			for(i = 0; i < maxCount; i++)
			{
				if(value == shuffles[i] )
				{
					break;
				}
			}
			
			if(i == maxCount)
			{
				overlap = true;
			}
			
		} while(!overlap);
		
		return value;
	}

//-------< Î¨ºÍ±¥ Î∞∞Ïπò >-----
	private void cardEnalbeAction(GameObject card, float time, float delay)
	{
		// Starting from zero lets the elastic ease grow the card back to cardScale, and sndStart
		// plays as the growth begins.
		card.transform.localScale = Vector3.zero;
		
		iTween.ScaleTo(card, iTween.Hash("x", cardScale.x, "y", cardScale.y, "z", cardScale.z, "time", time, "delay", delay, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutElastic ) );
		StartCoroutine(PalySound(sndStart, delay) );
	}
	
	private void cardDisableAction(GameObject card)
	{
		iTween.ScaleTo(card, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "delay", 0, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "disabler", "oncompleteparams", card, "oncompletetarget", gameObject ) );
	}
	
	private void ScaleEnableAction(float time, float delay)
	{
		foreach(GameObject card in Cards)
		{
			// Ping-pongs every card between its resting scale and cardScaleLarge (1.3 times) until
			// ScaleDisableAction stops it.
			iTween.ScaleTo(card, iTween.Hash("x", cardScaleLarge.x, "y", cardScaleLarge.y, "z", cardScaleLarge.z, "time", time, "delay", delay, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear) );
		}
	}
	
	private void ScaleDisableAction()
	{
		foreach(GameObject card in Cards)
		{
			iTween.Stop(card);
			// iTween.Stop can leave the card mid-pulse, so its scale is set back explicitly.
			card.transform.localScale = cardScale;
		}
	}
	
	private void WaitEffectCard(float time, float delay, bool isLooping)
	{
		foreach(GameObject effectCard in effectCards)
		{
			if(isLooping)
			{
				iTween.FadeTo(effectCard, iTween.Hash("alpha", 1, "time", time, "delay", delay, "looptype", iTween.LoopType.pingPong) );
			}
			else
			{
				iTween.FadeTo(effectCard, iTween.Hash("alpha", 1, "time", time, "Delay", delay, "oncomplete", "EndEffectCard", "oncompletetarget", gameObject ) );
			}
		}
	}
	
	private void EndEffectCard()
	{
		foreach(GameObject effectCard in effectCards)
		{
			iTween.FadeTo(effectCard, iTween.Hash("alpha", 0, "time", 0f, "Delay", 0f) );
		}
	}
	
	//alphaÍ∞íÍπåÏßÄ Í∑∏Îü∞~~
	private IEnumerator StopEffectCard(float delay, float alpha)
	{
		yield return new WaitForSeconds(delay);
		
		foreach(GameObject effectCard in effectCards)
		{
			iTween.Stop(effectCard);
			// The tween is stopped before alpha is written so it cannot overwrite the value; red,
			// green and blue are kept.
			effectCard.renderer.material.color = new Color(effectCard.renderer.material.color.r, effectCard.renderer.material.color.g, effectCard.renderer.material.color.b, alpha);
		}
	}
	
	private void ActiveShakeObject()
	{
		isWait_ShakeObject = true;
		StartCoroutine( StopShakeObject() );
	}
	
	private IEnumerator StopShakeObject()
	{
		yield return new WaitForSeconds(3.0f);
		
		isWait_ShakeObject = false;
	}

	public void ClearObject(GameObject selectObject, int index)
	{
		DeActiveEffHand();
		ResetWaitTime();
		
		objectName = string.Empty;
		
		int i = 0;
		
		// Shows the Select dialog for the touched card's toy on every touch, first or second.
		ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Select01 + index));
		
		// selectCount 0 means this touch is the first pick; CheckSuccess sets it back to 0.
		if(selectCount == 0)
		{
			for (i = 0; i < Cards.Length; i++) 
			{
				if(selectObject == Cards[i])
				{
					selectObject1 = Cards[i];
					Vector3 pos = selectObject1.transform.localPosition;
					selectObject1.transform.localScale *= selectedScale;
					pos.z -= 0.04f;
					effectCard_Select01.transform.position = pos;
					effectCard_Select01.transform.localScale *= selectedScale;
					break;
				}
			}	
			
			// The loop reaches the end without a break when the touched object is not in Cards, so
			// nothing is picked.
			if(i < Cards.Length )
			{
				sndTouchOk.Play();
				effectCard_Select01.SetActive(true);
				selectCount++;
			}
			else
			{
				Debug.Log("No Match Card = "+selectObject);
			}
		}
		else
		{
			for (i = 0; i < Cards.Length; i++) 
			{
				// Touching the first card again matches nothing here, so that touch is ignored and
				// the first pick stays.
				if(selectObject == Cards[i] && selectObject != selectObject1)
				{
					selectObject2 = Cards[i];
					Vector3 pos = selectObject2.transform.localPosition;
					selectObject2.transform.localScale *= selectedScale;
					pos.z -= 0.04f;
					effectCard_Select02.transform.position = pos;
					effectCard_Select02.transform.localScale *= selectedScale;
					break;
				}
			}
			
			if(i < Cards.Length )
			{
				// Input stays closed until the outcome chain finishes: through a Start dialog
				// after DisableToy for a match, or through CompleteFailShake for a mismatch.
				isInputUser = false;
				
				// For example, two cards whose names both begin "ball_" match.
				objectName = selectObject1.name.Split('_')[0];
				if(objectName == selectObject2.name.Split('_')[0])
				{
					sndTouchOk.Play();
					effectCard_Select02.renderer.material.color = Color.red;
					effectCard_Select02.SetActive(true);
					
					effectCard_Select01.transform.GetChild(0).gameObject.SetActive(true);
					effectCard_Select02.transform.GetChild(0).gameObject.SetActive(true);
					
					sndSuccess.Play();
					// A match waits 1 s before combining; a mismatch waits 0.5 s before shaking.
					StartCoroutine( CheckSuccess(true, index, 1.0f ) );
				}
				else
				{
					sndTouchOk.Play();
					effectCard_Select02.renderer.material.color = Color.red;
					effectCard_Select02.SetActive(true);
				
					StartCoroutine( CheckSuccess(false, index, 0.5f ) );
				}
			}
		}
	}
	
	private IEnumerator	CheckSuccess(bool isSuccess, int index, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		// Reset before either branch so the next touch counts as a first pick again.
		selectCount = 0;
		
		if(isSuccess)
		{
			successCount++;
			
			sndCombine.Play();
			
			effectCard_Select01.transform.localScale /= selectedScale;
			effectCard_Select02.transform.localScale /= selectedScale;
			
			effectCard_Select01.SetActive(false);
			effectCard_Select02.SetActive(false);
			
			selectObject2.transform.position = new Vector3(selectObject2.transform.position.x, selectObject2.transform.position.y, selectObject2.transform.position.z - 0.1f);
			iTween.MoveTo(selectObject1, iTween.Hash("position", TargetPoint.position, "time", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine ) );
			// Only the second card's tween carries the EndCombineCard callback, with the toy
			// index, so the callback runs once per pair.
			iTween.MoveTo(selectObject2, iTween.Hash("position", TargetPoint.position, "time", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine, "oncomplete", "EndCombineCard", "oncompletetarget", gameObject, "oncompleteparams", index ) );
		}
		else
		{
			sndSelectFail.Play();
			
			ActiveDialog( (SCENE_TYPE)Random.Range(8, 10) );
			
			effectCard_Select01.SetActive(false);
			effectCard_Select02.SetActive(false);
			
			// Six swings of 0.15 s each, alternating in direction, about 0.9 s in all.
			ShakeCard(0.15f, 6, 30 );
		}
	}
	
	private void ShakeCard(float time, int count, float rotateAngle)
	{
		float angle = 0;
		
		angleObject1 = selectObject1.transform.rotation;
		angleObject2 = selectObject2.transform.rotation;
		
		// Each swing is delayed by time*i so they play one after another; even steps add
		// rotateAngle and odd steps subtract it.
		for(int i = 0; i < count; i++)
		{
			if(i%2 == 0)
			{
				angle = rotateAngle;
			}
			else
			{
				angle = -rotateAngle;
			}
			
			iTween.RotateTo(selectObject1, iTween.Hash("y", selectObject1.transform.rotation.y + angle, "z", selectObject1.transform.rotation.z - angle, "time", time, "delay", time*i ) );
			
			// Only the second card's final swing carries the CompleteFailShake callback, so it
			// runs once when the shake ends.
			if(i < count - 1)
			{
				iTween.RotateTo(selectObject2, iTween.Hash("y", selectObject2.transform.rotation.y + angle , "z", selectObject2.transform.rotation.z - angle, "time", time, "delay", time*i ) );
			}
			else
			{
				//ÎßàÏßÄÎßâ ÏÖ∞ÌÇπ~
				iTween.RotateTo(selectObject2, iTween.Hash("y", selectObject2.transform.rotation.y + angle, "z", selectObject2.transform.rotation.z - angle, "time", time, "delay", time*i, "oncomplete", "CompleteFailShake", "oncompletetarget", gameObject ) );
			}
		}
	}
	
	private void CompleteFailShake()
	{
		// Undoes the selectedScale applied to both picks and their highlights and restores the
		// saved rotations before reopening input.
		selectObject1.transform.localScale /= selectedScale;
		selectObject2.transform.localScale /= selectedScale;
		
		selectObject1.transform.rotation = angleObject1;
		selectObject2.transform.rotation = angleObject2;
		
		effectCard_Select01.transform.localScale /= selectedScale;
		effectCard_Select02.transform.localScale /= selectedScale;
		
		isInputUser = true;
	}
	
	//Ï†úÍ±∞
	private void EndCombineCard(int index)
	{
		// Shows Success01 + index and records the toy index for Update, which sends the toy to the
		// box once that dialog closes.
		ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Success01 + index) );
		toyIndex = index;
		effCombined[index].SetActive(true);
		
		selectObject1.SetActive(false);
		selectObject2.SetActive(false);
		
		StartCoroutine( ActiveToy(index, 0.5f ) );
	}
	
	private IEnumerator ActiveToy(int index, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Toys[index].SetActive(true);
		effComplete.SetActive(true);
	}
	
	private IEnumerator SendToyToBox(int index, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		effComplete.SetActive(false);
		effectToys[index].SetActive(true);
		
		// The toy moves to TargetBox over 1 s, and DisableToy then swaps it for its boxed version.
		iTween.MoveTo(Toys[index], iTween.Hash("position", TargetBox.position, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete", "DisableToy", "oncompletetarget", gameObject, "oncompleteparams", index ) );
	}
	
	private void DisableToy(int index)
	{
		Toys[index].SetActive(false);
		effectToys[index].SetActive(false);
		boxToys[index].SetActive(true);
		
		// After the first pair Start02 plays and after the second Start01; Update reopens input
		// when either closes. The third pair ends the game, and any other count reopens input
		// directly.
		switch(successCount)
		{
		case 1:
			ActiveDialog(SCENE_TYPE.Start02);
			break;
		case 2:
			ActiveDialog(SCENE_TYPE.Start01);
			break;
		case 3:
			ActiveDialog(SCENE_TYPE.GameEnd);
			break;
		default:
			isInputUser = true;
			break;
		}
	}
	
	private IEnumerator PalySound(AudioSource sound, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		sound.Play();
	}
	
//---------< Ïù¥ÌéôÌä∏&ÏÇ¨Ïö¥Îìú Î™®Ïùå>---------
	//ÏÜêÎ™®Ïñë Ïù¥ÌéôÌä∏ Ï£ºÍ∏∞~-_-;
	private IEnumerator ActiveEffHand(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		// Input opens only when the hand object is assigned.
		if(effHand != null)
		{
			Debug.Log("effHand Enable");
			
			effHand.SetActive(true);
			isInputUser = true;
		}
	}
	
	public void DeActiveEffHand()
	{
		if(effHand.activeSelf)
		{
			Debug.Log("effHand Disable");
			
			effHand.transform.position = handStartPosition;
			effHand.SetActive(false);
		}
	}
	
	//ÌÅ¥Î¶¨Ïñ¥ Ïù¥ÌéôÌä∏ Ï£ºÍ∏∞~-_-;
	private IEnumerator ActiveClear(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		// Shows the clear particle and sound, then TheEnd 1.5 s later.
		effectClear.SetActive(true);
		sndClear.Play();
		
		ActiveDialog(SCENE_TYPE.TheEnd, 1.5f);
	}
	
//--------< Dialog & Result & Find >------
	//Í≤åÏûÑÏóîÎãà Ï¢ÖÎ£å Îì±  ÏßÄÏó∞Ìï¥ÏÑú Î≥¥Ïó¨Ï§åÏïºÌïòÎäî Í≤É  [Ïûò Î≥¥Í∏∞]
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime) );
	}
	
	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		
		ActiveDialog(type);
	}
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type="+type);
		
		// The idle timer is paused and reset for the switch, then restarted at the end, so every
		// dialog begins a fresh 10 s countdown.
		isStart_WaitTime = false;
		waitTime = 0;
		
		switch(type)
		{
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
			sceneType = type;
			// The cards pulse while a Start dialog is up; Update stops the pulse when the dialog
			// closes.
			ScaleEnableAction(0.5f, 0);
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.Select01:
		case SCENE_TYPE.Select02:
		case SCENE_TYPE.Select03:
			DialogData[(int)type].SetActive(true);
			break;

		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			sceneType = type;
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.Wait:
			DialogData[(int)type].SetActive(true);
			break;

		case SCENE_TYPE.GameEnd:
			sceneType = type;
			DialogData[(int)type].SetActive(true);
			
			// TheEnd follows 2 s later. From GameEnd on, Update and FixedUpdate keep the idle
			// timer off.
			ActiveDialog(SCENE_TYPE.TheEnd, 2);
			
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
			
		case SCENE_TYPE.TheEnd:
			sceneType = SCENE_TYPE.TheEnd;
			break;
		}
		
		isStart_WaitTime = true;
	}
}
