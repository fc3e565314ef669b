/*
 * Runs a tap-to-find game: once GameStart enables touch, each tap released on a TouchAble object
 * hit through GameCam starts Scheduler_FailAction. Tapping T_carrot or T_potato plays a find
 * sequence that lights an icon in the UI panel and counts a find. Any other tagged object just
 * bounces, and maxFailCount misses with no find or idle hint between them show a fail dialog. Two
 * finds end the game with Dialog_Complete, and an idle timer in Update shows a random wait dialog
 * every waitTime seconds.
 */
using UnityEngine;
using System.Collections;

public class GameController_e210w2g1 : MonoBehaviour
{
	private GameObject curTarget;
	public Camera UICam;
	public Camera GameCam;
	
	/// <summary>
	/// Gates tap handling; it is off during a find sequence and after the game completes.
	/// </summary>
	bool isTouch = false;
	
	public AudioSource Snd_Egg;
	public AudioSource Snd_Appear;
	public AudioSource Snd_Spawn;
	
	public Transform Pos_CurrectFocus;
	public Transform Pos_CurrectCarrot;
	public Transform Pos_CurrectPotato;
	
	public GameObject UI_Panal;
	public Transform Pos_UIPop;
	public Transform Pos_UIHide;
	public GameObject[] UI_Icons;
	public GameObject GuideHand;
	
	/// <summary>
	/// Finds so far; at 2 the game completes and HideUI no longer hides the panel.
	/// </summary>
	private int count;
	
	public GameObject Eff_Currect;
	public GameObject Eff_Potato;
	public GameObject Eff_Carrot;
	public GameObject Eff_PotatoIcon;
	public GameObject Eff_CarrotIcon;
	
	public GameObject[] Dialog_Currect;
	public GameObject[] Dialog_Wait;
	
	private float stime;
	private bool isStop = true;
	public float waitTime;
	
	public int maxFailCount;
	private int failCount;
	public GameObject Dialog_fail;
	/// <summary>
	/// Once the fail dialog shows, this stops further misses from counting until failActionComplete
	/// clears it.
	/// </summary>
	private bool isFail;
	
	/// <summary>
	/// True during a find sequence; HideUI and ActiveGuideHand do nothing while it is set.
	/// </summary>
	private bool currectTrigger=false;
	
	public GameObject Dialog_Complete;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	void GameStart()
	{
		isTouch = true;
		timerStart();
	}
	
	void timerStart()
	{
		stime = 0;
		isStop = false;
	}
	
	void timerStop()
	{
		isStop = true;
		stime = 0;
	}
	
	void PopUI()
	{
		// Stops any running panel tween first, so a pop and a hide cannot both drive its position.
		iTween.Stop(UI_Panal);
		iTween.MoveTo(UI_Panal, iTween.Hash("position",Pos_UIPop, "time",0.3f, "easeType", iTween.EaseType.easeInExpo));
		Snd_Appear.Play();
	}
	
	void HideUI()
	{
		// Example: after the first find, count is 1 and currectTrigger has just been cleared, so
		// the panel hides; after the second find count is 2 and the panel stays up.
		if(count < 2 && !currectTrigger)
		{
			iTween.Stop(UI_Panal);
			iTween.MoveTo(UI_Panal, iTween.Hash("position",Pos_UIHide, "time",0.3f, "easeType", iTween.EaseType.easeInExpo));			
		}
	
	}
	
	void ActiveGuideHand()
	{
		if(!currectTrigger)
		{
			GuideHand.SetActive(true);		
		}
	
	}
	
	void Action_AlertIcon()
	{
		StartCoroutine(Action_IconOn());
	}
	
	/// <summary>
	/// After 0.5 s, bounces the parent of each icon not yet active, staggered 0.5 s apart: if icons
	/// 0 and 1 are both inactive, their delays are 0 and 0.5 s. This local count hides the field of
	/// the same name.
	/// </summary>
	IEnumerator Action_IconOn()
	{
		yield return new WaitForSeconds(0.5f);
		
		int count =0;
		for(int i=0 ; i < UI_Icons.Length ; i++)
		{
			if(!UI_Icons[i].activeSelf)
			{
				StartCoroutine(Schdeduler_iconAction(UI_Icons[i].gameObject.transform.parent.gameObject, count* 0.5f));
				count ++;
			}
		}
		
	}
	
