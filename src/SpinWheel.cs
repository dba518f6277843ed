using UnityEngine;

/// <summary>
/// The lucky wheel of the menu, on the wheel's object: its turns (Constants.countSpin, where -1 is
/// the first free turn), the spin, which uses a turn and grants the slot the wheel stops on, the
/// video that gives a turn when none is left, and closing it.
/// </summary>
public class SpinWheel : MonoBehaviour
{
    public static SpinWheel instance;

    /// <summary>The slots round the wheel, each a reward the menu grants.</summary>
    static readonly string[] slots = { "500 gold", "2 crystals", "5 energies", "1 missile", "1 support", "1 shield" };

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        UpdateText();
    }

    static int Turns { get { return Constants.countSpin == -1 ? 1 : Constants.countSpin; } }

    /// <summary>Shows the turns the player has (a rewarded video adds one).</summary>
    public void UpdateText()
    {
        MenuEventListener.instance.txtTurn.text = Turns.ToString();
        MenuEventListener.instance.UpdateTextSpin();
    }

    /// <summary>Uses a turn and grants the slot the wheel stops on; with no turn left, offers the video.</summary>
    public void Spin()
    {
        if (Turns == 0)
        {
            MenuEventListener.instance.popupConfirmSpin.SetActive(true);
            return;
        }
        Constants.countSpin = Turns - 1;
        Constants.SetCountSpin(Constants.countSpin);
        int slot = Random.Range(0, slots.Length);
        switch (slot)
        {
            case 0: Constants.AddCoin(500); break;
            case 1: Constants.AddCrystal(2); break;
            case 2: Constants.AddEnergy(5); break;
            case 3: Constants.totalRocketClick.Value++; break;
            case 4: Constants.totalSupportClick.Value++; break;
            case 5: Constants.totalShieldClick.Value++; break;
        }
        Constants.SaveCoin();
        Constants.SaveCrystal();
        Constants.SaveEnergy();
        Constants.SaveItem();
        MenuEventListener.instance.UpdateText();
        UpdateText();
        DialogSocial.instance.ShowDialog(slots[slot] + " received !");
    }

    /// <summary>The video that popupConfirmSpin offers: it gives a turn.</summary>
    public void WatchVideo()
    {
        MenuEventListener.instance.popupConfirmSpin.SetActive(false);
        Constants.TypeTabTop = RewardedAdsType.SPIN;
        ALLATRO.Sdk.Services.Ads.AdManager.Instance.showCircleReward();
    }

    /// <summary>Closes the wheel and goes back to the menu.</summary>
    public void SpinCancel()
    {
        MenuEventListener menu = MenuEventListener.instance;
        menu.panelTurn.SetActive(false);
        menu.spinWheelObject.SetActive(false);
        menu.luckyWheel.SetActive(false);
        menu.LastCanvas.SetActive(true);
        menu.showCanvas.SetActive(true);
        menu.itemShop.gameObject.SetActive(true);
        menu.isShowSpin = false;
    }
}
