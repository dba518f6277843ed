/*
 * StoreObject is a plain product record. Its constructor uses one id for the generic, Apple and
 * Android IDs, and CalibrateProduct later replaces the store name and price. NConfigDev is a
 * component that holds two static test switches.
 */
using UnityEngine;
public class StoreObject
{
	public string name;
	public string storeName;
	public string id;
	public string appleId;
	public string andriodId;
	public string price;
	public bool isSC;
	public int units;

	public StoreObject(string name, string id, string price, bool isSC = false, int units = 0)
	{
		this.name = name;
		this.storeName = storeName;
		this.id = id;
		this.appleId = id;
		this.andriodId = id;
		this.price = price;
		this.isSC = isSC;
		this.units = units;
	}

	/// <summary>
	/// Replaces the name and price with values supplied by the store.
	/// </summary>
	public void CalibrateProduct(string storeName, string price)
	{
		this.storeName = storeName;
		this.price = price;
	}


	public void BuyMe()
	{
		if (this.isSC)
		{
		}
		else
		{
		}
	}
}

public class NConfigDev : MonoBehaviour
{
    public static bool isCompleteTest = false;
	public static bool isGameTest = true;
    // Use this for initialization
    void Start()
    {

	}
    // Update is called once per frame
    void Update()
    {

    }
}
