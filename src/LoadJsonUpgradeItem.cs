/*
 * Reads the missile, support and shield upgrade rows from a JSON resource into this object's
 * fields once, in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>The items' upgrade rows (Json/UpgradeItem): missile, support and shield, a row a level.</summary>
public class LoadJsonUpgradeItem : MonoBehaviour
{
    public static LoadJsonUpgradeItem instance;

    public Item upgradeMissile;
    public Item upgradeSupport;
    public Item upgradeShield;

    public class Item
    {
        public List<Level> upgrade;
    }

    public class Level
    {
        public string upgrade;
        public int attack;
        public int number;
        public float speed;
        public float duration;
        public int defend;
    }

    void Awake()
    {
        // The fields are filled only when Keep returns true; otherwise this object's rows stay
        // unset.
        if (!Singleton<LoadJsonUpgradeItem>.Keep(ref instance, this))
            return;
        JsonConvert.PopulateObject((Resources.Load("Json/UpgradeItem") as TextAsset).text, this);
    }
}
