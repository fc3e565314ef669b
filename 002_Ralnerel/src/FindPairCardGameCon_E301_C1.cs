/*
 * Runs a card-pair game over loopNum rounds of pairFindNum pairs. Start shuffles cardIndexes.
 * ShowGuideCoroutine presents the cards in that order with guide scenes and subtitles.
 * SendCardsOnPositionAndPlayGameStartScene builds and deals each round's deck.
 * RotateBackAllShowCardsCoroutine flips the deck and enables touch. Each touched card runs
 * ProceedTouchResult, which compares names once two cards are picked. Touch state, wait timing,
 * scenes, hit and effects come from SHGameBase.
 */
using UnityEngine;
using System.Collections;

public class FindPairCardGameCon_E301_C1 : SHGameBase
{
	public GUIStyle subtitleTextStyle = new GUIStyle();
	public GameObject[] cards;
	public GameObject[] gameCardArray;
	public GameObject[] gameStartScenes;
	public GameObject[] guideScenes;
	public GameObject[] cardAnnounceScenes;
	public Transform cardStartTransform, cardShowTransform, cardOutTransform;
	public Transform[] cardTransformsInGame;
	public AudioSource cardMoveSound, cardScatterSound, successSound, failSound, flipBeginSound, flipEndSound, gameDoneSound;
	
	public string[] cardNames;
	public int[] cardIndexes;
	
	public int pairFindNum = 4;
	public int loopNum = 2;
	
	public float cardMoveTime = 1.5f;
	public float cardRotateTime = 1;
	public float cardShowTime = 5;
	public float cardMoveTerm = 0.2f;
	
	public int index;
	
	GameObject subtitleFollowCard;
	
	string subtitle;
	string subtitleState;
	
	Rect subtitleRect;
	
	public float fontRectRatio = 0.7f;
	
	/// <summary>
	/// pairFindCnt counts pairs found in this round; loopCnt counts finished rounds and picks the
	/// cardIndexes slice and start scene.
	/// </summary>
	int pairFindCnt;
	int loopCnt;
	
	GameObject[] compareCardArray = new GameObject[2];
	int compareCardArrayIndex;
	
	void Start()
	{
		// The shuffled order sets both the guide order and which cards each round deals.
		ShuffleArray(cardIndexes);
		startScene.SetActive(true);
	}
	
	void Update()
	{
		// Touch is checked only while enabled. A card hit disables touch at once, so a second
		// coroutine cannot start while a card flips.
		if(isTouchEnable && GetTouch(gameCam, out ray) && Physics.Raycast(ray, out hit))
		{
			StartCoroutine("ProceedTouchResult");
		}
		
		CheckWaitTime();
	}
	
