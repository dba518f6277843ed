using UnityEngine;
using UnityEngine.UI;

/// <summary>The level selection screen: the player's gold, crystal and energy.</summary>
public class SelectLevelControl : MonoBehaviour
{
    public static SelectLevelControl instance;

    public Text txtCoin;
    public Text txtCrystal;
    public Text txtEnergy;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        UpdateText();
    }

    public void UpdateText()
    {
        txtCoin.text = Constants.GetGold().ToString();
        txtCrystal.text = Constants.GetCrystal().ToString();
        txtEnergy.text = Constants.GetEnergy().ToString();
    }
}
