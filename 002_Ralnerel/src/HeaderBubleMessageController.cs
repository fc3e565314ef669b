/*
 * Chooses one header speech bubble at a time from the parent and profile hints that apply to the
 * current account. Start restores the two menu-entry flags from PlayerPrefs, or resets them on the
 * first main landing. CheckBubleMessage hides every bubble and builds a candidate list from those
 * flags, the guest status, the play history and the profiles. SaveDatasRandomExtraction then hands
 * out the candidates in random order without repeats, and OpenBubleMessage turns the chosen enum
 * value into a label text, a localization key and a visible bubble object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HeaderBubleMessageController : MonoBehaviour
{
    /// <summary>
    /// The numeric order matters. OpenBubleMessage groups these values by contiguous ranges (parent
    /// 0-3, shop 4-7, heart 8-9, profile 10-13) and takes the localization key suffix from the
    /// offset inside each range. Inserting or reordering members changes which text and bubble
    /// appear.
    /// </summary>
    private enum BubleMessageType
	{
		BUBLE_PARENT_GUEST1,
		BUBLE_PARNET_GUEST2,
		BUBLE_PARENT_UPDATEREPORT,
		BUBLE_PARENT_DONTPLAY,
		BUBLE_SHOP_NOTFREEPASS,
		BUBLE_SHOP_DONTPURCHASE1,
		BUBLE_SHOP_DONTPURCHASE2,
		BUBLE_SHOP_DDAY,
		BUBLE_HEART_DONTPURCHASE,
		BUBLE_HEART_ALL,
		BUBLE_PROFILE_HAVEGUESTPROFILE,
		BUBLE_PROFILE_HAVEPROFILE1,
		BUBLE_PROFILE_GUEST,
		BUBLE_PROFILE_HAVEPROFILE2
	};


    /// <summary>
    /// Indexed by bubble group: 0 parent, 1 shop, 2 heart, 3 profile, the same as bubleMsgLabels.
    /// OpenBubleMessage needs both arrays to hold at least four entries.
    /// </summary>
    public GameObject[] bubleMsgObjects;
	public UILabel[] bubleMsgLabels;

    /// <summary>
    /// Kept across CheckBubleMessage calls, so the random rotation carries on while the candidate
    /// set stays the same.
    /// </summary>
    private SaveDatasRandomExtraction<int> randomBuble = new SaveDatasRandomExtraction<int>();

    /// <summary>
    /// While true, no parent bubbles are offered. HeaderController.ConfirmFirstEntry sets this
    /// together with the matching PlayerPrefs key.
    /// </summary>
    public bool isParentMenuEntry;
    public bool isProfileMenuEntry;





    // Use this for initialization
    void Start()
    {
        // On the first main landing the stored flags, including isReportProfileMenuEntry, are
        // reset to 0 so the hints return. Otherwise the flags are read back, and any stored value
        // other than 1 counts as not entered.
        if (SystemGlobal.firstMainLanding)
        {
            PlayerPrefs.SetInt("isParentMenuEntry", 0);
            PlayerPrefs.SetInt("isProfileMenuEntry", 0);
            PlayerPrefs.SetInt("isReportProfileMenuEntry", 0);

            isParentMenuEntry = false;
            isProfileMenuEntry = false;
        }
        else
        {
            if (PlayerPrefs.GetInt("isParentMenuEntry", 0) == 1)
            {
                isParentMenuEntry = true;
            }
            else
            {
                isParentMenuEntry = false;
            }

            if (PlayerPrefs.GetInt("isProfileMenuEntry", 0) == 1)
            {
                isProfileMenuEntry = true;
            }
            else
            {
                isProfileMenuEntry = false;
            }
        }

    }



    /// <summary>
    /// With both menus entered no candidate could be added, so the method leaves before touching
    /// the bubbles.
    /// </summary>
    public void CheckBubleMessage()
    {
        if(isProfileMenuEntry && isParentMenuEntry)
        {
            return;
        }

        // Every bubble is hidden first, so at most one is visible after this call, and all stay
        // hidden when nothing qualifies.
        for (int i = 0; i < bubleMsgObjects.Length; i++)
        {
            if (bubleMsgObjects[i].activeSelf) bubleMsgObjects[i].SetActive(false);
        }

        string passDay = PritevioPlatform.PurchaseManager.PurchaseHistoryController.GetSeasonPassDay();
        bool isGuest = PritevioPlatform.GetAccountManager().IsGuestIdMember();
        ProfileData[] profileDatas = PritevioPlatform.GetAccountManager().GetProfileManager().LoadProfileBundle();

        List<int> showBubbleList = new List<int>();
        if (!isParentMenuEntry)
        {
            if (isGuest)
            {
                showBubbleList.Add((int)BubleMessageType.BUBLE_PARENT_GUEST1);
                showBubbleList.Add((int)BubleMessageType.BUBLE_PARNET_GUEST2);
            }
            else
            {
                string selectProfileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
                // The key is the account id, the selected profile id and HistoryCount joined by
                // underscores. The report-update bubble is offered when the stored count differs
                // from the history length: for example 5 entries against a stored 3, or any
                // non-empty history when nothing is stored.
                string historyKey = string.Format("{0}_{1}_HistoryCount", PritevioPlatform.GetAccountManager().GetAccountId(), selectProfileId);

                if (PritevioPlatform.GetAccountManager().PlayHistoryController.GetPlayHistoryDataBundle(selectProfileId) != null &&
                    PritevioPlatform.GetAccountManager().PlayHistoryController.GetPlayHistoryDataBundle(selectProfileId).Length != PlayerPrefs.GetInt(historyKey, 0))
                {
                    showBubbleList.Add((int)BubleMessageType.BUBLE_PARENT_UPDATEREPORT);
                }

                if (!PritevioPlatform.GetReportManager().IsProfileReportData())
                {
                    // 프로파일 리포트가 없는 경우
                    showBubbleList.Add((int)BubleMessageType.BUBLE_PARENT_DONTPLAY);
                }
            }
        }

        if (!isProfileMenuEntry)
        {
            if (isGuest)
            {
                showBubbleList.Add((int)BubleMessageType.BUBLE_PROFILE_GUEST);
            }
            else if(PritevioPlatform.AccountManager.GetProfileManager().GetProfileCount() == 1)
            {
                showBubbleList.Add((int)BubleMessageType.BUBLE_PROFILE_HAVEPROFILE1);
            }

            // A profile named exactly guest adds its hint once, and the break prevents duplicates.
            // This check runs for guests and members alike.
            for(int i=0; i<profileDatas.Length; i++)
            {
                if (profileDatas[i].name == "guest")
                {
                    showBubbleList.Add((int)BubleMessageType.BUBLE_PROFILE_HAVEGUESTPROFILE);
                    break;
                }
            }
        }

        if (showBubbleList.Count == 0) return;

        // IsSameSaveData sorts showBubbleList in place. Only a changed set restarts the rotation,
        // so candidates 0, 1 and 12 are each shown once, in random order, before any repeats.
        if (!randomBuble.IsSameSaveData(showBubbleList))
        {
            randomBuble.InitSaveDatas(showBubbleList);
        }

        OpenBubleMessage(randomBuble.ExtractSaveDataRandom());
    }


    /// <summary>
    /// Example: BUBLE_PROFILE_GUEST is 12, in the profile range, so label 3 gets Bub_profile_msg3
    /// (12 - 9) and bubble object 3 is shown. Values outside 0-13 show nothing.
    /// </summary>
    private void OpenBubleMessage(int openBubleIndex)
    {
        if ((int)BubleMessageType.BUBLE_PARENT_GUEST1 <= openBubleIndex && openBubleIndex <= (int)BubleMessageType.BUBLE_PARENT_DONTPLAY)
		{
			// 부모님 전용 (idx:0~3)
			bubleMsgLabels[0].text = PritevioPlatform.GetLocalizeManager().ReturnId("Bub_mom_msg"+(openBubleIndex+1));
	    	bubleMsgObjects[0].SetActive(true);
		}
		else if((int)BubleMessageType.BUBLE_SHOP_NOTFREEPASS <= openBubleIndex && openBubleIndex <= (int)BubleMessageType.BUBLE_SHOP_DDAY)
		{
			// 상점 전용 (idx:4~7)
			bubleMsgLabels[1].text = PritevioPlatform.GetLocalizeManager().ReturnId("Bub_shop_msg"+(openBubleIndex-3));
			bubleMsgObjects[1].SetActive(true);
		}
		else if ((int)BubleMessageType.BUBLE_HEART_DONTPURCHASE <= openBubleIndex && openBubleIndex <= (int)BubleMessageType.BUBLE_HEART_ALL)
		{
            // 하트 전용 (idx:8~9)
			bubleMsgLabels[2].text = PritevioPlatform.GetLocalizeManager().ReturnId("Bub_heart_msg"+(openBubleIndex-7));
			bubleMsgObjects[2].SetActive(true);
		}
        else if ((int)BubleMessageType.BUBLE_PROFILE_HAVEGUESTPROFILE <= openBubleIndex && openBubleIndex <= (int)BubleMessageType.BUBLE_PROFILE_HAVEPROFILE2)
        {
            // 프로필 전용 (idx:10~13)
            bubleMsgLabels[3].text = PritevioPlatform.GetLocalizeManager().ReturnId("Bub_profile_msg" + (openBubleIndex - 9));
            bubleMsgObjects[3].SetActive(true);
        }
    }






    public void OnClickNavigationBar()
    {
        for (int i = 0; i < bubleMsgObjects.Length; i++)
        {
            if (bubleMsgObjects[i].activeSelf) bubleMsgObjects[i].SetActive(false);
        }
    }











    /// <summary>
    /// Works as a shuffle bag: firstSaveDatas holds the full sorted set, and saveDatas holds the
    /// values not yet handed out this round. T needs a default comparer, because the methods sort.
    /// </summary>
    public class SaveDatasRandomExtraction<T>
    {
         private List<T> firstSaveDatas = new List<T>();
         private List<T> saveDatas = new List<T>();

         public SaveDatasRandomExtraction()
         {

         }

         /// <summary>
         /// Sorts the caller's list in place, then stores two separate copies made by GetRange.
         /// Later changes to one list do not reach the other.
         /// </summary>
         public void InitSaveDatas(List<T> tempSaveDatas)
         {
             tempSaveDatas.Sort();

             saveDatas = tempSaveDatas.GetRange(0, tempSaveDatas.Count);
             firstSaveDatas = tempSaveDatas.GetRange(0, tempSaveDatas.Count);

             saveDatas.Sort();
             firstSaveDatas.Sort();
         }

         public void InitSaveDatas(T[] tempSaveDatasArray)
         {
             List<T> tempSaveDatas = new List<T>();
             tempSaveDatas = tempSaveDatasArray.ToList();
             tempSaveDatas.Sort();

             saveDatas = tempSaveDatas.GetRange(0, tempSaveDatas.Count);
             firstSaveDatas = tempSaveDatas.GetRange(0, tempSaveDatas.Count);

             saveDatas.Sort();
             firstSaveDatas.Sort();
         }

        /// <summary>
        /// Picks a random remaining value (Unity's int Random.Range excludes the upper bound) and
        /// removes it. An empty round refills from firstSaveDatas. InitSaveDatas must first receive
        /// a non-empty list, or indexing the empty list throws.
        /// </summary>
        public T ExtractSaveDataRandom()
        {
            if (IsEmptySaveData())
            {
                InitSaveDatas(firstSaveDatas);
            }

            T extractionData = saveDatas[Random.Range(0, saveDatas.Count)];
            RemoveSaveData(extractionData);

            return extractionData;
        }

        public bool IsEmptySaveData()
        {
            if (saveDatas.Count == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both lists are sorted, so contents are compared regardless of order, with duplicates
        /// counted. The argument is sorted in place.
        /// </summary>
        public bool IsSameSaveData(List<T> tempSaveDatas)
        {
            tempSaveDatas.Sort();

            if (!tempSaveDatas.SequenceEqual(firstSaveDatas))
            {
                return false;
            }
            return true;
        }

        public bool IsSameSaveData(T[] tempSaveDatasArray)
        {
            List<T> tempSaveDatas = new List<T>();
            tempSaveDatas = tempSaveDatasArray.ToList();
            tempSaveDatas.Sort();

            if (!tempSaveDatas.SequenceEqual(firstSaveDatas))
            {
                return false;
            }
            return true;
        }

         /// <summary>
         /// Removes only the first match, so duplicated values are each handed out once.
         /// </summary>
         private void RemoveSaveData(T extractionData)
         {
             saveDatas.RemoveAt(saveDatas.IndexOf(extractionData));
         }
    }
}
