/*
 * Fills the menu's attack, defend and energy texts for the current plane at its saved level. The
 * values come from LoadJsonUpgrade's rows, and they refresh only when SetInfoIndex is called.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>The current plane's attack, defend and energy at its level, on the menu.</summary>
public class IndexPlane : MonoBehaviour
{
    public static IndexPlane instance;

    public Text txtAttack;
    public Text txtDefend;
    public Text txtEnergy;

    void Awake()
    {
        instance = this;
    }

    public void SetInfoIndex()
    {
        // Levels are saved by a 0-based plane index, so the id is lowered by one.
        int level = Constants.GetLevelPlane(Constants.currentPlane - 1);
        txtAttack.text = LoadJsonUpgrade.instance.GetAttackPlaneByLevel(level).ToString();
        txtDefend.text = LoadJsonUpgrade.instance.GetDefendPlaneByLevel(level).ToString();
        txtEnergy.text = LoadJsonUpgrade.instance.GetEnergyPlaneByLevel(level).ToString();
    }
}
