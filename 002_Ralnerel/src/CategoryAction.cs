/*
 * Runs an idle auto-scroll that sweeps an NGUI scroll view back and forth between its first and
 * last items, and a looping bob on each category card. Enabling the object stops card tweens and
 * zeroes their rotation; when auto-scroll is on, it also schedules the first sweep and starts the
 * bobs. The right and left sweeps start each other through iTween completion callbacks, so once
 * started they ping-pong until cancelled. While auto-scroll is on, a touch or click cancels the
 * sweep and schedules it again after scrollStartDelayTime. While isLock is set, Update does
 * nothing and neither animation can be started.
 */
using UnityEngine;
using System.Collections;

public class CategoryAction : MonoBehaviour
{
	public bool isAutoScroll = true;
	public bool isCardAnimation = true;
	public float scrollStartDelayTime = 5.0f;
	public float scrollDelayTime = 1.0f;
	public float scrollSpeed = 100.0f;
	
	/// <summary>
	/// Sweep targets in the scroll view's local x, set by StartScrollAnimation.
	/// </summary>
	private float minPositionX = 0f, maxPositionX = 0f;
	/// <summary>
	/// Thresholds half an item inside the sweep targets. Update uses them to choose the direction
	/// of the next sweep.
	/// </summary>
	private float minDirX = 0f, maxDirX = 0f;
	
	private bool rightDirection = true;
	/// <summary>
	/// True while a sweep tween runs. Direction is only read from the position when no sweep is
	/// running.
	/// </summary>
	private bool isScrolling = false;
	
	public UIScrollView sv;
	public UIWrapContent wrapContent;
	
	public GameObject[] categoryCard;
	public float delayTime = 0.1f;
	public float aniAngle = 10.0f;
	public float aniSpeed = 15.0f;
	public float aniDistance = 15.0f;
	public iTween.EaseType easeType = iTween.EaseType.easeInOutQuad;

    /// <summary>
    /// Set by other code to pause. CategoryCardController.ScrollComplete clears it and restarts
    /// both animations.
    /// </summary>
    public bool isLock = false;

	void Start ()
	{
		rightDirection = true;
	}
	
	void OnEnable()
	{
		for (int i = 0; i < categoryCard.Length; i++)
		{
			iTween.Stop(categoryCard[i]);
			categoryCard[i].transform.eulerAngles = Vector3.zero;
		}
		
		if(isAutoScroll)
		{
			StartScrollAnimation();
			StartAnimationCard(isCardAnimation);
		}
	}
	
	void OnDisable()
	{
		CancelInvoke("RightScrollAnimation");
		CancelInvoke("LeftScrollAnimation");
		iTween.Stop(sv.gameObject);
		isScrolling = false;
	}
	
	void Update()
	{
		if(isAutoScroll)
		{
            if (isLock)
                return;

			if(!isScrolling)
			{
				// Example: itemSize 200, panel width 800, minIndex 0 and maxIndex 5 give minDirX
				// -400 and maxDirX -600. A view at x -350 next sweeps right, and one at -650 next
				// sweeps left.
				if(sv.transform.localPosition.x >= minDirX)
				{
					rightDirection = true;
				}
				else if(sv.transform.localPosition.x <= maxDirX)
				{
					rightDirection = false;
				}
			}

			// touchCount stays above zero on every frame of a touch, so the delay restarts each
			// frame. The sweep resumes only scrollStartDelayTime after the finger lifts.
			if(Input.touchCount > 0 || Input.GetMouseButtonDown(0))
			{
				CancelInvoke("RightScrollAnimation");
				CancelInvoke("LeftScrollAnimation");
				iTween.Stop(sv.gameObject);
				isScrolling = false;
				
				CheckDirectAnimation();
			}
		}
	}
	
	public void StartScrollAnimation()
	{
        if (isLock)
        {
            return;
        }
        if(sv == null || wrapContent == null)
		{
			isAutoScroll = false;
		}

        isAutoScroll = true;

		// Same example: maxPositionX = -(200*5) + 400 - 100 = -700, and minPositionX = -0 - 400 +
		// 100 = -300.
		maxPositionX = -(wrapContent.itemSize * wrapContent.maxIndex) + sv.GetComponent<UIPanel>().width * 0.5f - wrapContent.itemSize * 0.5f;
		minPositionX = -(wrapContent.itemSize * wrapContent.minIndex) - sv.GetComponent<UIPanel>().width * 0.5f + wrapContent.itemSize * 0.5f;
		
		minDirX = minPositionX - (wrapContent.itemSize * 0.5f);
		maxDirX = maxPositionX + (wrapContent.itemSize * 0.5f);

		CheckDirectAnimation();
	}
	
