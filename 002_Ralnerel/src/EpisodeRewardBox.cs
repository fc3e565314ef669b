/*
 * Holds the category reward box's look and its message bubble. ResetView marks the reward complete
 * when the profile's rotation reward count for the category is above zero. It then places the box
 * relative to the stored reward position: closed with progress shown, or already open and offset
 * with progress hidden. ShowRewardAction switches to the open pose and plays a one-second effect.
 * The circles and the progress fill are set by the caller.
 */
using UnityEngine;
using System.Collections;

public class EpisodeRewardBox : MonoBehaviour
{
    public UISprite boxSprite;
    public GameObject dimObj;
    public GameObject rewardBubbleObj;
    public UILabel bubbleMsg;
    public GameObject recommendAction;
    public GameObject progress;
    public UISprite completeProgressBar;
    public GameObject leftCircle;
    public GameObject rightCircle;

    bool isCompleteReward;
    /// <summary>
    /// Local position of the layout's reward marker. SetRewardBoxPosition must set it before
    /// ResetView, since every pose and the bubble are offsets from it.
    /// </summary>
    Vector3 rewardPosition;

    string EFFECT_NAME = "eff_crash_01";
    Vector3 defaultPosition = Vector3.zero;

    public void SetRewardBoxPosition( Vector3 vPos )
    {
        rewardPosition = vPos;
    }

    public void ResetView( string categoryId )
    {
        int complateCnt = PritevioPlatform.AccountManager.RotationDataController.GetCategoryRotationRewardCount( PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId(), categoryId );
        if( 0 < complateCnt )
        {
            isCompleteReward = true;
        }
        else
        {
            isCompleteReward = false;
        }

        RefreshView();
    }

    void RefreshView()
    {
        if( isCompleteReward )
        {
            AlreadyOpenBox();
        }
        else
        {
            CloseBox();
        }
    }

    void CloseBox()
    {
        progress.SetActive( true );

		this.transform.localPosition = rewardPosition;
        OnBtnActived();

        boxSprite.spriteName = "sub_box_close_btn";
        boxSprite.MakePixelPerfect();
    }

    void OpenBox()
    {
		// The open pose sits 25 units above the marker.
		this.transform.localPosition = rewardPosition + ( Vector3.up * 25 );
        OnBtnActived();

        boxSprite.spriteName = "sub_box_open01_btn";
        boxSprite.MakePixelPerfect();
    }

    public void AlreadyOpenBox()
    {
        progress.SetActive( false);

		// The already-open pose sits 5 units left and 45 down; a marker at (100, 0, 0) puts the
		// box at (95, -45, 0).
		this.transform.localPosition = rewardPosition + ( Vector3.left * 5 ) + ( Vector3.down * 45 );
        OnBtnActived();

        boxSprite.spriteName = "sub_box_open02_btn";
        boxSprite.MakePixelPerfect();
    }

    public void ShowRecommendAction()
    {
        recommendAction.SetActive( true );
    }

    public void HideRecommendAction()
    {
        recommendAction.SetActive( false );
    }

    public void ShowRewardBubbleMsg( string msg )
    {
        bubbleMsg.text = msg;

        // The bubble is placed 422 left and 94 up from the marker. The dim object shown with it is
        // what IsOpenBubbleMsg checks.
        rewardBubbleObj.transform.localPosition = rewardPosition + ( Vector3.left * 422 ) + ( Vector3.up * 94 );
        dimObj.SetActive( true );
        rewardBubbleObj.SetActive( true );
    }

    public void HideRewardBubbleMsg()
    {
        dimObj.SetActive( false );
        rewardBubbleObj.SetActive( false );
    }

    public bool IsOpenBubbleMsg()
    {
        if( dimObj.activeSelf )
        {
            return true;
        }
        return false;
    }

    public bool IsCompleteReward()
    {
        return isCompleteReward;
    }

    public void OnBtnActived()
    {
        ( (ButtonComponent)( transform.GetComponent<ButtonComponent> () ) ).OnBtnActived();
    }

    public void ShowRewardAction()
    {
        // Marks complete before opening, so a later reward click shows the after message.
        isCompleteReward = true;

        OpenBox();

        // The effect prefab is loaded from Resources/Effect and parented to the box at its local
        // origin. DestroyEffect removes it after one second.
        GameObject prefabEffect = (GameObject)Resources.Load( "Effect/" + EFFECT_NAME );
        GameObject effectObj = Instantiate( prefabEffect ) as GameObject;
        effectObj.transform.parent = transform;
        effectObj.transform.localPosition = defaultPosition;
        effectObj.SetActive( true );

        StartCoroutine( DestroyEffect( effectObj ) );
    }

    public void ShowLeftCircle()
    {
        leftCircle.SetActive( true );
    }

    public void CloseLeftCircle()
    {
        leftCircle.SetActive( false );
    }

    public void ShowRightCircle()
    {
        rightCircle.SetActive( true );
    }

    public void CloseRightCircle()
    {
        rightCircle.SetActive( false );
    }

    public void ChangeProgress( float value )
    {
        completeProgressBar.fillAmount = value;
    }

    IEnumerator DestroyEffect( GameObject obj )
    {
        yield return new WaitForSeconds( 1 );

        Destroy( obj );
    }


}
