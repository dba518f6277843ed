using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// The planes' table (Json/Upgrade): names, how each is unlocked ("gold", "crystal" or "iap") and
/// its price, the cards a rank needs, and each plane's upgrade rows.
/// </summary>
public class LoadJsonUpgrade : MonoBehaviour
{
    public static LoadJsonUpgrade instance;

    public string[] namePlane;
    public string[] detail;
    public int[] cost;
    public int[] cost_gems;
    public int[] cardRequire;
    public PlaneInfo plane1, plane2, plane3, plane4, plane5, plane6, plane7, plane8, plane9, plane10, plane11, plane12;

    void Awake()
    {
        if (!Singleton<LoadJsonUpgrade>.Keep(ref instance, this))
            return;
        JsonConvert.PopulateObject((Resources.Load("Json/Upgrade") as TextAsset).text, this);
    }

    /// <summary>The plane of a 1-based id.</summary>
    PlaneInfo GetPlane(int id)
    {
        return new[] { plane1, plane2, plane3, plane4, plane5, plane6, plane7, plane8, plane9, plane10, plane11, plane12 }[id - 1];
    }

    /// <summary>The current plane's row for a level (1-based).</summary>
    PlaneInfo.Level GetLevel(int level)
    {
        return GetPlane(Constants.currentPlane).upgrade[level - 1];
    }

    public int GetAttackPlaneByLevel(int level) { return GetLevel(level).attack; }
    public int GetDefendPlaneByLevel(int level) { return GetLevel(level).defend; }
    public int GetEnergyPlaneByLevel(int level) { return GetLevel(level).energy; }

    /// <summary>The cards a plane of this rank needs to unlock or rank up.</summary>
    public int GetCardRequireByPlane(int rank)
    {
        return cardRequire[rank];
    }

    /// <summary>The highest level of a plane (1-based id).</summary>
    public int NumberUpgradePlane(int id)
    {
        return GetPlane(id).upgrade.Count;
    }
}
