using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>The quests of the level about to be played, from Json/Quest ("QuestLevel" + n).</summary>
public class LoadJsonQuest : MonoBehaviour
{
    public static LoadJsonQuest instance;

    public QuestList quest;

    void Awake()
    {
        Singleton<LoadJsonQuest>.Keep(ref instance, this);
    }

    public void LoadJsonDataQuest(string name)
    {
        var quests = JsonConvert.DeserializeObject<Dictionary<string, QuestList>>((Resources.Load("Json/Quest") as TextAsset).text);
        quest = quests[name];
    }
}
