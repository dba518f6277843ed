using UnityEngine;

/// <summary>An offer sold in the store: buying it asks the store for its sku, and once paid it grants its content.</summary>
public abstract class DailyOffer : ScriptableObject
{
    public string sku;
    public string pricePackage;

    public abstract void BuyPackageId(string skuID);
    public abstract void GetPricePackage();
    public abstract void ResultDailyOffer();
}
