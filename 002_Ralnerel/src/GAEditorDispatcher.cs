/*
 * Dispatcher for the Unity editor that makes no native calls. Each method writes one Debug.Log
 * line that starts with "[Google Analytics]" and the method name, followed by its arguments joined
 * with commas. This lets the calls that would go to the device show up in the console. Because the
 * arguments are concatenated directly, a null string shows as nothing between the commas.
 */
using UnityEngine;

public class GAEditorDispatcher : IBaseGADispatcher
{
    public void Init(string trackingId)
    {
        Debug.Log("[Google Analytics] : Init");
    }

    public void ScreenLog(string screenName)
    {
        Debug.Log("[Google Analytics] - ScreenLog : " + screenName);
    }

    public void EventLog(string category, string action, string label = "")
    {
        Debug.Log("[Google Analytics] - EventLog : " + category + "," + action + "," + label);
    }

    public void Purchase(string transactionId, string productName, string sku, string category, string price, string quantity, string currencyCode)
    {
        Debug.Log("[Google Analytics] - Purchase : " + transactionId + "," + productName + "," + sku + "," + category + "," + price + "," + quantity + "," + currencyCode);
    }

    /// <summary>
    /// StartTracker, StopTracker and SetCustomMetrics only write to the log, the same as the other
    /// methods.
    /// </summary>
    public void StartTracker()
    {
        Debug.Log("[Google Analytics] - StartTracker");
    }

    public void StopTracker()
    {
        Debug.Log("[Google Analytics] - StopTracker");
    }

    public void SetCustomDimension(int idx, string value)
    {
        Debug.Log("[Google Analytics] - SetCustomDimension : " + idx + "," + value);
    }

    public void SetCustomMetrics(int idx, string value)
    {
        Debug.Log("[Google Analytics] - SetCustomMetrics : " + idx + "," + value);
    }

    public void SetScreenWithCustomDimensions(string screenName, GACustomDimensionDataSet dataSet)
    {
        // GetData is called on dataSet, so a null set throws a NullReferenceException here instead
        // of being logged.
        Debug.Log("[Google Analytics] - SetScreenWithCustomDimensions : " + screenName + "," + dataSet.GetData());
    }

    public void SetEventWithCustomDimensions(string category, string action, string label, GACustomDimensionDataSet dataSet)
    {
        Debug.Log("[Google Analytics] - SetEventWithCustomDimensions : " + category + "," + action + "," + label + "," + dataSet.GetData());
    }
}
