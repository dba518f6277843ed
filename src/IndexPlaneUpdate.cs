/*
 * Fills the upgrade screen with the current plane's level and with its attack, defend and energy
 * now and at the next level. All values are read from LoadJsonUpgrade, and they refresh only when
 * SetInfoIndex is called.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>The upgrade screen's stats: the current plane's values now and at the next level.</summary>
public class IndexPlaneUpdate : MonoBehaviour
{
    public static IndexPlaneUpdate instance;

    public Text txtLevel;
    public Text txtAttack, txtAttackNext;
    public Text txtDefend, txtDefendNext;
    public Text txtEnergy, txtEnergyNext;

    void Awake()
    {
        instance = this;
    }

    public void SetInfoIndex()
    {
        LoadJsonUpgrade table = LoadJsonUpgrade.instance;
        int level = Constants.GetLevelPlane(Constants.currentPlane - 1);
        // The next level is capped at the plane's highest. At level 10 of 10, next is also 10, so
        // both columns show the same values.
        int next = Mathf.Min(level + 1, table.NumberUpgradePlane(Constants.currentPlane));
        txtLevel.text = string.Format("Lv.{0}", level);
        txtAttack.text = table.GetAttackPlaneByLevel(level).ToString();
        txtDefend.text = table.GetDefendPlaneByLevel(level).ToString();
        txtEnergy.text = table.GetEnergyPlaneByLevel(level).ToString();
        txtAttackNext.text = table.GetAttackPlaneByLevel(next).ToString();
        txtDefendNext.text = table.GetDefendPlaneByLevel(next).ToString();
        txtEnergyNext.text = table.GetEnergyPlaneByLevel(next).ToString();
    }
}
