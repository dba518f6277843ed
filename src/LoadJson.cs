using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// The level tables: the cards each stage can drop (Json/DropCard), the enemies' details
/// (Json/EnemyDetail) and the waves of the level being played (Json/Level/...).
/// </summary>
public class LoadJson : MonoBehaviour
{
    public static LoadJson instance;

    public DropCard dropCard;
    public EnemyDetail enemyDetail;
    public List<int> pathList = new List<int>();
    public List<int> enemyTypeList = new List<int>();
    public List<int> quantityList = new List<int>();
    public List<int> healthList = new List<int>();
    public List<int> scoreList = new List<int>();

    public class DropCard
    {
        public List<Stage> stageList;
    }

    public class Stage
    {
        public int[] dropCard;
    }

    public class EnemyDetail
    {
        public List<Enemy> enemy;
    }

    public class Enemy
    {
        public int score;
        public int health;
        public int attack;
    }

    void Awake()
    {
        if (!Singleton<LoadJson>.Keep(ref instance, this))
            return;
        dropCard = JsonConvert.DeserializeObject<DropCard>((Resources.Load("Json/DropCard") as TextAsset).text);
        enemyDetail = JsonConvert.DeserializeObject<EnemyDetail>((Resources.Load("Json/EnemyDetail") as TextAsset).text);
    }

    /// <summary>The waves of the endless trial level.</summary>
    public void LoadJsonDataLevelNewTrial()
    {
        JsonConvert.PopulateObject((Resources.Load("Json/Level/LevelNewTrial") as TextAsset).text, this, replaceLists);
    }

    /// <summary>The waves of a level of the level select (Json/Level/Level + n).</summary>
    public void LoadJsonDataLevel(int level)
    {
        JsonConvert.PopulateObject((Resources.Load("Json/Level/Level" + level) as TextAsset).text, this, replaceLists);
    }

    /// <summary>A level's lists take the place of the last level's.</summary>
    static readonly JsonSerializerSettings replaceLists = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };
}
