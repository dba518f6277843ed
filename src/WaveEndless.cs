/*
 * Runs an endless sequence of enemy waves from three parallel lists on LoadJson.instance (path
 * type, enemy type and quantity, one entry per wave), then starts a delayed win once every wave
 * has spawned and no boss or mini-boss remains. Update counts time against timeNextWave, bumps
 * wave and calls CheckWave. CheckWave reads that wave's row, turns the path type into a lane count
 * (CheckNumberPath) and a base spawn index (CheckIndexPathList), then calls CreateEnemy.
 * CreateEnemy either spreads pooled enemies across lanes through InstanceEnemy or spawns
 * sub-bosses, captains or scene bosses. Each spawn also rewrites timeNextWave, which sets the wait
 * before the following wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveEndless : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no check for an existing instance, so the last WaveEndless to wake is the
    /// one other code reaches.
    /// </summary>
    public static WaveEndless instance;

    /// <summary>
    /// Only element 0 is read, as the rotation source for spawned enemies, so the array must not be
    /// empty once regular enemies spawn.
    /// </summary>
    public GameObject[] enemyList;
    /// <summary>
    /// Indexed 0 to 3 by enemy types 21 to 24; a boss wave activates the matching scene object
    /// instead of drawing from a pool.
    /// </summary>
    public GameObject[] boss;
    public GameObject[] miniBoss;
    /// <summary>
    /// Count of waves started so far; it is incremented before CheckWave runs, so CheckWave reads
    /// list index wave - 1.
    /// </summary>
    public int wave;
    private float timeNext;
    /// <summary>
    /// Not read or written anywhere in this class.
    /// </summary>
    public int countEnemy;

    public int pathType;
    public int enemyType;
    public int enemyNumber;

    /// <summary>
    /// Lanes for the current wave as set by CheckNumberPath: 0 means a special wave (bosses,
    /// captains or an empty pause), 1 to 4 means that many lanes of regular enemies.
    /// </summary>
    private int pathOfWave;
    /// <summary>
    /// Base offset into PathGroup.instance.posPathList; InstanceEnemy adds the lane index to it to
    /// pick a spawn point.
    /// </summary>
    private int indexPathList;

    /// <summary>
    /// Tween delay handed to each regular enemy, reset to 0 per wave and raised by 0.2 after every
    /// spawn row so the enemies of one lane follow each other.
    /// </summary>
    private float delayTime;

    /// <summary>
    /// Seconds Update waits before the next wave; starts at 5 and is overwritten by whatever the
    /// latest wave spawned.
    /// </summary>
    private float timeNextWave;

    public string indexPath;

    private Vector3 tempPos;

    /// <summary>
    /// Strength factor passed to EnemyControl.SetInfo, chosen once in Start from the current level.
    /// </summary>
    public float indexEnemy;

    public bool isShowWin;

    private WaitForSeconds waitWin;

    /// <summary>
    /// The path1 to path3_3 names and their End names are passed in pairs to captain SetInfo; the
    /// count of captains picks the set (one, two or three).
    /// </summary>
    private string path1 = "Path24";
    private string path2_1 = "Path25-1";
    private string path2_2 = "Path25-2";
    private string path3_1 = "Path26-1";
    private string path3_2 = "Path26-2";
    private string path3_3 = "Path26-3";

    private string path1End = "Path24End";
    private string path2_1End = "Path25-1End";
    private string path2_2End = "Path25-2End";
    private string path3_1End = "Path26-1End";
    private string path3_2End = "Path26-2End";
    private string path3_3End = "Path26-3End";
    private string path4_1End = "Path27-1End";
    private string path4_2End = "Path27-2End";

    private void Awake()
    {
        instance = this;
        // Built once and yielded twice by WaitWin, so the win delay adds up to 6 seconds.
        waitWin = new WaitForSeconds(3f);
    }

    void Start()
    {
        isShowWin = false;
        pathOfWave = 0;
        timeNext = 0;
        wave = 0;
        timeNextWave = 5f;
        // Level bands pick the factor, e.g. level 30 falls in 24 to 38 and gets 1.7; a level above
        // 60 matches no branch and keeps the field's existing value.
        if (Constants.currentLevel <= 8)
        {
            indexEnemy = 1;
        }
        else if (Constants.currentLevel >= 9 && Constants.currentLevel <= 23)
        {
            indexEnemy = 1.3f;
        }
        else if (Constants.currentLevel >= 24 && Constants.currentLevel <= 38)
        {
            indexEnemy = 1.7f;
        }
        else if (Constants.currentLevel >= 39 && Constants.currentLevel <= 53)
        {
            indexEnemy = 2.1f;
        }
        else if (Constants.currentLevel >= 54 && Constants.currentLevel <= 60)
        {
            indexEnemy = 2.3f;
        }
    }

    private void CheckWave()
    {
        delayTime = 0;
        // All three lists are indexed the same way, so they must be at least as long as pathList,
        // which Update uses as the wave count.
        pathType = LoadJson.instance.pathList[wave - 1];
        enemyType = LoadJson.instance.enemyTypeList[wave - 1];
        enemyNumber = LoadJson.instance.quantityList[wave - 1];
        CheckNumberPath();
        CheckIndexPathList();
        // Cleared here and set again by each InstanceEnemy call, so it only holds the lane of the
        // last regular enemy spawned.
        indexPath = string.Empty;
        CreateEnemy();
    }

    private void CreateEnemy()
    {
        // A single lane uses index 0, so the path name has no suffix and every enemy gets its own
        // 0.2 s step: with 5 enemies the delays are 0, 0.2, 0.4, 0.6 and 0.8.
        if (pathOfWave == 1)
        {
            for (int i = 0; i < enemyNumber; i++)
            {
                InstanceEnemy(0);
                delayTime += 0.2f;
            }
        }
        if (pathOfWave == 2)
        {
            // Integer division drops any remainder: 5 enemies over 2 lanes gives 2 rows, so 4
            // enemies spawn; enemies in the same row share one delay.
            for (int i = 0; i < enemyNumber / 2; i++)
            {
                InstanceEnemy(1);
                InstanceEnemy(2);
                delayTime += 0.2f;
            }
        }
        else if (pathOfWave == 3)
        {
            for (int i = 0; i < enemyNumber / 3; i++)
            {
                InstanceEnemy(1);
                InstanceEnemy(2);
                InstanceEnemy(3);
                delayTime += 0.2f;
            }
        }
        else if (pathOfWave == 4)
        {
            for (int i = 0; i < enemyNumber / 4; i++)
            {
                InstanceEnemy(1);
                InstanceEnemy(2);
                InstanceEnemy(3);
                InstanceEnemy(4);
                delayTime += 0.2f;
            }
        }

        // Special waves: a wave with path type 0 never reaches InstanceEnemy, so these branches
        // alone decide what appears and which timeNextWave follows.
        if (pathOfWave == 0)
        {
            // A wave with type 0 and quantity 0 spawns nothing and only shortens the wait to
            // between 1 and 1.6 seconds.
            if (enemyType == 0 && enemyNumber == 0)
            {
                timeNextWave = Random.Range(1f, 1.6f);
            }
            // Sub-boss waves place 1 to 3 units on the row y = -5.4, spaced symmetrically about x
            // = 0, and hold off the next wave for 10 seconds; tempPos is reused and Set before
            // each SetInfo call.
            if (enemyType == 11)
            {
                if (enemyNumber == 1)
                {
                    NPCMain1Controll subBoss1 = GameManager.Instance.subBoss1Pool.New();
                    tempPos.Set(0, -5.4f, 0);
                    subBoss1.SetInfo(SubBossType.SubBoss1, tempPos);
                }

                else if (enemyNumber == 2)
                {
                    NPCMain1Controll subBoss1 = GameManager.Instance.subBoss1Pool.New();
                    tempPos.Set(-1.2f, -5.4f, 0);
                    subBoss1.SetInfo(SubBossType.SubBoss1, tempPos);
                    NPCMain1Controll subBoss2 = GameManager.Instance.subBoss1Pool.New();
                    tempPos.Set(1.2f, -5.4f, 0);
                    subBoss2.SetInfo(SubBossType.SubBoss1, tempPos);
                }
                else if (enemyNumber == 3)
                {
                    NPCMain1Controll subBoss1 = GameManager.Instance.subBoss1Pool.New();
                    tempPos.Set(-1.5f, -5.4f, 0);
                    subBoss1.SetInfo(SubBossType.SubBoss1, tempPos);
                    NPCMain1Controll subBoss2 = GameManager.Instance.subBoss1Pool.New();
                    tempPos.Set(0f, -5.4f, 0);
                    subBoss2.SetInfo(SubBossType.SubBoss1, tempPos);
                    NPCMain1Controll subBoss3 = GameManager.Instance.subBoss1Pool.New();
                    tempPos.Set(1.5f, -5.4f, 0);
                    subBoss3.SetInfo(SubBossType.SubBoss1, tempPos);
                }
                // Set for type 11 whatever the quantity, even one outside 1 to 3 that spawns
                // nothing.
                timeNextWave = 10f;
            }
            else if (enemyType == 12)
            {
                if (enemyNumber == 1)
                {
                    NPCMain1Controll subBoss1 = GameManager.Instance.subBoss2Pool.New();
                    tempPos.Set(0, -5.4f, 0);
                    subBoss1.SetInfo(SubBossType.SubBoss2, tempPos);
                }

                else if (enemyNumber == 2)
                {
                    NPCMain1Controll subBoss1 = GameManager.Instance.subBoss2Pool.New();
                    tempPos.Set(-1.2f, -5.4f, 0);
                    subBoss1.SetInfo(SubBossType.SubBoss2, tempPos);
                    NPCMain1Controll subBoss2 = GameManager.Instance.subBoss2Pool.New();
                    tempPos.Set(1.2f, -5.4f, 0);
                    subBoss2.SetInfo(SubBossType.SubBoss2, tempPos);
                }
                else if (enemyNumber == 3)
                {
                    NPCMain1Controll subBoss1 = GameManager.Instance.subBoss2Pool.New();
                    tempPos.Set(-1.5f, -5.4f, 0);
                    subBoss1.SetInfo(SubBossType.SubBoss2, tempPos);
                    NPCMain1Controll subBoss2 = GameManager.Instance.subBoss2Pool.New();
                    tempPos.Set(0f, -5.4f, 0);
                    subBoss2.SetInfo(SubBossType.SubBoss2, tempPos);
                    NPCMain1Controll subBoss3 = GameManager.Instance.subBoss2Pool.New();
                    tempPos.Set(1.5f, -5.4f, 0);
                    subBoss3.SetInfo(SubBossType.SubBoss2, tempPos);
                }
                timeNextWave = 10f;
            }
            else if (enemyType == 31)
            {
                if (enemyNumber == 1)
                {
                    R_CaptianControl captianControl = GameManager.Instance.captianPool1.New();
                    captianControl.SetInfo(transform.position, path1, path1End);
                    timeNextWave = 2f;
                }

                else if (enemyNumber == 2)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool1.New();
                    captianControl1.SetInfo(transform.position, path2_1, path2_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool1.New();
                    captianControl2.SetInfo(transform.position, path2_2, path2_2End);
                    timeNextWave = 2f;
                }
                else if (enemyNumber == 3)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool1.New();
                    captianControl1.SetInfo(transform.position, path3_1, path3_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool1.New();
                    captianControl2.SetInfo(transform.position, path3_2, path3_2End);

                    R_CaptianControl captianControl3 = GameManager.Instance.captianPool1.New();
                    captianControl3.SetInfo(transform.position, path3_3, path3_3End);
                    timeNextWave = 2f;
                }
            }

            else if (enemyType == 32)
            {
                if (enemyNumber == 1)
                {
                    R_CaptianControl captianControl = GameManager.Instance.captianPool2.New();
                    captianControl.SetInfo(transform.position, path1, path1End);
                    timeNextWave = 2f;
                }
                else if (enemyNumber == 2)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool2.New();
                    captianControl1.SetInfo(transform.position, path2_1, path4_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool2.New();
                    captianControl2.SetInfo(transform.position, path2_2, path4_2End);
                    timeNextWave = 2f;
                }
                else if (enemyNumber == 3)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool2.New();
                    captianControl1.SetInfo(transform.position, path3_1, path3_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool2.New();
                    captianControl2.SetInfo(transform.position, path3_2, path3_2End);

                    R_CaptianControl captianControl3 = GameManager.Instance.captianPool2.New();
                    captianControl3.SetInfo(transform.position, path3_3, path3_3End);
                    timeNextWave = 2f;
                }
            }
            else if (enemyType == 33)
            {
                if (enemyNumber == 1)
                {
                    R_CaptianControl captianControl = GameManager.Instance.captianPool3.New();
                    captianControl.SetInfo(transform.position, path1, path1End);
                    timeNextWave = 2f;
                }

                else if (enemyNumber == 2)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool3.New();
                    captianControl1.SetInfo(transform.position, path2_1, path2_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool3.New();
                    captianControl2.SetInfo(transform.position, path2_2, path2_2End);
                    timeNextWave = 2f;
                }
                else if (enemyNumber == 3)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool3.New();
                    captianControl1.SetInfo(transform.position, path3_1, path3_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool3.New();
                    captianControl2.SetInfo(transform.position, path3_2, path3_2End);

                    R_CaptianControl captianControl3 = GameManager.Instance.captianPool3.New();
                    captianControl3.SetInfo(transform.position, path3_3, path3_3End);
                    timeNextWave = 2f;
                }
            }

            else if (enemyType == 34)
            {
                if (enemyNumber == 1)
                {
                    R_CaptianControl captianControl = GameManager.Instance.captianPool4.New();
                    captianControl.SetInfo(transform.position, path1, path1End);
                    timeNextWave = 2f;
                }
                else if (enemyNumber == 2)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool4.New();
                    captianControl1.SetInfo(transform.position, path2_1, path4_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool4.New();
                    captianControl2.SetInfo(transform.position, path2_2, path4_2End);
                    timeNextWave = 2f;
                }
                else if (enemyNumber == 3)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool4.New();
                    captianControl1.SetInfo(transform.position, path3_1, path3_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool4.New();
                    captianControl2.SetInfo(transform.position, path3_2, path3_2End);

                    R_CaptianControl captianControl3 = GameManager.Instance.captianPool4.New();
                    captianControl3.SetInfo(transform.position, path3_3, path3_3End);
                    timeNextWave = 2f;
                }
            }
            else if (enemyType == 35)
            {
                if (enemyNumber == 1)
                {
                    R_CaptianControl captianControl = GameManager.Instance.captianPool5.New();
                    captianControl.SetInfo(transform.position, path1, path1End);
                    timeNextWave = 2f;
                }

                else if (enemyNumber == 2)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool5.New();
                    captianControl1.SetInfo(transform.position, path2_1, path2_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool5.New();
                    captianControl2.SetInfo(transform.position, path2_2, path2_2End);
                    timeNextWave = 2f;
                }
                else if (enemyNumber == 3)
                {
                    R_CaptianControl captianControl1 = GameManager.Instance.captianPool5.New();
                    captianControl1.SetInfo(transform.position, path3_1, path3_1End);

                    R_CaptianControl captianControl2 = GameManager.Instance.captianPool5.New();
                    captianControl2.SetInfo(transform.position, path3_2, path3_2End);

                    R_CaptianControl captianControl3 = GameManager.Instance.captianPool5.New();
                    captianControl3.SetInfo(transform.position, path3_3, path3_3End);
                    timeNextWave = 2f;
                }
            }
            else if (enemyType == 21)
            {
                boss[0].SetActive(true);
            }
            else if (enemyType == 22)
            {
                boss[1].SetActive(true);
            }
            else if (enemyType == 23)
            {
                boss[2].SetActive(true);
            }
            else if (enemyType == 24)
            {
                boss[3].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Spawns one pooled regular enemy on lane index, configures its path, run time, position,
    /// strength and delay, then starts its tween.
    /// </summary>
    private void InstanceEnemy(int index)
    {
        // Kept as a string so it can be joined into the path name below.
        indexPath = index.ToString();
        EnemyControl eControl = GameManager.Instance.enemyPool.New();
        // A null from the pool skips this enemy silently, but the caller still advances delayTime
        // for the row.
        if (eControl != null)
        {
            //Chọn đường đi
            if (index == 0)
            {
                // Lane 0 names the path by type alone, e.g. type 10 gives "Path10"; other lanes
                // add a suffix, e.g. type 3 lane 2 gives "Path3-2".
                eControl.MoveObj.pathName = "Path" + pathType + "";

            }
            else
            {
                eControl.MoveObj.pathName = "Path" + pathType + "-" + indexPath + "";
            }

            //Chọn thời gian cho mỗi đường
            if (pathType == 2 || pathType == 3 || pathType == 4)
            {
                eControl.MoveObj.timeRun = 5f;
            }

            else if (pathType == 5 || pathType == 8 || pathType == 9 || pathType == 10 || pathType == 11)
            {
                eControl.MoveObj.timeRun = 4f;
            }

            else if (pathType == 12 || pathType == 13)
            {
                eControl.MoveObj.timeRun = 6f;
            }

            else if (pathType == 1 || pathType == 6 || pathType == 7 || pathType >= 14)
            {
                eControl.MoveObj.timeRun = 4;
            }

            // Re-rolled for every enemy spawned, so the last enemy of the wave decides the wait
            // before the next wave.
            timeNextWave = Random.Range(3.3f, 4f);
            // Spawn point is base plus lane: path type 3 has base 6, so lanes 1 to 3 read entries
            // 7, 8 and 9.
            eControl.transformH.position = PathGroup.instance.posPathList[indexPathList + index];
            eControl.transform.rotation = enemyList[0].transform.rotation;
            // Enemy types in the data are one-based while SetInfo gets a zero-based value, e.g.
            // type 3 is passed as 2.
            eControl.SetInfo(enemyType - 1, indexEnemy);
            eControl.MoveObj.timeDelay = delayTime;
            eControl.MoveObj.Tween();
        }
    }

    /// <summary>
    /// Calls itself again while the pool returns null, so it only returns once a non-null enemy
    /// comes out.
    /// </summary>
    EnemyControl CheckNullPooling()
    {
        EnemyControl eControl = null;
        eControl = GameManager.Instance.enemyPool.New();
        if (eControl == null)
        {
            return CheckNullPooling();
        }
        return eControl;
    }

    /// <summary>
    /// Maps path type to lane count: types 1, 5, 6 and 7 give 2 lanes, type 2 gives 4, types 3 and
    /// 4 give 3, type 0 gives 0, and any other value, including negatives and 8 and above, gives 1.
    /// </summary>
    private void CheckNumberPath()
    {
        if (pathType == 1 || pathType == 5 || pathType == 6 || pathType == 7)
        {
            pathOfWave = 2;
        }
        else if (pathType == 2)
        {
            pathOfWave = 4;
        }
        else if (pathType == 3 || pathType == 4)
        {
            pathOfWave = 3;
        }
        else if (pathType != 1 && pathType != 5 && pathType != 6 && pathType != 7 && pathType != 2 && pathType != 3 && pathType != 4 && pathType != 0)
        {
            pathOfWave = 1;
        }
        else if (pathType == 0)
        {
            pathOfWave = 0;
        }
    }

    /// <summary>
    /// Picks the base spawn index for the path type; the fixed cases leave room for each type's
    /// lanes, e.g. type 2 uses lanes 1 to 4 so the next type starts at 6.
    /// </summary>
    private void CheckIndexPathList()
    {
        switch (pathType)
        {
            case 1:
                indexPathList = 0;
                break;
            case 2:
                indexPathList = 2;
                break;
            case 3:
                indexPathList = 6;
                break;
            case 4:
                indexPathList = 9;
                break;
            case 5:
                indexPathList = 12;
                break;
            case 6:
                indexPathList = 14;
                break;
            case 7:
                indexPathList = 16;
                break;
        }
        // Types 8 to 23 are single-lane and get consecutive bases from 18, e.g. type 10 gives 18 +
        // 2 = 20; type 0 or 24 and up matches nothing and keeps the previous wave's value.
        int j = 0;
        for (int i = 8; i < 24; i++)
        {
            if (pathType == i)
            {
                indexPathList = 18 + j;
                break;
            }
            j++;
        }
    }

    void Update()
    {
        // Waves only run while the game is unpaused and never on level 1.
        if (!Constants.isGamePaused && Constants.currentLevel != 1)
        {
            timeNext += Time.deltaTime;
            // A new wave needs the timer to have run out, a wave still left in the list and no
            // more than 2 mini-bosses alive; timeNext is reset only when a wave starts.
            if (timeNext >= timeNextWave && wave < LoadJson.instance.pathList.Count && Constants.countMiniBoss <= 2)
            {
                wave++;
                CheckWave();
                timeNext = 0;
            }
            else if (wave >= LoadJson.instance.pathList.Count && Constants.countMiniBoss == 0 && Constants.countBoss == 0)
            {
                if (!GamePlayEventListener.instance.saveMePanel.activeInHierarchy && !isShowWin)
                {
                    StartCoroutine(WaitWin());
                    isShowWin = true;
                }
            }
        }
    }

    /// <summary>
    /// After 3 seconds hides the right-hand canvas, and after 3 more sets Constants.won; the wait
    /// object is shared between both yields.
    /// </summary>
    IEnumerator WaitWin()
    {
        yield return waitWin;
        GamePlayEventListener.instance.RightCanvas.SetActive(false);
        yield return waitWin;
        Constants.won = true;
    }
}
