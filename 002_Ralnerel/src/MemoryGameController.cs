/*
 * Runs a card-matching round: cards are shuffled into fixed slots, shown briefly, hidden, and then
 * picked two at a time by touch. A touched object's name gives a 1-based card index, and each
 * card's name gives a character that is compared between the two picks. Coroutines started by name
 * with fixed delays drive the sequence, and isTouchEnable decides whether Update reads input. A
 * match adds effects and counts a clear, and three clears bring up the replay/commit UI. A
 * mismatch or a timeout hides the picks, and a long idle period triggers a hint that briefly
 * reveals every card.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MemoryGameController : MonoBehaviour {

	public Camera mainCamera;	
	public float waitTime;
	public float hintTime;
	public Transform[] CardPos;
	public GameObject[] Card;
	public GameObject[] CardEff;
	public GameObject[] Armadilos;
	public GameObject UIs;
	private GameObject touchTarget;

	private bool isTouchEnable;
	private int enableCount;
	public string[] storedChar;
	public GameObject[] storedCard;
	/// <summary>
	/// Per-card snapshot of Card[i].activeSelf, taken by hint, faceHide and correctAction. Its
	/// fixed size of 6 means those loops need Card to have at most six entries.
	/// </summary>
	bool[] state = new bool[6];
	/// <summary>
	/// Seconds since the last touch release or reset. It drives both the hint after waitTime and
	/// the 4-second timeout while only one card is open.
	/// </summary>
	private float cTime;
	/// <summary>
	/// Matched pairs this round. Below 2 it still allows hints, and at 3 or more it starts
	/// delayClear.
	/// </summary>
	private int _clearCount;
	private Vector3 cardScale;

	public GameObject dialog_intro;
	public GameObject dialog_Select_E;
	public GameObject dialog_Select_F;
	public GameObject dialog_Select_G;
	public GameObject dialog_success_01;
	public GameObject dialog_success_02;
	public GameObject dialog_fail_E;
	public GameObject dialog_fail_F;
	public GameObject dialog_fail_G;
	public GameObject dialog_fail_Again;
	public GameObject dialog_fail_Uhho;
	public GameObject dialog_Standy;
	public GameObject dialog_EndScene;
	
	public GameObject Eff_Success_01;
	public GameObject Eff_Success_02;
	public GameObject Eff_Clear;
	public GameObject Eff_Guide;
	
	public AudioSource Snd_ShowAllCard;
	public AudioSource Snd_TouchCard;
	public AudioSource Snd_GameFail;
	public AudioSource Snd_GameSucess;
	public AudioSource Snd_MissTouch;
	public AudioSource Snd_Sucssecs;

	// Use this for initialization
	void Start () {
		storedChar = new string[2];
		storedCard = new GameObject[2];
		
		// The selection arrays are allocated first because initGameState writes into storedCard
		// and storedChar.
		initGameState();
		// The guide effect appears 5.5 s after start and is switched off by the first card touch.
		StartCoroutine("delayAfterGuide", 5.5f);
	}
	
	void initGameState() {
		// Removes the success effects that addSuccessEffect parented to cards in a previous round.
		cleanCardChild();
		
		if(UIs.activeSelf) {
			foreach(Transform uis in UIs.transform) {
				uis.collider.enabled = false;
			}
			UIs.SetActive(false);
		}
	
		foreach(GameObject _armadilo in Armadilos) {
			faceUpAction(_armadilo, false);
		}
		
		isTouchEnable = false;
		enableCount = 0;
		_clearCount = 0;
		cTime = 0;
		// Every grow tween targets this scale, and disabler restores cards to it after they
		// shrink.
		cardScale = Card[0].transform.localScale;
		
		// Cards and their effects are swapped in lockstep, so CardEff[i] stays paired with
		// Card[i]. settingCard then puts both at CardPos[i].
		shuffleCards(Card, CardEff);
		settingCard();
		
					
		// Timeline: hide at 0 s, reveal all with the intro dialog and sound at 2 s, hide again at
		// 5 s, and accept touches from 6.2 s.
		StartCoroutine("delayAfterHideCards", 0f);
		StartCoroutine("delayAfterShowCards", 2f);
		StartCoroutine("delayAfterHideCards", 5f);
		StartCoroutine("startGame", 6.2f);
		
		storedCard[0] = null;
		storedCard[1] = null;
		storedChar[0] = string.Empty;
		storedChar[1] = string.Empty;
		
	}
	
	IEnumerator delayAfterGuide(float delay) {
		yield return new WaitForSeconds(delay);
		Eff_Guide.SetActive(true);
	}
	
	void Update () {
		cTime += Time.deltaTime;
		
		// After waitTime seconds without a touch and with fewer than 2 pairs cleared, input is
		// locked and hint runs for hintTime. hint unlocks input again when it finishes.
		if (cTime >= waitTime) {
			if(_clearCount < 2) {
			isTouchEnable = false;
			StartCoroutine("hint", hintTime);
			cTime = 0;
			}
		}else if(cTime >= 4 && storedCard[0] != null && storedCard[1] == null) {
			isTouchEnable = false;
			Snd_MissTouch.Play();
			StartCoroutine(delayAfterFailArmadio(storedChar[0], 0));
			cardDisableAction(storedCard[0]);
			cardEffDisable(0);
			
			storedCard[0] = null;
			storedChar[0] = null;
			cTime = 0;
			enableCount = 0;
			
			StartCoroutine("startGame", 2.5f);
		}
		
		if(!isTouchEnable) return;
		
		// The target is chosen on press and acted on at release, so releasing without a hit on
		// press does nothing.
		if(Input.GetMouseButtonDown(0)){
			touchTarget = GetTouchObject();
		}
		
		if(Input.GetMouseButtonUp(0) && touchTarget != null){
			cTime = 0;
			
			// cTime is reset before this filter, so touches on any object, including names without
			// an underscore, postpone the hint.
			if(touchTarget.name.Split('_').Length <= 1) return;
			
			if(touchTarget.name.Equals("ui_commit")) {
				dialog_EndScene.SetActive(true);
				return;
			}
			if(touchTarget.name.Equals("ui_replay")) {
				Debug.Log("UITouch ===>");
				initGameState();
				return;
			}
			

			
			// The name must have at least three underscore-separated parts, the third numeric: a
			// third part of "3" selects Card[2]. int.Parse throws on a non-numeric part.
			string index = touchTarget.name.Split('_')[2];
			
			if(index != null) {
				if(Eff_Guide.activeSelf) Eff_Guide.SetActive(false);
				int intIndex = int.Parse(index);
				
				// Touching an already face-up card is ignored and does not count as a pick.
				if(Card[intIndex-1].activeSelf) return;
				
				enableCount++;
				faceUpAction(touchTarget, true);
				
				if(enableCount <= 2) {
					Card[intIndex-1].SetActive(true);
					CardEff[intIndex-1].SetActive(true);
					cardEnalbeAction(Card[intIndex-1]);
					
					// Pick 1 fills slot 0 and pick 2 fills slot 1. The stored character is the
					// second underscore part of the card's name, which the dialog switches compare
					// with "E", "F" and "G".
					storedCard[enableCount-1] = Card[intIndex-1];
					storedChar[enableCount-1] = Card[intIndex-1].name.Split('_')[1];
					
					Debug.Log("touch target Name : " + touchTarget.name + " index : "+ intIndex +" enableCount :"+enableCount);
					
					touchCardDialog(storedChar[enableCount-1]);
					
					Snd_TouchCard.Play();
					
					if(enableCount == 2) {
						if(storedChar[0].Equals(storedChar[1])){
							isTouchEnable = false;
							addSuccessEffect(storedCard[0]);
							addSuccessEffect(storedCard[1]);
							// Touch comes back at 2.5 s through startGame. correctAction plays its
							// dialog and animations at 0.8 s and runs a 3-second hint at 2.3 s.
							StartCoroutine("correctAction", 0.5f);
							StartCoroutine("startGame", 2.5f);
							storedCard[0] = null;
							storedCard[1] = null;
							_clearCount++;
							
							if(_clearCount>=3) {
								Debug.Log(_clearCount);
								StartCoroutine("delayClear", 2);
							}
							
							cardEffDisable(1);
						}else {
							isTouchEnable = false;
							// On a mismatch, the selected cards shrink and the fail sound plays at
							// 1.5 s, the fail dialog follows at 1.7 s, and input returns at 2.5 s.
							StartCoroutine(delayAfterFailArmadio(storedChar[enableCount-1], 1.7f));
							StartCoroutine("delayAfterFailSound", 1.5f);
							StartCoroutine("delayAfterHideSelectCards", 1.5f);
							StartCoroutine("startGame", 2.5f);
							
							cardEffDisable(1.5f);
						}
						
						// After a second pick, the count and characters reset whether or not the
						// pair matched.
						enableCount = 0;
						storedChar[0] = string.Empty;
						storedChar[1] = string.Empty;
					}else if(enableCount < 2) {
						Debug.Log("release click ===> 1");
						isTouchEnable = true;
						
					}
				}
			}
			
			touchTarget = null;
			
		} 
	}

	IEnumerator delayAfterFailSound(float delay) {
		yield return new WaitForSeconds(delay);
		Snd_GameFail.Play();	
	}

	IEnumerator delayAfterFailArmadio(string currentChar, float delay) {
		Debug.Log("current char" + currentChar);
		yield return new WaitForSeconds(delay);
		// Integer Random.Range excludes its upper bound, so rnd is 1, 2 or 3. Only case 3 depends
		// on the character, and a character other than E, F or G shows no dialog.
		int rnd = Random.Range(1, 4);
		switch (rnd) {
			case 1:
				dialog_fail_Uhho.SetActive(true);
				break;
			case 2:
				dialog_fail_Again.SetActive(true);
				break;
			case 3:
				switch (currentChar) {
				case "E":
					dialog_fail_E.SetActive(true);
					break;
				case "F":
					dialog_fail_F.SetActive(true);
					break;
				case "G":
					dialog_fail_G.SetActive(true);
					break;
				}
				break;	
		}
		
	}
	
	GameObject GetTouchObject(){
		RaycastHit hit;
		GameObject target = null;
		// No maximum distance is passed, so the nearest collider along the camera ray is hit
		// however far away. The result is null when nothing is hit.
		Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition); 
		if (Physics.Raycast (ray.origin, ray.direction * 10, out hit)) {
			target = hit.collider.gameObject;
		}
		return target;
	} 
	
	void shuffleCards(GameObject[] cards, GameObject[] cardEffs) {
		for(int i = 0; i<cards.Length;i++) {
			GameObject temp = cards[i];
			GameObject tempEff = cardEffs[i];
			
			// The swap partner comes from i through Length-1, which gives a uniform shuffle.
			// cardEffs must be at least as long as cards.
			int randomIndex = Random.Range(i,cards.Length);
			cards[i] = cards[randomIndex];
			cardEffs[i] = cardEffs[randomIndex];
			
			cards[randomIndex] = temp;
			cardEffs[randomIndex] = tempEff;
		}
	}
	
	void settingCard() {
		// CardPos needs at least as many entries as Card.
		for(int i=0 ; i < Card.Length; i++) {
			Card[i].transform.position = CardPos[i].position;
			CardEff[i].transform.position = CardPos[i].position;
		}
	}
	
	IEnumerator delayAfterShowCards(float delay) {
		yield return new WaitForSeconds(delay);
		dialog_intro.SetActive(true);
		Snd_ShowAllCard.Play();
		foreach(GameObject card in Card) {
			card.SetActive(true);
			cardEnalbeAction(card);
		}		
	}
	
	IEnumerator delayAfterHideCards(float delay) {
		yield return new WaitForSeconds(delay);
	
		foreach(GameObject card in Card) {
			cardDisableAction(card);
		}
	}	
	
	IEnumerator delayAfterHideSelectCards(float delay) {
		yield return new WaitForSeconds(delay);
		foreach(GameObject card in storedCard) {
			cardDisableAction(card);
		}
		storedCard[0] = null;
		storedCard[1] = null;
	}
	
	/// <summary>
	/// Touch is re-enabled here, by the single-pick timeout path through this coroutine, and at the
	/// end of hint.
	/// </summary>
	IEnumerator startGame(float delay) {
		yield return new WaitForSeconds(delay);
		Debug.Log("Start ===> 2");
		isTouchEnable = true;	
	}
	
	IEnumerator delayClear(float delay){
		yield return new WaitForSeconds(delay);
		Snd_Sucssecs.Play();
		// Uses a fixed scene position. Enabling the colliders of UIs' children lets the ui_commit
		// and ui_replay names be hit.
		GameObject clearEff = Instantiate(Eff_Clear) as GameObject;
		clearEff.SetActive(true);
		clearEff.transform.localPosition = new Vector3(118.4398f, 0.31f, -6.82f);
		
		UIs.SetActive(true);
		foreach(Transform child in UIs.transform) {
			child.collider.enabled = true;
		}
	}
	
	/// <summary>
	/// Snapshots which cards are face-up, shows all of them (growing only the hidden ones), waits,
	/// then shrinks only the ones that were hidden. With 2 or more clears it does nothing.
	/// </summary>
	IEnumerator hint(float delay){
		
				if(_clearCount < 2) {
				dialog_Standy.SetActive(true);
				
				for(int i =0; i<Card.Length; i++){
					state[i] = Card[i].activeSelf;
					Card[i].SetActive(true);
					if(!state[i])
					cardEnalbeAction(Card[i]);
				}
			yield return new WaitForSeconds(delay);
				for(int i =0; i<Card.Length; i++){
					if(state[i]) {
						Card[i].SetActive(true);
					} else if(!state[i]) {
						cardDisableAction(Card[i]);
					}
				}
				Debug.Log("hint  ===> 3");
				isTouchEnable = true;	
				}
	}
	
	void faceUpAction(GameObject target, bool isUp) {
		Animator ani = target.GetComponent<Animator>();
		
		if(isUp) {
			// The face-up state is LoopActionType 6 with LoopAction on, and face-down clears both
			// parameters.
			ani.SetFloat("LoopActionType", 6);
			ani.SetBool("LoopAction", true);
		}else {
			ani.SetBool("LoopAction", false);
			ani.SetFloat("LoopActionType", 0);
		}
	}
	
	/// <summary>
	/// Armadilos are index-aligned with Card: each card index that is now inactive turns off
	/// LoopAction on the matching target.
	/// </summary>
	void faceHide(GameObject[] targets) {
		for(int i =0; i<Card.Length; i++){
			state[i] = Card[i].activeSelf;
		}
		
		for(int i =0; i<Card.Length; i++){
			if(!state[i]){
			Animator ani = targets[i].GetComponent<Animator>();
			ani.SetBool("LoopAction", false);
			}
		}
	}
	
	IEnumerator correctAction(float animationWait) {
		yield return new WaitForSeconds(0.8f);
		randomRightDialogAction();
		Snd_GameSucess.Play();
		
		for(int i =0; i<Card.Length; i++){
					state[i] = Card[i].activeSelf;
		}
		
		for(int i =0; i<Card.Length; i++){
			if(state[i]) {
					Animator ani = Armadilos[i].GetComponent<Animator>();
				
					Debug.Log("Armadilos Name " + Armadilos[i].name + " : " + ani.GetFloat("LoopActionType"));
					// LoopActionType 5 is set by afterAnimation. An Armadilo already at 5 keeps
					// its animation, and the others get type 2 and then 5 half a second later.
					if(ani.GetFloat("LoopActionType") != 5) {
						ani.SetFloat("LoopActionType", 2);
					ani.SetBool("LoopAction", false);
					StartCoroutine("afterAnimation", ani);
					}
			}
		}	
		
		yield return new WaitForSeconds(1.5f);
		StartCoroutine("hint", 3);
	}
	
	IEnumerator afterAnimation(Animator ani) {
			yield return new WaitForSeconds(0.5f);
			ani.SetFloat("LoopActionType", 5);
		ani.SetBool("LoopAction", true);
	}
	
	void cardEnalbeAction(GameObject card) {
		// The card grows from zero to cardScale over 1 s with an elastic ease.
		card.transform.localScale = Vector3.zero;
		iTween.ScaleTo(card, iTween.Hash(
			"x", cardScale.x,
			"y", cardScale.y,
			"z", cardScale.z,
			"time", 1,
			"delay", 0,
			"looptype", iTween.LoopType.none,
			"easetype", iTween.EaseType.easeOutElastic
		));
	}
	
	void cardDisableAction(GameObject card) {
		// The card shrinks to zero over 0.5 s, after which iTween calls disabler on this
		// controller with the card.
		iTween.ScaleTo(card, iTween.Hash(
			"x", 0,
			"y", 0,
			"z", 0,
			"time", 0.5f,
			"delay", 0,
			"looptype", iTween.LoopType.none,
			"easetype", iTween.EaseType.easeOutSine,
			"oncomplete", "disabler",
			"oncompleteparams", card,
			"oncompletetarget", this.gameObject
		));		
	}
	
	void disabler(GameObject card) {
		// Scale is reset before deactivating, so the hidden card keeps its normal size. Face-up
		// Armadilos of hidden cards are then released.
		card.transform.localScale = cardScale;
		card.SetActive(false);
		faceHide(Armadilos);
	}
	
	void randomRightDialogAction() {
		// Cases 1 and 3 both show dialog_success_01, so it appears twice as often as
		// dialog_success_02.
		int rnd = Random.Range(1, 4);
		switch (rnd) {
			case 1 :
				dialog_success_01.SetActive(true);
				break;
			case 2 :
				dialog_success_02.SetActive(true);
				break;
			case 3 :
				dialog_success_01.SetActive(true);
				break;
		}
	}
	
	void randomFailDialogAction() {
		int rnd = Random.Range(1, 3);
		switch (rnd) {
			case 1 :
				break;
			case 2 :
				break;
		}	
	}
	
	void touchCardDialog(string cardChar) {
		switch (cardChar) {
			case "E" :
				dialog_Select_E.SetActive(true);
				break;
			case "F" :
				dialog_Select_F.SetActive(true);
				break;
			case "G" :
				dialog_Select_G.SetActive(true);
				break;
		}
	}
	
	void cardEffDisable(float delay) {
		foreach(GameObject effect in CardEff) {
			// Every effect fades to alpha 0 after the delay. Each fade's completion runs afterEff,
			// which restores alpha instantly and deactivates all of them.
			iTween.FadeTo(effect, iTween.Hash("alpha", 0, "time", 0.5f, "Delay", delay, "oncomplete", "afterEff", "oncompletetarget", this.gameObject));	
		}
	}
	
	void afterEff() {
		foreach(GameObject effect in CardEff) {
			iTween.FadeTo(effect, iTween.Hash("alpha", 1, "time", 0f, "Delay", 0f));
			effect.SetActive(false);
		}
	}
	void addSuccessEffect(GameObject _storedCard) {
		// Both effects sit at the card's local origin as its children, so cleanCardChild removes
		// them on replay.
		GameObject tempEff = Instantiate(Eff_Success_01, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		tempEff.transform.parent = _storedCard.transform;
		tempEff.SetActive(true);
		tempEff.transform.localPosition = new Vector3(0,0,0);
		
		GameObject tempEff02 = Instantiate(Eff_Success_02, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		tempEff02.transform.parent = _storedCard.transform;
		tempEff02.SetActive(true);
		tempEff02.transform.localPosition = new Vector3(0,0,0);
	}
	
	void cleanCardChild() {
		
		foreach(GameObject card in Card) {
			foreach(Transform child in card.transform) {
				Destroy(child.gameObject);
			}	
		}
	}
}
