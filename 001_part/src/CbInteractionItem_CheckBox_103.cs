/*
 * Turns taps or clicks into progress on a set of target objects. Update raycasts from the camera
 * and hands each hit to CheckProcess, which counts an item in checkCollisionItems the first time
 * it is hit. When the count reaches the number of items, ActionStart clears the round and
 * ActionPlay activates SuccessActionItem and broadcasts ActionStart to it. StartEvent gives a
 * delayed route instead: it sets a flag that the TimeCheck coroutine turns into one ActionPlay
 * after delayTime seconds. With bReplayCheckItem off, hit items are hidden, ActionPlay runs at
 * most once, and this object then deactivates itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CbInteractionItem_CheckBox_103 : MonoBehaviour 
{
	//--------------------------------------------------------
	public Camera cam;//-- 캠
	public GameObject[] checkCollisionItems;//-- 선택 대상 아이템 리스트
	public GameObject SuccessActionItem;//-- 성공 시 동작 물체
	public GameObject effectPrefab;//-- 배경 터치 시 나타는 이펙트
	/// <summary>
	/// When off, hit items are hidden and the success plays once. When on, items stay visible,
	/// rounds can repeat, and StartEvent does nothing.
	/// </summary>
	public bool bReplayCheckItem;//-- 재실행 가능 여부
	public bool bBackgroundTouch;
	private int count_CheckItem;
	private ArrayList hitCheckItems = new ArrayList();
	//--------------------------------------------------------
	private Ray 	ray;
	private RaycastHit hit;
	private Transform camTransform;
	private UnityScript.Lang.Array particleResources = new UnityScript.Lang.Array();
	public float delayTime;
	private bool bActionStart;
	/// <summary>
	/// Set by the first ActionPlay; with replay off, every later call returns at once, and
	/// ResetData does not clear it.
	/// </summary>
	private bool bActionPlayBefore = false;
	//--------------------------------------------------------
	public virtual void Start () 
	{
		if (!cam)
			cam = Camera.main;
		if (!cam)
			Debug.LogError("Can't find camera tagged MainCamera");
		else
		{
			camTransform = cam.transform; 
			count_CheckItem = 0;
		}
	}
	public virtual void ResetData()
	{
		count_CheckItem = 0;
		hitCheckItems.Clear();
		
		for(int i=0; i<checkCollisionItems.Length; i++)
			checkCollisionItems[i].SetActive(true);	
	}
	public virtual void Update ()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
		{	
			if(Input.touchCount > 0)
			{	
				// Only the end or cancel of the first touch counts, so each tap is checked once,
				// on lift-off.
				if(Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
				{ 		
					ray = cam.ScreenPointToRay(Input.touches[0].position);
					if (Physics.Raycast(ray, out hit, 100))
					{   
						// The pause test sits after the raycast, so taps made while the time scale
						// is zero are dropped, not queued.
						if(Time.timeScale == 0) return;
						
						CheckProcess(hit);
					}
				}	
			}
		}
		else
		{	
			if (Input.GetMouseButtonDown(0))
			{
				ray = cam.ScreenPointToRay(Input.mousePosition);
				
				if (Physics.Raycast(ray, out hit, 100))
				{
					if(Time.timeScale == 0) return;
					CheckProcess(hit);					
				}
			}
		}
	}
	
    /// <summary>
    /// Polls every frame for the flag; once it is set, the coroutine waits delayTime, plays once,
    /// clears the flag and keeps polling.
    /// </summary>
    public IEnumerator TimeCheck ()
    {
        for (; ; )
        {
            if (bActionStart == true)
            {
                yield return new WaitForSeconds(delayTime);
				ActionPlay();
				bActionStart = false;
            }
            yield return null;
        }
    }
	
	public IEnumerator ParticleTimeCheck ()
	{
		yield return new WaitForSeconds(0.3f);
		
		GameObject oldest = particleResources.Shift() as GameObject; 
		Destroy(oldest);
		yield return null;
	}		
	
	public virtual void CheckProcess(RaycastHit hit)
	{
		for(int i=0; i<checkCollisionItems.Length; i++)			
		{
			// The activeSelf test keeps a hidden item from being counted twice; with replay on,
			// items stay active and the hit list keeps repeated taps on one item from counting again.
			if(checkCollisionItems[i].activeSelf == true && hit.transform.gameObject == checkCollisionItems[i] && !hitCheckItems.Contains(checkCollisionItems[i]))			
			{
				hitCheckItems.Add(checkCollisionItems[i]);
				if(bReplayCheckItem == false)
					checkCollisionItems[i].SetActive(false);
				count_CheckItem++;
			}			
		}
		
		// Example: with three items, the third distinct hit makes the count 3 and starts the
		// success; with an empty array, 0 equals 0, so any hit does.
		if(count_CheckItem == checkCollisionItems.Length)
		{
			ActionStart();
			
			if(bBackgroundTouch == true)
			{
				GameObject effect = Instantiate(effectPrefab, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity) as GameObject;
				effect.SetActive(true);
			}
		}
	}
	
	public virtual void ActionStart()
	{
		count_CheckItem = 0;
		hitCheckItems.Clear();
		ActionPlay();
	}

	public virtual void ActionPlay()
	{     
		if(bActionPlayBefore == true && bReplayCheckItem == false) return;
		bActionPlayBefore = true;
		
		SuccessActionItem.SetActive(true);
		
		// DontRequireReceiver means no error is raised when nothing under SuccessActionItem
		// handles ActionStart.
		SuccessActionItem.BroadcastMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		
		if(bReplayCheckItem == false)
			gameObject.SetActive(false);
	}
	
	public virtual void StartEvent ()
	{
		if(bReplayCheckItem == true)
			return;
		bActionStart = true;
		// Stopping by name first keeps a single TimeCheck running if StartEvent is called again.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
}
