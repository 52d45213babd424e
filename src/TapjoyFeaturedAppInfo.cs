/// <summary>
/// Plain data for one featured app: an amount, a display cap, a cost, a store id, text and three
/// URLs.
/// </summary>
public struct TapjoyFeaturedAppInfo
{
    public int amount;
    public int maxTimesToDisplayThisApp;
    public string cost;
    public string storeId;
    public string name;
    public string description;
    public string iconURL;
    public string redirectURL;
    public string fullScreenAdURL;
}
