/*
 * Reads the achievement steps, each with its name and required amount, from a JSON resource into
 * archiement once, in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>The achievements (Json/Achievement): what each step requires.</summary>
public class LoadJsonAchievement : MonoBehaviour
{
    public static LoadJsonAchievement instance;

    public Archiement archiement;

    public class Archiement
    {
        public List<Step> archiement;
    }

    public class Step
    {
        public string name;
        public int require;
    }

    void Awake()
    {
        // The file is parsed only when Keep returns true; otherwise archiement stays unset on this
        // object.
        if (!Singleton<LoadJsonAchievement>.Keep(ref instance, this))
            return;
        archiement = JsonConvert.DeserializeObject<Archiement>((Resources.Load("Json/Achievement") as TextAsset).text);
    }
}
