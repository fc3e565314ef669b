/// <summary>
/// Analytics dispatcher contract: Init takes a tracking id; the rest log events, screens and
/// purchases and set custom dimensions by index or per screen or event.
/// </summary>
public interface IBaseGADispatcher 
{
    void Init(string trackingId);
    void EventLog(string category, string action, string label = "");
    void ScreenLog(string screenName);
    void Purchase(string transactionId, string productName, string sku, string category, string price, string quantity, string currencyCode);
    void SetCustomDimension(int idx, string value);
    void SetScreenWithCustomDimensions(string screenName, GACustomDimensionDataSet dimensions);
    void SetEventWithCustomDimensions(string category, string action, string label, GACustomDimensionDataSet dimensions);
}
