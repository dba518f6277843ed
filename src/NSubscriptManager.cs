/*
 * Drives the subscription popup. Start sets the buttons from the saved isSubscription flag and
 * shows the popup. Without a subscription, the buy button shows and Constants.SetLockPlane(10, 0)
 * is applied; with one, SetLockPlane(10, 1) is applied and the get button shows. In both cases the
 * menu re-checks the current plane. BuyVIP hands SetButton to the store as its callback, so the
 * buttons refresh after a purchase.
 */
using UnityEngine;

public class NSubscriptManager : MonoBehaviour
{
    public NTimer timer;
    public GameObject buttonBuy;
    public GameObject buttonGet;
    public NPopup popup;
    public static NSubscriptManager Instance;
    /// <summary>
    /// Assigned in Awake so other components can reach this manager.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        SetButton();
        popup.Show();
    }
    public void SetButton()
    {
        print("PlayerPrefsX.GetBool(isSubscription, false)" + PlayerPrefsX.GetBool("isSubscription", false));
        if (!PlayerPrefsX.GetBool("isSubscription", false))
        {
            buttonBuy.SetActive(true);
            buttonGet.SetActive(false);
            Constants.SetLockPlane(10, 0);
            MenuEventListener.instance.CheckLockPlane((int)Constants.currentPlane);
        }
        else
        {
            Constants.SetLockPlane(10, 1);
            MenuEventListener.instance.CheckLockPlane((int)Constants.currentPlane);
            buttonBuy.SetActive(false);
            buttonGet.SetActive(true);
        }
    }
    public void BuyVIP()
    {
        // Test mode sets the subscription flag directly instead of going through the store.
        if (NConfigGame.Instance.isTest)
        {
            TestIAP();

        }
        else
            NIAPController.Singleton.BuySubscription(0, SetButton);
    }
    private void TestIAP()
    {
        PlayerPrefsX.SetBool("isSubscription", true);
        SetButton();
    }
    public void GetItem()
    {
        // Time left until the next local midnight. At 18:30 this is 330 minutes, and the value is
        // truncated to whole minutes for both the notification and the timer.
        var timeLeft = System.DateTime.Today.AddDays(1) - System.DateTime.Now;
        print("GetItem" + timeLeft.TotalMinutes);
        NNofi.ScheduleCustom("Hi Commander!", "Your Subscript Items Are Ready! Get Yours Now!", (int)timeLeft.TotalMinutes);
        GetItemAndCoin();
        timer.StartTimer((int)timeLeft.TotalMinutes);
        popup.Hide();
    }
    private void AddItem(int addItem)
    {
        PlayerPrefs.SetInt("numberitem1", PlayerPrefs.GetInt("numberitem1") + addItem);
        PlayerPrefs.SetInt("numberitem2", PlayerPrefs.GetInt("numberitem2") + addItem);
        PlayerPrefs.SetInt("numberitem3", PlayerPrefs.GetInt("numberitem3") + addItem);
    }
    private void GetItemAndCoin()
    {
        // Each currency is saved right after it is added; the menu text is refreshed last so it
        // shows the new totals.
        Constants.AddCrystal(300);
        Constants.SaveCrystal();
        Constants.AddCoin(5000);
        Constants.SaveCoin();
        ShowPopupSuccess("300 Crystals And 5000 gold successfully received !");
        MenuEventListener.instance.UpdateText();
    }
    private void ShowPopupSuccess(string content)
    {
        UIListItem.instance.popupSuccess.SetActive(true);
        UIListItem.instance.txtSuccessContent.text = content;
    }
    // Update is called once per frame
    void Update()
    {
       
    }
}