	IEnumerator ProceedTouchResult()
	{
		hitObj = hit.transform.gameObject;
		
		for(int i=0; i<cards.Length; i++)
		{
			// Cards are matched by name. Clones copy the original's name, so they match too, and i
			// is the card's position in cards.
			if(hitObj.name == cards[i].name)
			{
				StopScene(waitScenes);
				induceEff.SetActive(false);
				
				SetIsTouchDisable();
				
				SetWaitCheckTimeFloatMax();
				
				// The picked card's collider is turned off so it cannot be picked twice.
				// compareCardArray holds the parent card root.
				hitObj.collider.enabled = false;
				compareCardArray[compareCardArrayIndex] = hitObj.transform.parent.gameObject;
				compareCardArrayIndex ++;
				
				cardAnnounceScenes[i].SetActive(true);
				
				OnSubtitle(i, false);
				
				flipBeginSound.Play();
				// iTween's RotateBy counts in whole turns, so 0.5 on y is a half-turn flip.
				iTween.RotateBy(hitObj.transform.parent.gameObject, iTween.Hash(
						"amount", Vector3.up * 0.5f,
						"time", cardRotateTime,
						"easetype", iTween.EaseType.easeInOutQuint));
				
				// Waiting one extra frame after the tween time lets the flip finish before the end
				// sound.
				yield return new WaitForSeconds(cardRotateTime);
				yield return null;
				flipEndSound.Play();
				
				// Waits until the announce scene turns itself off.
				while(true)	{
					if (cardAnnounceScenes[i].activeSelf) yield return null;
					else
						break;
				}
				
				OffSubtitle();
				
				if (compareCardArrayIndex == compareCardArray.Length)
				{
					// A pair is an original and its clone, which share a name.
					if(compareCardArray[0].name == compareCardArray[1].name)
					{
						foreach(GameObject go in compareCardArray)
						{
							GameObject successEffClone = Instantiate(
								successEff,
								new Vector3(go.transform.position.x, go.transform.position.y, successEff.transform.position.z),
								successEff.transform.rotation) as GameObject;
							successEffClone.SetActive(true);
						}
						successSound.Play();
						
						cardAnnounceScenes[i].SetActive(true);
						
						OnSubtitle(i, false);
						
						while(true)	{
							if (cardAnnounceScenes[i].activeSelf) yield return null;
							else
								break;
						}
						
						OffSubtitle();
						
						pairFindCnt ++;
						
						// With pairFindNum 4 and loopNum 2, eight pairs over two rounds lead to
						// endScene and this object being deactivated. Between rounds the deck
						// flies out card by card, cardMoveTerm apart.
						if(pairFindCnt == pairFindNum)
						{
							gameDoneSound.Play();
							yield return new WaitForSeconds(gameDoneSound.clip.length);
							
							foreach(GameObject go in gameCardArray)
							{
								iTween.MoveTo(go, iTween.Hash(
										"position", cardOutTransform.position,
										"time", cardMoveTime));
								cardScatterSound.Play();
								yield return new WaitForSeconds(cardMoveTerm);
							}
							yield return new WaitForSeconds(cardMoveTime);
							yield return null;
							
							loopCnt ++;
							pairFindCnt = 0;
							
							if(loopCnt == loopNum)
							{
								endScene.SetActive(true);
								gameObject.SetActive(false);
							}
							else
							{
								StartCoroutine("SendCardsOnPositionAndPlayGameStartScene");
							}
						}
						else
						{
							induceEff.SetActive(true);
							SetIsTouchEnable();
							SetWaitCheckTimeNow();
						}
					}
					else
					{
						failSound.Play();
						
						foreach(GameObject go in compareCardArray)
						{
							iTween.RotateBy(go, iTween.Hash(
									"amount", Vector3.up * 0.5f,
									"time", cardRotateTime,
									"easetype", iTween.EaseType.easeInOutQuint));
							// Each card root has a child with the same name that holds the
							// collider. Turning it back on lets both cards be picked again.
							go.transform.FindChild(go.name).collider.enabled = true;
						}
						flipBeginSound.Play();
						
						yield return new WaitForSeconds(cardRotateTime);
						yield return null;
						flipEndSound.Play();
						
						induceEff.SetActive(true);
						SetIsTouchEnable();
				
						SetWaitCheckTimeNow();
					}
					// Resetting the slot count after a comparison starts a fresh pair on the next
					// pick.
					compareCardArrayIndex = 0;
				}
				else
				{
					induceEff.SetActive(true);
					SetIsTouchEnable();
				
					SetWaitCheckTimeNow();
				}
				break;
			}
		}
	}
	
	void OnGUI()
	{
		if(subtitle != null)
		{
			// The width is an estimate: characters × fontSize × fontRectRatio. For example, 10
			// characters at size 30 with ratio 0.7 give 210 px.
			float width = subtitle.Length * subtitleTextStyle.fontSize * fontRectRatio;
			float height = 60;
			
			if(subtitleFollowCard != null)
			{
				float xPoint = gameCam.WorldToScreenPoint(subtitleFollowCard.transform.position).x - width * 0.5f;
				// GUI y runs from the top, so the screen y is flipped. The point is half the
				// collider's height below the card's center, which puts the label under the card.
				float yPoint = Screen.height - gameCam.WorldToScreenPoint(subtitleFollowCard.transform.position - subtitleFollowCard.transform.FindChild(subtitleFollowCard.name).collider.bounds.size.y * 0.5f * Vector3.up).y;
				
				subtitleRect = new Rect(xPoint, yPoint, width, height);
			}
			else
			{
				// With no card to follow, the label is centered across the screen, and its 60 px
				// height is centered vertically.
				subtitleRect = new Rect((Screen.width - subtitle.Length * subtitleTextStyle.fontSize * fontRectRatio) * 0.5f, Screen.height * 0.5f - 30, width, height);
			}
			
			GUI.Label(subtitleRect, subtitle, subtitleTextStyle);
		}
	}
	