	private void CheckDirectAnimation()
	{
		if(rightDirection)
		{
			Invoke("RightScrollAnimation", scrollStartDelayTime);
		}
		else
		{
			Invoke("LeftScrollAnimation", scrollStartDelayTime);
		}
	}
	
	private void RightScrollAnimation()
	{
		rightDirection = true;
		isScrolling = true;

#region iTween
		// Using speed makes the tween's duration depend on distance. On completion it starts the
		// opposite sweep.
		iTween.MoveTo(sv.gameObject, iTween.Hash("x", maxPositionX, "speed", scrollSpeed, "easetype", iTween.EaseType.linear, "islocal", true,
		              "onupdate", "SetScrollViewOffset", "onupdatetarget", this.gameObject,
		              "oncomplete", "LeftScrollAnimation", "oncompletetarget", this.gameObject));
#endregion
	}
	
	private void LeftScrollAnimation()
	{
		rightDirection = false;
		isScrolling = true;

#region iTween
		iTween.MoveTo(sv.gameObject, iTween.Hash("x", minPositionX, "speed", scrollSpeed, "easetype", iTween.EaseType.linear, "islocal", true, 
		              "onupdate", "SetScrollViewOffset", "onupdatetarget", this.gameObject,
		              "oncomplete", "RightScrollAnimation", "oncompletetarget", this.gameObject));		
#endregion
	}
	
	void SetScrollViewOffset()
	{
		// Moving the transform alone would drag the clip window with it. Offsetting the clip by
		// the negated x keeps the visible region in place.
		sv.GetComponent<UIPanel> ().clipOffset = new Vector2 (-sv.transform.localPosition.x - sv.GetComponent<UIPanel>().baseClipRegion.x, 0);
	}
	
	public void StartAnimationCard(bool _IsCardAnimation = true)
	{
        if (isLock)
        {
            return;
        }
        if (categoryCard == null || categoryCard.Length <= 0)
        {
            isCardAnimation = false;
        }

        isCardAnimation = _IsCardAnimation;

        if (isCardAnimation)
        {
            for (int i = 0; i < categoryCard.Length; i++)
            {
                iTween.Stop(categoryCard[i]);
                categoryCard[i].transform.Rotate(Vector3.zero);
            }

            StartCoroutine("UpDownAnimationCard");
        }
    }

	/// <summary>
	/// Starts each card 0.2 seconds after the previous one so the bobs are staggered.
	/// </summary>
	IEnumerator UpDownAnimationCard()
	{
		for(int i = 0; i < categoryCard.Length; i++)
		{
			UpAnimationCard(categoryCard[i]);
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	/// <summary>
	/// Rotation counterpart of the bob loop: each tween's completion starts the opposite tilt for
	/// the same card.
	/// </summary>
	private void RightAnimationCard(GameObject card)
	{
#region
		iTween.RotateTo(card, iTween.Hash("z", -aniAngle, "speed", aniSpeed, "easetype", easeType,
	    	"oncomplete", "LeftAnimationCard", "oncompletetarget", this.gameObject, "oncompleteparams", card,
            "delay", delayTime));
#endregion
	}
	
	private void LeftAnimationCard(GameObject card)
	{
#region
		iTween.RotateTo(card, iTween.Hash("z", aniAngle, "speed", aniSpeed, "easetype", easeType,
		               	"oncomplete", "RightAnimationCard", "oncompletetarget", this.gameObject, "oncompleteparams", card,
                        "delay", delayTime));
#endregion
	}
	
	private void UpAnimationCard(GameObject card)
	{
#region
		// The up and down tweens chain through oncomplete with the card as parameter, so each card
		// bobs between plus and minus aniDistance indefinitely.
		iTween.MoveTo(card, iTween.Hash("y", aniDistance, "speed", aniSpeed, "easetype", easeType, "islocal", true,
		              "oncomplete", "DownAnimationCard", "oncompletetarget", this.gameObject, "oncompleteparams", card,
                      "delay", delayTime));
#endregion
	}

    private void DownAnimationCard(GameObject card)
    {
#region
        iTween.MoveTo(card, iTween.Hash("y", -aniDistance, "speed", aniSpeed, "easetype", easeType, "islocal", true,
					  "oncomplete", "UpAnimationCard", "oncompletetarget", this.gameObject, "oncompleteparams", card,
                      "delay", delayTime));
#endregion
	}
}
