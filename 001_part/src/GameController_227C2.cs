/*
 * Runs a vertical dodging game: taps lift the hero, a steady drift lowers it, and the hero's
 * height sets the scroll speed of sMap. Update accepts taps only when isTouchListener is on, the
 * hero is below a height cap and a cooldown has passed. While isPlayMode is on and no jump is
 * running, it calls HeroDown each frame. Obstacles report contacts by object name through
 * ColliderFailAction and ColliderSuccessAction, which pick dialogs and drive faceAnimaiton.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GameController_227C2 : MonoBehaviour
{
	public GameObject hero;
	public FaceAnimation_227C2 faceAnimaiton;
	public ScrollMap_222C1 sMap;
	public bool isTouchListener;
	public WaitingMessage waitMessage;
	public bool isJumpMode;
	public bool isPlayMode;
	public GameObject[] dialogSuccess;
	public GameObject[] dialogFailUpstream;
	public GameObject[] dialogFailWaterbomb;
	public GameObject[] dialogFailRock;
	public GameObject dialogHot;
	private float dialogHotInterval;
	private bool isFirstCommentUpstream = true;
	private bool isFirstCommentRock = true;
	private float minY = 1f;
	private float maxY = 2.5f;
	private float downSpeed = 0.25f;
	private float jumpDistance = 0.5f;
	private float delayTime = 0.3f;
	private float touchTime;
	public GameController_227C2()
	{
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		if (isTouchListener && Input.GetMouseButtonDown(0))
		{
			// Taps are dropped when the hero is already at or above maxY (2.5), or less than
			// delayTime (0.3 s) after the last accepted tap.
			if (hero.transform.position.y >= maxY || Time.time - touchTime < delayTime)
			{
			}
			else
			{
				touchTime = Time.time;
				HeroJump();
			}
		}
		if (isPlayMode)
		{
			if (!isJumpMode)
			{
				HeroDown();
			}
		}
	}
	public virtual void  HeroJump()
	{
		if (isJumpMode)
		{
			// A tap during a jump cancels the running tween, so the new 0.5-unit rise starts from
			// the current height and only the new tween's EndJump clears isJumpMode.
			iTween.Stop(hero.gameObject);
		}
		isJumpMode = true;
		iTween.MoveBy(hero.gameObject, iTween.Hash("y", jumpDistance, "time", 0.3f, "delay", 0f, "islocal", false, "easeType", iTween.EaseType.easeOutCirc, "oncomplete", "EndJump", "oncompletetarget", transform.gameObject));
		waitMessage.WaitingRestart();
	}
	public virtual void  EndJump()
	{
		isJumpMode = false;
	}
	public virtual void  HeroDown()
	{
		// Falls at downSpeed units per second; at 60 frames per second that is about 0.0042 units
		// per frame.
		float newY = hero.transform.position.y - downSpeed * Time.deltaTime;
		Vector3 pos = hero.transform.position;
		Vector3 clamped;
		pos.y = newY;
		hero.transform.position = pos;
		// Above minY the map runs at speed 5. Resting on minY keeps it slow: each frame the hero
		// dips below, is clamped back and skips SetSpeed(5), so the 2 set by DialogHot holds until
		// a jump lifts the hero.
		if (hero.transform.position.y >= minY)
		{
			sMap.SetSpeed(5);
		}
		else
		{
			DialogHot();
			clamped = hero.transform.position;
			clamped.y = minY;
			hero.transform.position = clamped;
		}
	}
	public virtual void  EndingHeroDown()
	{
		DisablePlayMode();
		sMap.SetSpeed(5);
		// Play mode is already off here, so HeroDown and its hot dialog no longer run while the
		// hero glides to minY over 2 s.
		iTween.MoveTo(hero.gameObject, iTween.Hash("y", minY, "easeType", "linear", "time", 2));
	}
	public virtual void  ColliderFailAction(string target)
	{
		string targetName = target.ToString();
		// Names are compared as Unity gives them to instantiated clones, with the (Clone) suffix;
		// rockCore is matched as a plain name.
		if (targetName == "upstream(Clone)")
		{
			// The first upstream hit shows entry 0 with no face change. Later hits pick from index
			// 1 upward and show anger, so the array needs at least two entries; the rock branch
			// below works the same way with a sad face.
			if (!isFirstCommentUpstream)
			{
				dialogFailUpstream[Random.Range(1, dialogFailUpstream.Length)].SetActive(true);
				faceAnimaiton.StartAnger();
			}
			else
			{
				dialogFailUpstream[0].SetActive(true);
				isFirstCommentUpstream = false;
			}
		}
		else if (targetName == "waterbomb(Clone)")
		{
			dialogFailWaterbomb[Random.Range(0, dialogFailWaterbomb.Length)].SetActive(true);
			faceAnimaiton.StartAnger();
		}
		else if (targetName == "rockCore")
		{
			if (!isFirstCommentRock)
			{
				dialogFailRock[Random.Range(1, dialogFailRock.Length)].SetActive(true);
				faceAnimaiton.StartSad();
			}
			else
			{
				dialogFailRock[0].SetActive(true);
				isFirstCommentRock = false;
			}
		}
	}
	public virtual void  ColliderSuccessAction(string target)
	{
		string targetName = target.ToString();
		if (targetName == "upstream(Clone)" || targetName == "waterbomb(Clone)")
		{
			dialogSuccess[1].SetActive(true);
			faceAnimaiton.StartSmall();
		}
		else if (targetName == "rockCore")
		{
			dialogSuccess[0].SetActive(true);
			faceAnimaiton.StartSmall();
		}
	}
	public virtual void  DialogHot()
	{
		// Shows the hot dialog at most once every 3 s; each accepted call also slows the map to
		// speed 2.
		if (Time.time - dialogHotInterval < 3f)
		{
		}
		else
		{
			dialogHot.SetActive(true);
			dialogHotInterval = Time.time;
			sMap.SetSpeed(2);
		}
	}
	public virtual void  DisableJumpMode()
	{
		isJumpMode = false;
	}
	public virtual void  EnableJumpMode()
	{
		// Setting isJumpMode also stops the per-frame HeroDown call in Update.
		isJumpMode = true;
	}
	public virtual void  DisablePlayMode()
	{
		isPlayMode = false;
	}
	public virtual void  EnablePlayMode()
	{
		isPlayMode = true;
	}
	public virtual void  DisableTouchListener()
	{
		isTouchListener = false;
	}
	public virtual void  EnableTouchListener()
	{
		isTouchListener = true;
	}
	public virtual void  End()
	{
	}
	public virtual void Main()
	{
	}
}
