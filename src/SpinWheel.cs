using UnityEngine;

/// <summary>The lucky wheel of the menu: its spins count and closing it.</summary>
public class SpinWheel : MonoBehaviour
{
    public static SpinWheel instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Shows the spins the player has (a rewarded video adds one).</summary>
    public void UpdateText()
    {
        MenuEventListener.instance.txtTurn.text = Constants.countSpin.ToString();
        MenuEventListener.instance.UpdateTextSpin();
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
