/*
 * Builds the pools that GamePlay objects are taken from with New and returned to with Store, as
 * EnemyControl and ExplosionControl do. Every pool is created in Awake from its prefab and this
 * object's transform, so scripts must not use a pool before this Awake has run.
 */
using UnityEngine;

/// <summary>
/// The GamePlay scene's pools of enemies, effects and texts, each made from its prefab, and the
/// flag that sends every rock through its death at once.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. EnemyControl and ExplosionControl check it for null in OnDisable before
    /// storing themselves.
    /// </summary>
    public static GameManager Instance;

    /// <summary>While set, every rock on screen dies (and pays out) on its next frame.</summary>
    public static bool isDestroyAll;

    public GameObject enemy, stone;
    public GameObject subBoss1, subBoss2;
    public GameObject captian1, captian2, captian3, captian4, captian5;
    public GameObject explosionFix1, explosionFix2, explosionE01;
    public GameObject scoreAdded, gold, noti;
    public GameObject core1, core2, core3;

    public Pool<EnemyControl> enemyPool;
    public Pool<StoneController> stonePool;
    public Pool<NPCMain1Controll> subBoss1Pool, subBoss2Pool;
    public Pool<R_CaptianControl> captianPool1, captianPool2, captianPool3, captianPool4, captianPool5;
    /// <summary>
    /// Each prefab gets its own pool even when the type is shared, so a pooled object must go back
    /// to the pool of its own prefab, as ExplosionControl picks one by typeExplosion.
    /// </summary>
    public Pool<ExplosionControl> explosionFix1Pool, explosionFix2Pool, explosionE01Pool;
    public Pool<ShowScoreText> scoreAddedPool;
    public Pool<CoinEffControl> goldPool;
    public Pool<TestEffText> NotiPool;
    public Pool<CoreController> corePool1, corePool2, corePool3;

    void Awake()
    {
        Instance = this;
        // Static fields outlive a scene. A flag left set by an earlier game would kill every rock
        // as soon as the level starts.
        isDestroyAll = false;
        enemyPool = new Pool<EnemyControl>(enemy, transform);
        stonePool = new Pool<StoneController>(stone, transform);
        subBoss1Pool = new Pool<NPCMain1Controll>(subBoss1, transform);
        subBoss2Pool = new Pool<NPCMain1Controll>(subBoss2, transform);
        captianPool1 = new Pool<R_CaptianControl>(captian1, transform);
        captianPool2 = new Pool<R_CaptianControl>(captian2, transform);
        captianPool3 = new Pool<R_CaptianControl>(captian3, transform);
        captianPool4 = new Pool<R_CaptianControl>(captian4, transform);
        captianPool5 = new Pool<R_CaptianControl>(captian5, transform);
        explosionFix1Pool = new Pool<ExplosionControl>(explosionFix1, transform);
        explosionFix2Pool = new Pool<ExplosionControl>(explosionFix2, transform);
        explosionE01Pool = new Pool<ExplosionControl>(explosionE01, transform);
        scoreAddedPool = new Pool<ShowScoreText>(scoreAdded, transform);
        goldPool = new Pool<CoinEffControl>(gold, transform);
        NotiPool = new Pool<TestEffText>(noti, transform);
        corePool1 = new Pool<CoreController>(core1, transform);
        corePool2 = new Pool<CoreController>(core2, transform);
        corePool3 = new Pool<CoreController>(core3, transform);
    }
}
