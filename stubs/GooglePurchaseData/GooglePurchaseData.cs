// Stand-in for GooglePurchaseData, the community parser of Unity IAP's Google Play receipt: reads
// Google's purchase data out of the receipt's Payload. An empty or unreadable receipt leaves every
// field at its default.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GooglePurchaseData
{
    public GooglePurchaseJson json = new GooglePurchaseJson();

    public GooglePurchaseData(string receipt)
    {
        if (string.IsNullOrEmpty(receipt)) return;
        try
        {
            string payload = (string)JObject.Parse(receipt)["Payload"];
            string purchase = (string)JObject.Parse(payload)["json"];
            json = JsonConvert.DeserializeObject<GooglePurchaseJson>(purchase) ?? json;
        }
        catch (JsonException) { }
        catch (System.ArgumentNullException) { }
    }
}

/// <summary>Google's purchase data, field for field.</summary>
public class GooglePurchaseJson
{
    public bool autoRenewing;
    public string orderId;
    public string packageName;
    public string productId;
    public long purchaseTime;
    public int purchaseState;
    public string purchaseToken;
}