	IEnumerator Schdeduler_iconAction(GameObject target, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Snd_Spawn.Play();
		iTween.MoveAdd(target, iTween.Hash("y",0.03f,"time",0.5f ,"space", Space.Self, "easeType", iTween.EaseType.easeInCubic));
		iTween.PunchRotation(target,iTween.Hash("z",30, "time",1.5f, "space", Space.World));
		
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveAdd(target, iTween.Hash("y",-0.03f,"time",0.5f ,"space", Space.Self, "easeType", iTween.EaseType.easeOutCirc));
		
		yield return new WaitForSeconds(1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!isStop)
		{
			stime += Time.deltaTime;
			

			if(stime >= waitTime)
			{
				failCount = 0;
				// Shows Dialog_Wait[0] or [1], so that array needs at least two entries; the hint
				// also forgets earlier misses.
				int rndCount = Random.Range(0,2);
				
				Dialog_Wait[rndCount].SetActive(true);
				
				stime =0;
			}
		}
	
		if(!isTouch)
		{
			return;
		}
		
		if(UnityEngine.Input.touchCount > 0)
		{
			for(int i=0 ; i<UnityEngine.Input.touchCount ; i++)
			{
				Touch touch = UnityEngine.Input.GetTouch(i);
				
				if(touch.phase == TouchPhase.Began)
				{
					touchBegan(touch.position);
					break;
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					touchRelease(touch.position);
					break;
				}
			}
		} 
	}

	void touchBegan(Vector3 position)
	{
		
	}

	/// <summary>
	/// Acts on release rather than press; a hit resets the idle time, hides the guide hand and
	/// starts the tap sequence.
	/// </summary>
	void touchRelease(Vector3 position)
	{
		curTarget =	GetTouchObject(position);
		
		if(curTarget != null)
		{
			stime =0;
			
			if(GuideHand.activeSelf)
			{
				GuideHand.SetActive(false);
			}
			
			StartCoroutine(Scheduler_FailAction(curTarget));
		}	
		
		curTarget =null;
	}
	
