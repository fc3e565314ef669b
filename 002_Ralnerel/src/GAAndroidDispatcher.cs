/*
 * Forwards analytics calls from Unity to an Android Java plugin object through
 * AndroidJavaObject.Call, passing the Java method name and the arguments unchanged. Init asks the
 * current Unity activity to build the plugin on the UI thread, so the plugin field stays null
 * until that runnable has run. Every logging method checks for that null and returns quietly,
 * which means calls made before Init, or before the UI thread gets to the runnable, are dropped
 * and not queued.
 */
using UnityEngine;

public class GAAndroidDispatcher : IBaseGADispatcher
{
    private AndroidJavaObject curActivity;
    private AndroidJavaObject plugin;
    private bool initSuccess;

    public void Init(string trackingId)
    {
        // A second Init is ignored once the runnable has set initSuccess or plugin, so a later
        // tracking id never replaces the first.
        if (initSuccess || plugin != null)
        {
            return;
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // The Java object is created inside runOnUiThread and not on the calling thread, so Init
        // returns before plugin exists.
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                // plugin is assigned before init is called on it, so the logging guards pass as
                // soon as the object exists.
                plugin = new AndroidJavaObject("lorrivan.lanritia.ga.GALogV4");
                initSuccess = true;
                plugin.Call("init", trackingId);
            }));
    }

    public void ScreenLog(string screenName)
    {
        if (plugin == null)
        {
            return;
        }
        plugin.Call("screenLog", screenName);
    }

    public void EventLog(string category, string action, string label = "")
    {
        if (plugin == null)
        {
            return;
        }
        plugin.Call("eventLog", category, action, label);
    }

    public void Purchase(string transactionId, string productName, string sku, string category, string price, string quantity, string currencyCode)
    {
        if (plugin == null)
        {
            return;
        }
        plugin.Call("purchaseLog", transactionId, productName, sku, category, price, quantity, currencyCode);
    }

    public void SetCustomDimension(int idx, string value)
    {
        if (plugin == null)
        {
            return;
        }
        plugin.Call("setCustomDimension", idx, value);
    }

    public void SetScreenWithCustomDimensions(string screenName, GACustomDimensionDataSet dataSet)
    {
        if (plugin == null)
        {
            return;
        }
        // The custom dimensions travel as a single string from GetData, in the
        // "idx,value/idx,value" form.
        plugin.Call("setScreenWithCustomDimensions", screenName, dataSet.GetData());
    }

    public void SetEventWithCustomDimensions(string category, string action, string label, GACustomDimensionDataSet dataSet)
    {
        if (plugin == null)
        {
            return;
        }
        plugin.Call("setEventWithCustomDimensions", category, action, label, dataSet.GetData());
    }
}
