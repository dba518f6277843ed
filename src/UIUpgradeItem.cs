/*
 * Raises one of three items, picked by PanelInfo.typeUpgrade, at a cost of 1000 gold per current
 * level. A click checks the gold, pays, raises the level, saves all three item levels and
 * refreshes the menu and PanelInfo. WaitUpgrade then blocks clicks for a second and hides the
 * panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The item upgrade panel opened from PanelInfo: raises the chosen item (missile, support or
/// shield) one level for gold. While the upgrade shows, isClick keeps the panel from closing.
/// </summary>
public class UIUpgradeItem : MonoBehaviour
{
    public static UIUpgradeItem instance;

    public Button btnUpgrade;
    public Text txtCost;
    public bool isClick;

    void Awake()
    {
        instance = this;
        btnUpgrade.onClick.AddListener(UpgradeClick);
    }

    void OnEnable()
    {
        txtCost.text = Cost().ToString();
    }

    IntValue Level()
    {
        if (PanelInfo.instance.typeUpgrade == TypeUpgradeItem.typeMissile) return Constants.levelMissile;
        if (PanelInfo.instance.typeUpgrade == TypeUpgradeItem.typeSupport) return Constants.levelSupport;
        return Constants.levelShield;
    }

    int Cost()
    {
        // For example, level 3 costs 3000 gold.
        return 1000 * Level().Value;
    }

    void UpgradeClick()
    {
        if (isClick)
            return;
        if (Constants.GetGold() < Cost())
        {
            DialogSocial.instance.ShowDialog("Not enough gold to upgrade!");
            return;
        }
        Constants.AddCoin(-Cost());
        Constants.SaveCoin();
        // Level returns the Constants value itself, so this raises the stored level.
        Level().Value++;
        // All three levels are saved, whichever one changed.
        Constants.SetLevelMissile(Constants.levelMissile.Value);
        Constants.SetLevelSupport(Constants.levelSupport.Value);
        Constants.SetLevelShield(Constants.levelShield.Value);
        MenuEventListener.instance.UpdateText();
        PanelInfo.instance.CheckIndex();
        StartCoroutine(WaitUpgrade());
    }

    IEnumerator WaitUpgrade()
    {
        // Set here and cleared after the wait, so extra clicks during that second do nothing.
        isClick = true;
        yield return new WaitForSeconds(1f);
        isClick = false;
        gameObject.SetActive(false);
    }
}
