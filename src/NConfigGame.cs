/*
 * Scene component that holds the store product IDs set in the Inspector and exposes them through a
 * static Instance assigned in Awake. In test mode, Awake also calls
 * Constants.SetLevelCompleted(59).
 */
using UnityEngine;
public class NConfigGame : MonoBehaviour
{
    [Header("Tester")]
    public bool isTest = false;
    [Header("IAP ID")]
    public string IAP_ID_pack1Coin;
    public string IAP_ID_pack2Coin;
    public string IAP_ID_pack3Coin;
    public string IAP_ID_pack4Coin;
    public string IAP_ID_hc1Coin;
    public string IAP_ID_hc2Coin;
    public string IAP_ID_hc3Coin;
    public string IAP_ID_hc4Coin;
    public string IAP_ID_BOX3;
    [Header("IAP ID Subscription")]
    public string IAP_ID_Subscription;

	/// <summary>
	/// Other code reads this, including NIAPController's field initializers, so this component must
	/// be awake before those objects are created.
	/// </summary>
	public static NConfigGame Instance = null;

    void Awake()
    {
        Instance = this;
        if (isTest)
        {
            Constants.SetLevelCompleted(59);
        }
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