	IEnumerator Scheduler_FailAction(GameObject target)
	{
		timerStop();
		// A target's own AudioSource plays, and a target whose name has "egg" as its second
		// underscore-separated part also plays Snd_Egg; any target with an AudioSource needs an
		// underscore in its name.
		AudioSource snd = target.GetComponent<AudioSource>();
		
		if(snd != null)
		{
			snd.Play();
			if(target.name.Split('_')[1].Equals("egg"))
			{
				Snd_Egg.Play();
			}
		}
		// Find sequence: touch and this collider are disabled so nothing can be tapped meanwhile;
		// the object rises, moves to Pos_CurrectFocus, shows the effect and dialog, then settles
		// at its slot and lights UI_Icons[0].
		if(target.name.Equals("T_carrot"))
		{
			
			currectTrigger = true;
			failCount =0;
			count ++;
			PopUI();
			
			isTouch =false;
			target.collider.enabled = false;
			Eff_Carrot.SetActive(true);
			iTween.MoveAdd(target, iTween.Hash("y",0.03f,"time",0.5f ,"space", Space.Self, "easeType", iTween.EaseType.easeInCubic));
			iTween.PunchRotation(target,iTween.Hash("z",30, "time",1.5f, "space", Space.World));
			
			yield return new WaitForSeconds(0.5f);
			
			
			yield return new WaitForSeconds(0.5f);
			
			iTween.MoveTo(target, iTween.Hash("position",Pos_CurrectFocus, "time",0.8f,"space", Space.Self, "easeType", iTween.EaseType.easeInExpo));
			yield return new WaitForSeconds(1.0f);
			
			GameObject clone = (GameObject)Instantiate(Eff_Currect);
			clone.transform.position = Eff_Currect.transform.position;
			clone.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			
			
			Dialog_Currect[0].SetActive(true);
			yield return new WaitForSeconds(1.5f);
			
			iTween.MoveTo(target, iTween.Hash("position",Pos_CurrectCarrot, "time",0.7f,"space", Space.Self, "easeType", iTween.EaseType.easeInExpo));
			yield return new WaitForSeconds(0.5f);
			
			Eff_CarrotIcon.SetActive(true);
			UI_Icons[0].SetActive(true);
			yield return new WaitForSeconds(1f);
			
			currectTrigger = false;
			target.SetActive(true);
			HideUI();
			isTouch =true;
		}
		else if(target.name.Equals("T_potato"))
		{
			currectTrigger=true;
			failCount =0;
			count ++;
			PopUI();
			
			isTouch = false;
			target.collider.enabled = false;
			Eff_Potato.SetActive(true);
			iTween.MoveAdd(target, iTween.Hash("y",0.03f,"time",0.5f ,"space", Space.Self, "easeType", iTween.EaseType.easeInCubic));
			iTween.PunchRotation(target,iTween.Hash("z",30, "time",1.5f, "space", Space.World));
			yield return new WaitForSeconds(0.5f);
			
			yield return new WaitForSeconds(0.5f);
			
			iTween.MoveTo(target, iTween.Hash("position",Pos_CurrectFocus, "time",0.8f,"space", Space.Self, "easeType", iTween.EaseType.easeInExpo));
			yield return new WaitForSeconds(1.0f);
			
			GameObject clone = (GameObject)Instantiate(Eff_Currect);
			clone.transform.position = Eff_Currect.transform.position;
			clone.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			
			Dialog_Currect[1].SetActive(true);
			yield return new WaitForSeconds(1.5f);
			
			iTween.MoveTo(target, iTween.Hash("position",Pos_CurrectPotato, "time",0.7f,"space", Space.Self, "easeType", iTween.EaseType.easeInExpo));
			yield return new WaitForSeconds(0.5f);
			
			Eff_PotatoIcon.SetActive(true);
			UI_Icons[1].SetActive(true);
			yield return new WaitForSeconds(1f);
			currectTrigger = false;
			target.SetActive(true);
			HideUI();
			isTouch =true;
		}
		else
		{
			// Miss example: with maxFailCount 3, the third counted miss shows Dialog_fail and
			// resets the count. The object's collider is off for the 1.5 s bounce, so repeat taps
			// on it are ignored.
			if(!isFail)
			{
				failCount ++;
				
				if(failCount == maxFailCount)
				{
					isFail =true;
					failCount=0;
					Dialog_fail.SetActive(true);
				}
			}
			
			
			target.collider.enabled = false;
			
			iTween.MoveAdd(target, iTween.Hash("y",0.03f,"time",0.5f ,"space", Space.Self, "easeType", iTween.EaseType.easeInCubic));
			iTween.PunchRotation(target,iTween.Hash("z",30, "time",1.5f, "space", Space.World));
			yield return new WaitForSeconds(0.5f);
			
			iTween.MoveAdd(target, iTween.Hash("y",-0.03f,"time",0.5f ,"space", Space.Self, "easeType", iTween.EaseType.easeOutCirc));
			yield return new WaitForSeconds(1.0f);
			
			target.collider.enabled =true;
		}
		
		// Checked after every sequence, misses included; otherwise the idle timer, stopped at the
		// start, is restarted.
		if(count ==2)
		{
			isTouch =false;
			timerStop();
			Dialog_Complete.SetActive(true);	
		}
		else
		{
			timerStart();
		}
	}
	
	/// <summary>
	/// The only place in this class that clears isFail; until it is called, misses are not counted.
	/// </summary>
	void failActionComplete()
	{
		isFail =false;
	}
	
	
	/// <summary>
	/// Uses GameCam rather than UICam; hits without the TouchAble tag return null.
	/// </summary>
	GameObject GetTouchObject(Vector3 position)
	{
		RaycastHit hit;
		GameObject returnObj= null;
		
		Ray ray = GameCam.ScreenPointToRay(position);
		
		if(Physics.Raycast(ray.origin, ray.direction *10, out hit))
		{
			if(hit.collider.gameObject.tag.Equals("TouchAble"))
			{
				returnObj = hit.collider.gameObject;
			}			
		}
		
		return returnObj;
	}
}
