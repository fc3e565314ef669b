/*
 * Binds to C functions linked into the iOS player through DllImport("__Internal") and forwards
 * each dispatcher call directly to them. Unlike the Android dispatcher, none of the logging
 * methods checks for a finished Init first. Custom dimension indexes are sent as strings, and
 * dimension sets are sent as the joined string from GACustomDimensionDataSet.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class GAIosDispatcher : IBaseGADispatcher
{
    private bool initSuccess;

    /// <summary>
    /// "__Internal" resolves these externs against code compiled into the app binary, not against a
    /// separately loaded library.
    /// </summary>
    [DllImport("__Internal")]
    private static extern bool init(string trackingId);

    [DllImport("__Internal")]
    private static extern void screenLog(string screenName);

    [DllImport("__Internal")]
    private static extern void eventLog(string category, string action, string label);

    [DllImport("__Internal")]
    private static extern void purchaseLog(string transactionId, string productName, string sku, string category, string price, string quantity, string currency);

    [DllImport("__Internal")]
    private static extern void setCustomDimension(string idx, string value);

    [DllImport("__Internal")]
    private static extern void setScreenWithCustomDimensions(string screenName, string dimensions);

    [DllImport("__Internal")]
    private static extern void setEventWithCustomDimensions(string category, string action, string label, string dimensions);

    public void Init(string trackingId)
    {
        if (initSuccess)
        {
            return;
        }
        // A null or empty tracking id makes Init return without calling native init, so the
        // tracker is left uninitialised.
        if (string.IsNullOrEmpty(trackingId))
        {
            return;
        }
        // The bool that native init returns is discarded here.
        init(trackingId);
    }

    public void ScreenLog(string screenName)
    {
        screenLog(screenName);
    }

    public void EventLog(string category, string action, string label = "")
    {
        eventLog(category, action, label);
    }

    public void Purchase(string transactionId, string productName, string sku, string category, string price, string quantity, string currencyCode)
    {
        purchaseLog(transactionId, productName, sku, category, price, quantity, currencyCode);
    }

    public void SetCustomDimension(int idx, string value)
    {
        // The native setCustomDimension takes the index as a string, so for example 5 is sent as
        // "5".
        setCustomDimension(idx.ToString(), value);
    }

    public void SetScreenWithCustomDimensions(string screenName, GACustomDimensionDataSet dataSet)
    {
        // GetData is called on dataSet, so it must not be null.
        setScreenWithCustomDimensions(screenName, dataSet.GetData());
    }

    public void SetEventWithCustomDimensions(string category, string action, string label, GACustomDimensionDataSet dataSet)
    {
        setEventWithCustomDimensions(category, action, label, dataSet.GetData());
    }
}
