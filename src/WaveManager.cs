using UnityEngine;

/// <summary>
/// Counts the enemies, rocks and traps alive on screen (each adds itself while enabled), and runs the
/// waves of the tutorial level (level 1), which WaveEndless leaves alone: each wave of the level data
/// comes once the screen is clear of the last one (rocks for enemy types 41 to 43, the trap of type
/// 1 to 7 for enemy types 25 to 31, the mini-boss for 11), and the level is won when the last has gone.
/// </summary>
public class WaveManager : MonoBehaviour
{
    public static WaveManager instance;

    public int countEnemy;
    public TrapController trap;
    public float timeNextWave = 2f;

    int wave;
    float timeNext;

    void Awake()
    {
        instance = this;
        countEnemy = 0;
    }

    void Update()
    {
        if (Constants.isGamePaused || Constants.currentLevel != 1 || Constants.won)
        {
            return;
        }
        timeNext = countEnemy > 0 ? 0 : timeNext + Time.deltaTime;
        if (timeNext < timeNextWave)
        {
            return;
        }
        timeNext = 0;
        if (wave < LoadJson.instance.pathList.Count)
        {
            // QuestController leaves level 1's top canvas (pause, score) to this flow: it opens
            // with the first wave, after ready.
            GamePlayEventListener.instance.TopCanvas.SetActive(true);
            CreateWave(LoadJson.instance.enemyTypeList[wave], LoadJson.instance.quantityList[wave]);
            wave++;
        }
        else
        {
            Constants.won = true;
        }
    }

    void CreateWave(int enemyType, int quantity)
    {
        float difficul = WaveEndless.instance != null ? WaveEndless.instance.indexEnemy : 1f;
        if (enemyType >= 41 && enemyType <= 43)
        {
            // Rocks fall from the start points of PathGroup, one per point across the screen.
            for (int i = 0; i < quantity; i++)
            {
                StoneController stone = GameManager.Instance.stonePool.New();
                stone.transformH.position = PathGroup.instance.posPathList[i];
                stone.SetInfo(enemyType - 1, difficul);
                stone.gameObject.SetActive(true);
            }
        }
        else if (enemyType >= 25 && enemyType <= 31)
        {
            trap.type = enemyType - 24;
            trap.transform.position = trap.pos;
            trap.SetInfoElement();
        }
        else if (enemyType == 11)
        {
            NPCMain1Controll subBoss = GameManager.Instance.subBoss1Pool.New();
            subBoss.SetInfo(SubBossType.SubBoss1, new Vector3(0, -5.4f, 0));
        }
    }
}
