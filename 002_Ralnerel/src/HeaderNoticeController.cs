/*
 * Shows pulsing notice markers on the header. CheckNotice hides all of them, then each Open method
 * decides one fixed slot from account, review, pass, quest or profile state. noticeObjects needs
 * at least five entries.
 */
using UnityEngine;

public class HeaderNoticeController : MonoBehaviour
{
	public GameObject[] noticeObjects;

	public void CheckNotice()
	{
		bool isGuest = PritevioPlatform.GetAccountManager().IsGuestIdMember();
		for(int i = 0 ; i < noticeObjects.Length ; i ++)
		{
			if(noticeObjects[i].activeSelf) noticeObjects[i].SetActive(false);
		}

		OpenParentNotice(isGuest);
		OpenReviewNotice(isGuest);
		OpenShopNotice();
		OpenHeartNotice();
        OpenProfileNotice(isGuest);
	}
    
	void OpenParentNotice(bool isGuest)
	{
		if(isGuest)
		{
			LoopScaleAction(noticeObjects[0]);
			noticeObjects[0].SetActive(true);
        }
     }

    void OpenReviewNotice(bool isGuest)
    {
        // Slot 1 is shown only for non-guests who have a new review card.
        bool isReviewNew = ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewReviewCard();
        if(!isGuest && isReviewNew)
        {
            LoopScaleAction(noticeObjects[1]);
            noticeObjects[1].SetActive(true);
        }        
    }

	void OpenShopNotice()
	{
		// For slot 2, an upgrade pass shows the localized sale text and a numeric pass day of 3 or
		// less, including 0, shows !. A lifetime pass shows nothing, and any other non-numeric
		// value makes int.Parse throw.
		string passDay = PritevioPlatform.PurchaseManager.PurchaseHistoryController.GetSeasonPassDay();
		if(passDay.Equals("Pass_upgrade"))
		{
			LoopScaleAction(noticeObjects[2]);
			noticeObjects[2].SetActive(true);
			noticeObjects[2].transform.GetChild(0).GetComponent<UILabel>().text = PritevioPlatform.GetLocalizeManager().ReturnId("sale");
		}
		else if(!passDay.Equals("Pass_lifetime"))
		{
			int day = int.Parse(passDay);
			if(day <= 3)
			{
				LoopScaleAction(noticeObjects[2]);
				noticeObjects[2].SetActive(true);
				noticeObjects[2].transform.GetChild(0).GetComponent<UILabel>().text = "!";
			}
		}
	}

	void OpenHeartNotice()
	{
		if(PritevioPlatform.GetQuestManager().GetQuestController().IsQuestBuble())
		{
			LoopScaleAction(noticeObjects[3]);
			noticeObjects[3].SetActive(true);
		}
	}	

	void OpenProfileNotice(bool isGuest)
	{
		if(isGuest)
		{
			bool isAccess = PritevioPlatform.GetAccountManager().GetProfileManager().ProfileAccess();
			if(!isAccess) /// 프로필하지않은 설정을 했을 경우
			{
			 	LoopScaleAction(noticeObjects[4]);
				noticeObjects[4].SetActive(true);
			}
		}
	}

	void LoopScaleAction(GameObject noticeObj)
	{
		// Pulses between the current scale and 0.7, 0.6 s per leg, without end, and sends
		// DefaultScaleObject to this game object when the tween starts.
		iTween.ScaleTo(noticeObj,iTween.Hash("scale",new Vector3(1f,1f,1f)*0.7f,"time",0.6f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"onstart","DefaultScaleObject","onstarttarget",this.gameObject));
	}
}
