using UnityEngine;

public class GALog : MonoBehaviour
{
    public string DEV_LEVEL1_TRACKING_ID = "YOUR_DEV_LEVEL1_TRACKING_ID";
    public string DEV_LEVEL2_TRACKING_ID = "YOUR_DEV_LEVEL2_TRACKING_ID";
    public string DEV_LEVEL3_TRACKING_ID = "YOUR_DEV_LEVEL3_TRACKING_ID";
    public string LIVE_LEVEL1_TRACKING_ID = "YOUR_LIVE_LEVEL1_TRACKING_ID";
    public string LIVE_LEVEL2_TRACKING_ID = "YOUR_LIVE_LEVEL2_TRACKING_ID";
    public string LIVE_LEVEL3_TRACKING_ID = "YOUR_LIVE_LEVEL3_TRACKING_ID";
    private IBaseGADispatcher ga;
    private static GALog instance;

    private void Awake()
    {
        if (instance != null)
        {
            DestroyImmediate(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        Init();
    }

    private void Init()
    {
        GetGA().Init(GetTrackingId());
    }

    private string GetTrackingId()
    {
        string id = string.Empty;
        id = LIVE_LEVEL3_TRACKING_ID;
        return id;
    }

    private static IBaseGADispatcher GetGA()
    {
        if (instance.ga == null)
        {
#if UNITY_EDITOR
            instance.ga = new GAEditorDispatcher();
#elif UNITY_ANDROID
            instance.ga = new GAAndroidDispatcher();
#elif UNITY_IOS
            instance.ga = new GAIosDispatcher();
#endif
        }
        return instance.ga;
    }

    public static void ScreenLog(string screenName)
    {
        if (instance == null)
        {
            return;
        }
        GetGA().ScreenLog(screenName);
    }

    public static void EventLog(string category, string action, string label = "")
    {
        GetGA().EventLog(category, action, label);
    }

    public static void Purchase(string transactionId, string productName, string sku, string category, string price, string quantity, string currencyCode)
    {
    }

    public static void SetCustomDimension(int idx, string value)
    {
        GetGA().SetCustomDimension(idx, value);
    }

    public static void SetScreenWithCustomDimensions(string screenName, GACustomDimensionDataSet dataSet)
    {
        GetGA().SetScreenWithCustomDimensions(screenName, dataSet);
    }

    public static void SetEventWithCustomDimensions(string category, string action, string label, GACustomDimensionDataSet dataSet)
    {
        GetGA().SetEventWithCustomDimensions(category, action, label, dataSet);
    }
}