	void ReadyToGame()
	{
		// The deck holds two cards per pair: originals first, then clones. With pairFindNum 4 and
		// loopCnt 1, it uses cardIndexes[4..7].
		gameCardArray = new GameObject[pairFindNum * 2];
		for (int i=0; i<pairFindNum; i++) {
			gameCardArray[i] = cards[cardIndexes[i + loopCnt * pairFindNum]];
			gameCardArray[i + pairFindNum] = Instantiate(gameCardArray[i]) as GameObject;
			// The name is copied over because Instantiate appends "(Clone)", which would break the
			// name comparison.
			gameCardArray[i + pairFindNum].name = gameCardArray[i].name;
		}
		ShuffleArray(gameCardArray);
	}
	
	void ShowGuide()
	{
		StartCoroutine("ShowGuideCoroutine");
	}
	
	// ##################### do everything, from moving card to executing animation, sound playing. #############################
	IEnumerator ShowGuideCoroutine()
	{
		// index is a public field. The guide covers pairFindNum*loopNum cards, so cardIndexes
		// needs that many entries.
		for(index=0; index<pairFindNum * loopNum; index++)
		{
			OnSubtitle(cardIndexes[index], true);
			iTween.MoveTo(cards[cardIndexes[index]], iTween.Hash(
					"position", cardShowTransform.position,
					"time", cardMoveTime));
			cardMoveSound.Play();
			yield return new WaitForSeconds(cardMoveTime);
			yield return null;
			
			guideScenes[cardIndexes[index]].SetActive(true);
			while(true) {
				if (guideScenes[cardIndexes[index]].activeSelf) yield return null;
				else
					break;
			}
			
			iTween.MoveTo(cards[cardIndexes[index]], iTween.Hash(
					"position", cardOutTransform.position,
					"time", cardMoveTime));
			cardMoveSound.Play();
			yield return new WaitForSeconds(cardMoveTime);
			yield return null;
			
			OffSubtitle();
			// After leaving, the card is put back at the start point, ready to be dealt later.
			cards[cardIndexes[index]].transform.position = cardStartTransform.position;
		}
		
		StartCoroutine("SendCardsOnPositionAndPlayGameStartScene");
	}
	
	IEnumerator SendCardsOnPositionAndPlayGameStartScene()
	{
		ReadyToGame();
		
		int i = 0;
		foreach(GameObject go in gameCardArray)
		{
			iTween.MoveTo(go, iTween.Hash(
					"position", cardTransformsInGame[i].position,
					"time", cardMoveTime));
			i++;
			cardScatterSound.Play();
			yield return new WaitForSeconds(cardMoveTerm);
		}
		yield return new WaitForSeconds(cardMoveTime);
		yield return null;
		
		// One start scene per round, chosen by loopCnt.
		gameStartScenes[loopCnt].SetActive(true);
	}
	
	void RotateBackAllShowCards()
	{
		StartCoroutine("RotateBackAllShowCardsCoroutine");
	}
	
	IEnumerator RotateBackAllShowCardsCoroutine()
	{
		// The dealt cards stay as they are for cardShowTime seconds, then all of them flip at
		// once.
		yield return new WaitForSeconds(cardShowTime);
		yield return null;
		
		foreach(GameObject go in gameCardArray)
		{
			iTween.RotateBy(go, iTween.Hash(
					"amount", Vector3.up * 0.5f,
					"time", cardRotateTime,
					"easetype", iTween.EaseType.easeInOutQuint));
		}
		flipBeginSound.Play();
		yield return new WaitForSeconds(cardRotateTime);
		yield return null;
		flipEndSound.Play();
		
		// ready to play game, timer start
		induceEff.SetActive(true);
		SetIsTouchEnable();
		
		SetWaitCheckTimeNow();
	}
	
	void OnSubtitle(int i, bool isSubtitleFollowCard)
	{
		subtitle = cardNames[i];
		if (isSubtitleFollowCard)
			subtitleFollowCard = cards[i];
		else
			subtitleFollowCard = null;
	}
	
	void OffSubtitle()
	{
		subtitle = null;
		subtitleFollowCard = null;
	}
	
	void ShuffleArray<T>(T[] array) 
	{
		// Makes array.Length swaps of two random slots, and the two slots may be the same.
		for(int i=0; i<array.Length; i++)
		{
			int randomA = Random.Range(0, array.Length);
			int randomB = Random.Range(0, array.Length);
			T temp = array[randomA];
			array[randomA] = array[randomB];
			array[randomB] = temp;
		}
	}
}
