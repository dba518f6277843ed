using System.Collections;
using UnityEngine;
using UnityToolbag;

/// <summary>
/// Pooled enemy plane that WaveEndless sends along a path through its MoveObj. It counts as one of
/// the level's enemies, takes the same hits as the rocks and, at 0 HP, explodes with coins, score
/// and a floating score text. It goes back to its pool when deactivated: at death or below the
/// screen.
/// </summary>
public class EnemyControl : CacheBehaviour
{
    public int health, currentHP;
    public int score;
    public int attack;
    public SpriteRenderer spriteRenderer;
    public GameObject hpBar;
    public Transform hpTrans;

    MoveObj moveObj;
    Color colorTakeDmg, colorCurrent;
    Vector3 hpScale;
    Vector3 textPos;
    int randCoin;
    bool onStayDmg;
    protected bool isDie;

    /// <summary>The path mover, made at first use so a pooled copy never shares its prefab's.</summary>
    public MoveObj MoveObj
    {
        get
        {
            if (moveObj == null)
            {
                moveObj = new MoveObj(this);
            }
            return moveObj;
        }
    }

    protected virtual void Awake()
    {
        colorTakeDmg = new Color(255, 0, 0, 0.8f);
        colorCurrent = new Color(255, 255, 255, 1f);
    }

    protected virtual void OnEnable()
    {
        isDie = false;
        onStayDmg = false;
        if (WaveManager.instance != null)
        {
            WaveManager.instance.countEnemy++;
        }
        hpBar.SetActive(false);
        randCoin = Random.Range(3, 8);
    }

    protected virtual void OnDisable()
    {
        iTween.Stop(gameObject);
        if (WaveManager.instance != null)
        {
            WaveManager.instance.countEnemy--;
        }
        if (GameManager.Instance != null)
        {
            Store();
        }
    }

    /// <summary>Puts this enemy back in the pool it came from.</summary>
    protected virtual void Store()
    {
        GameManager.Instance.enemyPool.Store(this);
    }

    /// <summary>
    /// Enemy type index (0-based) into the level's health and score lists and the enemy details,
    /// times the level's difficulty; the score doubles for a VIP. Counts the enemy for the level's
    /// "with enemy" quest, then activates it.
    /// </summary>
    public void SetInfo(int index, float difficul)
    {
        health = (int)(LoadJson.instance.healthList[index] * difficul);
        score = (int)(LoadJson.instance.scoreList[index] * difficul * VipController.instance.x2Score);
        attack = (int)(LoadJson.instance.enemyDetail.enemy[index].attack * difficul);
        currentHP = health;
        Constants.currentTotalEnemy++;
        gameObject.SetActive(true);
        SetHPBar();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(ListTag.TAG_DANTA))
        {
            SoundController.instance.PlaySoundEff();
            TakeDamage(MyPlaneController.instance.att);
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.CompareTag(ListTag.TAG_DANTA2))
        {
            SoundController.instance.PlaySoundEff();
            TakeDamage(Constants.dmgSupport);
        }
        if (other.gameObject.CompareTag(ListTag.TAG_DAN5))
        {
            SoundController.instance.PlaySoundEff();
            ExplosionControl explosion = GameManager.Instance.explosionFix2Pool.New();
            explosion.SetInfo(transformH.position);
            TakeDamage(Constants.dmgRocket);
            other.gameObject.SetActive(false);
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(ListTag.TAG_DAN3) && !onStayDmg)
        {
            StartCoroutine(StayDamage(60));
        }
        if (other.gameObject.CompareTag(ListTag.TAG_BULLET9) && !onStayDmg)
        {
            StartCoroutine(StayDamage(MyPlaneController.instance.att));
        }
        if (other.gameObject.CompareTag(ListTag.TAG_DANTA26) && !onStayDmg)
        {
            StartCoroutine(StayDamage(50));
        }
    }

    IEnumerator StayDamage(int dmg)
    {
        onStayDmg = true;
        ExplosionControl explosion = GameManager.Instance.explosionE01Pool.New();
        explosion.SetInfo(transformH.position);
        TakeDamage(dmg);
        yield return new WaitForSeconds(0.3f);
        onStayDmg = false;
    }

    void TakeDamage(int dmg)
    {
        currentHP -= dmg;
        SetHPBar();
        spriteRenderer.color = colorTakeDmg;
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(TurnOffAnim());
        }
    }

    IEnumerator TurnOffAnim()
    {
        yield return new WaitForSeconds(0.15f);
        spriteRenderer.color = colorCurrent;
    }

    void SetHPBar()
    {
        if (!hpBar.activeInHierarchy && currentHP < health)
        {
            hpBar.SetActive(true);
        }
        hpScale.Set(Mathf.Max(0, currentHP) / (float)health, hpTrans.localScale.y, 0f);
        hpTrans.localScale = hpScale;
    }

    protected virtual void Update()
    {
        if (Constants.isGamePaused)
        {
            return;
        }
        if (transformH.position.y < -6f)
        {
            gameObject.SetActive(false);
        }
        if (currentHP <= 0 && !isDie)
        {
            Die();
        }
    }

    /// <summary>The death of every enemy: explosion, coins, score, hit count, score text.</summary>
    protected virtual void Die()
    {
        isDie = true;
        ExplosionControl explosion = GameManager.Instance.explosionFix1Pool.New();
        explosion.SetInfo(transformH.position);
        for (int i = 0; i < randCoin; i++)
        {
            CoinEffControl coinEffControl = GameManager.Instance.goldPool.New();
            coinEffControl.SetInfo(transformH.position);
        }
        Constants.AddScore(score);
        Constants.IncreaseHit();
        textPos.Set(transformH.position.x, transformH.position.y + 0.5f, 0f);
        if (score > 0)
        {
            ShowScoreText scoreText = GameManager.Instance.scoreAddedPool.New();
            scoreText.SetInfo(score, textPos);
        }
        gameObject.SetActive(false);
    }
}
