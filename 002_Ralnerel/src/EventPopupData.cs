/*
 * Decides whether an event popup may be shown and describes its buttons. EventPopupData holds the
 * popup's image, its expiry window and its button list. IsCheckConditionValue passes only when
 * every EventPopupConditionData in platformStateConditionList matches the live account, purchase,
 * profile or play state. IsCheckExpirationDate checks the platform's current time against a
 * "start,end" window. EventpopupButtonEvent carries each button's action strings and layout, and
 * turns an "R,G,B" string into a Unity Color.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One named condition and its expected value; conditionValue is compared as a boolean against
/// state read at the moment of the call.
/// </summary>
public class EventPopupConditionData
{
    public string conditionName;
    public string conditionValue;

		private static Dictionary<string, int> bln;

    public EventPopupConditionData()
    {}

    /// <summary>
    /// Returns true when the state named by conditionName equals conditionValue, and false for an
    /// unknown name. bool.Parse accepts only "True" or "False" in any case, so any other stored
    /// value throws FormatException.
    /// </summary>
    public bool IsCheckCondition()
    {
           
           // Rewrites "0" and "1" in the field itself as "False" and "True", so the field is
           // changed on the first call and stays changed.
           if(conditionValue == "0")
           {
                conditionValue = "False";
           }

           else if(conditionValue == "1")
           {
                conditionValue = "True";
           }

        switch ( conditionName )
            {
                case "login":
                    // "login" means a non-guest account, so conditionValue "1" matches only when
                    // IsGuestIdMember returns false.
                    if ( bool.Parse( conditionValue ) == !PritevioPlatform.GetAccountManager().IsGuestIdMember() )  
                    {
                        return true;
                    }
                    return false;
                case "purchase_history":
                    if ( bool.Parse( conditionValue ) == PritevioPlatform.PurchaseManager.PurchaseHistoryController.HaveOncePurchase() )
                    {
                        return true;
                    }
                    return false;
                case "add_profile":
                bool adp;

                // One profile or none counts as no added profile; two or more counts as added.
                if (PritevioPlatform.GetAccountManager().GetProfileManager().GetProfileCount() <= 1)
                {
                    adp = false;
                }
                else
                {
                    adp = true;
                }
                if ( bool.Parse(conditionValue) == adp) //isProfile
                    {
                        return true;
                    }
                    return false;
                case "check_report":
                    bool cr = false;
                    // Guests pass whatever conditionValue says, before any history is read.
                    if (PritevioPlatform.GetAccountManager().IsGuestIdMember())
                    {
                        return true;
                    }
                    string selectProfileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
                    // The key joins the account id and the selected profile id with "_" and ends
                    // in "_HistoryCount"; a missing key reads as 0.
                    string key = string.Format("{0}_{1}_HistoryCount", PritevioPlatform.GetAccountManager().GetAccountId(), selectProfileId);
                    // cr becomes true only when the history bundle exists and its length equals
                    // the stored count, for example 5 entries and a stored 5; a null bundle leaves
                    // cr false.
                    if ( PritevioPlatform.GetAccountManager().PlayHistoryController.GetPlayHistoryDataBundle(selectProfileId) 
                        != null && PritevioPlatform.GetAccountManager().PlayHistoryController.GetPlayHistoryDataBundle(selectProfileId).Length
                        == PlayerPrefs.GetInt(key, 0) )
                    {
                        cr = true;
                    }

                    if ( bool.Parse(conditionValue) == cr )
                    {
                        return true;
                    }
                    return false;
                case "check_playgame":
                bool cp;
                // Any nonzero stored value counts as played; an absent key reads as 0.
                int cpn = PlayerPrefs.GetInt("CHECK_PLAY_GAME", 0);
                

                if (cpn == 0)
                {
                    cp = false;
                }
                else {
                    cp = true;
                }

                    if ( bool.Parse(conditionValue) == cp )           
                    {
                        return true;
                    }
                    return false;

                case "check_guestprofile":
                    bool cg = false;
                    ProfileData[] profiles = PritevioPlatform.GetAccountManager().GetProfileManager().LoadProfileBundle();
                    for ( int i = 0; i < profiles.Length; i++ )
                    {
                        // Matches a profile whose name is exactly "guest"; the first match ends
                        // the scan.
                        if ( profiles[i].name == "guest" )
                        {
                            cg = true;
                            break;
                        }
                    }

                    if ( bool.Parse( conditionValue ) == cg )
                    {
                        return true;
                    }
                    return false;

                default:
                    return false;
            }
    }
}

public class EventPopupData
{
    public string invisiblePopupEnable;
    public string condition;

		public List<EventPopupConditionData> platformStateConditionList = new List<EventPopupConditionData>();
    public  string expirationDate; // You can see this dates
    public  string imgId;
    public  string imageUrl;
    public  int    invisiblePopupDay;

    public EventpopupButtonEvent[] buttonEventBundle;

    /// <summary>
    /// A null bundle reports 0 buttons.
    /// </summary>
    public int GetButtonCount()
    {
        if ( buttonEventBundle != null )
            return buttonEventBundle.Length;
        return 0;
    }

    public void SetEventpopupButtonEvent( int number )
    {
        // Replaces any existing buttons with number fresh default instances; 0 gives an empty
        // array and a negative number throws.
        this.buttonEventBundle = new EventpopupButtonEvent[number];

        for ( int i = 0; i < buttonEventBundle.Length; i++ )
        {
            buttonEventBundle[i] = new EventpopupButtonEvent();
        }
    }

    /// <summary>
    /// The first failing condition returns false and the rest are not checked; an empty list
    /// returns true.
    /// </summary>
    public bool IsCheckConditionValue()
    {
        foreach(EventPopupConditionData item in platformStateConditionList)
        {
            if (item.IsCheckCondition())
            {
                continue;
            }
            else
            {
                return false;
            }
        }

        return true;

    }
    
    /// <summary>
    /// date has the form "start,end" and both bounds are inclusive, so a current time equal to
    /// either bound passes. An empty string passes without any check, and both parts go through
    /// DateTime.Parse under the current culture.
    /// </summary>
    public bool IsCheckExpirationDate( string date )
    {
                
        if(date == string.Empty)
        {
            Debug.Log("IsCheckExpirationDate 빈문자열");
            return true;
        }
                string[] dateSet = new string[2];
                // Only the first two comma parts are used; input with fewer than two parts throws
                // IndexOutOfRangeException.
                dateSet = date.Split(','); // 콤마기준으로 분할         
                string startDate = dateSet[0];
                string endDate = dateSet[1];

                System.DateTime curDateTime = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime(); // current

                System.DateTime startDateTime = System.DateTime.Parse( startDate); // start
                System.DateTime endDateTime = System.DateTime.Parse( endDate); // end

                // current 와 시작날짜 비교 도달하지 안았으면 -1 리턴됨
                // current 와 시작날짜 비교 도달했으면 1 또는 0 리턴됨
                int compareFromStart = curDateTime.CompareTo(startDateTime);


                // current 와 종료날짜 비교 이미 지났으면 1 리턴됨
                // current 와 종료날짜 비교 지나지 않았으면 -1  또는 0 리턴됨
                int compareFromEnd = curDateTime.CompareTo(endDateTime);

                if(compareFromStart >= 0)  // 0보다 작으면 false
                {
                }
                else
                {
                    return false;
                }

                if(compareFromEnd <= 0) // 0보더 크면 false
                {
                }
                else
                {
                    return false;
                }

        return true;
    }
}

public class EventpopupButtonEvent
{
    public string actionType;// 어떤 갈림길인지? (웹, 앱 내부이동, 앱외부이동)
    public string action;  // 액션구분
    public string actionDetail;// 액션상세
    public string stringId;    // localtext

    // 버튼 스타일
    public int    buttonSizeWidth;
    public float  buttonPosX;

    public string buttonColorStr;

    public EventpopupButtonEvent()
    {
    }

    /// <summary>
    /// Reads the first three comma parts as 0–255 channels and fixes alpha at 1, so "255,128,0"
    /// gives (1, 0.502, 0, 1). Extra parts are ignored, and fewer than three throws.
    /// </summary>
    public Color ParseColorStr()
    {
        string[] colorSet = buttonColorStr.Split( ',' );
        Color buttonColor = new Color( float.Parse( colorSet[0] ) / 255f, float.Parse( colorSet[1] ) / 255f, float.Parse( colorSet[2] ) / 255f, 1 );
        return buttonColor;
    }

}
