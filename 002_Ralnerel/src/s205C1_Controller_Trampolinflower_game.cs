/*
 * Runs a tap-the-flower round in stages, where the stage number is curIndex. Each stage is
 * announced through startActionItem[curIndex]. A tap on a "Player"-tagged collider succeeds only
 * when its parent flower's status equals curIndex. On success the flower is locked, a success
 * action plays, and curIndex advances; after the last stage endActionItem fires and the component
 * disables itself. An idle countdown replays a wait prompt every waitDelayTime seconds, and each
 * success and each Init restarts it.
 */
using UnityEngine;

public class s205C1_Controller_Trampolinflower_game : MonoBehaviour 
{
	public Camera cam;
	public GameObject[] trampolinFlowers;//장팡꽃
	public GameObject[]		startActionItem;
	public GameObject 		successActionItem_guide;
	public GameObject 		successActionItem;
	public GameObject 		failActionItem;
	public GameObject		endActionItem;
	public GameObject 		waitActionItem_guide;
	public GameObject 		waitActionItem;
	/// <summary>
	/// Stage whose success plays successActionItem_guide instead of the indexed successActionItem.
	/// </summary>
	public int guideIndex;
	
	/// <summary>
	/// Current stage, which is also the height step the tapped flower must show; it runs from 0 up
	/// to startActionItem.Length.
	/// </summary>
	private int curIndex;
	
	private float limitTime;
	public float waitDelayTime =10f; //자유진행에서 작동

	private Ray ray;
	private RaycastHit hit;

	void Start ()
	{
		Init ();
	}
	
	void Update ()
	{
		limitTime -= Time.deltaTime;
		
		// The timer is reloaded before the prompt is sent, so the prompt repeats every
		// waitDelayTime seconds until a success resets it; stage 0 uses the guide variant.
		if(limitTime<0f)
		{
			limitTime =waitDelayTime;
			
			if(curIndex ==0)
				waitActionItem_guide.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			else
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
			
		
		if(Application.platform == RuntimePlatform.Android || Application.platform ==RuntimePlatform.IPhonePlayer)
		{
			if(Input.touchCount >0)
			{
				
				// Touch taps count on release (Ended or Canceled), while the PC branch counts on
				// press.
				if(Input.touches[0].phase ==TouchPhase.Ended || Input.touches[0].phase ==TouchPhase.Canceled)
				{
					ray = cam.ScreenPointToRay(Input.touches[0].position);
					
					if (Physics.Raycast (ray, out hit, 100)) 
					{
						// While paused (timeScale 0) a hit is ignored.
						if (Time.timeScale == 0f) return;
						
						CheckProcess(hit);
					}	
				}
			}
		}
		else//pc버전
		{
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) 
			{
				if (Time.timeScale == 0f) return;
				
				CheckProcess(hit);
			}	
		}
		}
	}
	
	void CheckProcess(RaycastHit hitTarget)
	{
		GameObject target = hitTarget.transform.gameObject;
		
		if( target.tag =="Player")
		{
			// A tap matches only if the flower's height step at that moment equals the stage; at
			// stage 2 the flower must be at step 2.
			if(hitTarget.transform.parent.GetComponent<s205C1_Trampolinflower>().GetStatus()==curIndex)
			{
				// Turning off the collider stops the same flower from being matched again.
				hitTarget.collider.enabled =false;
				hitTarget.transform.parent.GetComponent<s205C1_Trampolinflower>().Success();
				
				//trigger재활용으로 인한소스
				if(guideIndex ==curIndex)
				{
					limitTime =waitDelayTime;
					successActionItem_guide.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					limitTime =waitDelayTime;
					successActionItem.SendMessage("SetIndex", curIndex, SendMessageOptions.DontRequireReceiver);
					successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}
				
				curIndex++;
				
				// The length of startActionItem sets the number of stages; with 3 entries, a
				// success at curIndex 2 makes it 3 and ends the round.
				if(curIndex>=startActionItem.Length)
				{
					endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);	
					// Disabling the component stops Update, so no more taps or wait prompts.
					enabled =false;
				}
				else
					Init();
				
			}
			else
			{
				// On a wrong height the stage stays the same, so the player can tap again.
				hitTarget.transform.parent.GetComponent<s205C1_Trampolinflower>().Fail();
				failActionItem.SendMessage("SetIndex", curIndex, SendMessageOptions.DontRequireReceiver);
				failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// Sends Move to every flower, which starts each flower's own repeating height cycle; both
	/// branches send the same message.
	/// </summary>
	void ActionStart()
	{
		for(int i =0; i < trampolinFlowers.Length; i++)
		{
			
			if(i ==0)
				trampolinFlowers[i].SendMessage("Move", SendMessageOptions.DontRequireReceiver);
			else
				trampolinFlowers[i].SendMessage("Move", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Init()
	{
		limitTime = waitDelayTime;
		
		// Requires curIndex < startActionItem.Length; Start calls this with curIndex 0.
		startActionItem[curIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);	
	}
	
	
	
}
