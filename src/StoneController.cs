/*
 * Runs one falling rock enemy. SetInfo sets its health, score, scale and type from an index and a
 * difficulty factor, and Update moves it down, starts timed skill damage and handles its death.
 * Trigger callbacks subtract damage from projectiles, then refresh the HP bar and a red hit tint.
 * The onStayDmg flag is shared by the trigger-stay damage and the skill damage coroutines, so a
 * new timed damage chain starts only after the current one clears it. OnEnable and OnDisable keep
 * WaveManager's enemy count in step with active rocks.
 */
using System.Collections;
using UnityEngine;
using UnityToolbag;

public class StoneController : CacheBehaviour {
    public float speed;
    /// <summary>
    /// health is the maximum set by SetInfo; currentHP counts down from it, and the HP bar shows
    /// their ratio.
    /// </summary>
    public int health, currentHP;
    public int score;
    public Vector3 pos;
    public SpriteRenderer spriteRenderer;
    Color colorTakeDmg, colorCurrent;
    public GameObject hpBar;
    public Transform hpTrans;
    Vector3 hpScale;
    Vector3 sizeStone;
    WaitForSeconds waitReturnColor, waitStayDmg;
    /// <summary>
    /// Number of coins dropped on death, rolled on each enable.
    /// </summary>
    int randCoin;
    Vector3 textPos;
    /// <summary>
    /// Set while a timed damage coroutine runs, and cleared when it ends.
    /// </summary>
    bool onStayDmg;
    /// <summary>
    /// Set by SetInfo to 1, 2 or 3; only type 3 shakes the camera on death.
    /// </summary>
    int typeStone;

    void Awake() {
        // Waits are cached once so that repeated hits do not allocate new ones. The colours are
        // set before OnEnable, which restores colorCurrent.
        waitReturnColor = new WaitForSeconds(0.15f);
        waitStayDmg = new WaitForSeconds(0.3f);
        colorTakeDmg = new Color(255, 0, 0, 0.8f);
        colorCurrent = new Color(255, 255, 255, 1f);
    }
    void OnEnable() {
        if (WaveManager.instance != null) {
            WaveManager.instance.countEnemy++;
        }
        hpBar.SetActive(false);
        // Disabling stopped the coroutines that clear the gate and the hit tint, so a reused rock
        // clears both here.
        onStayDmg = false;
        spriteRenderer.color = colorCurrent;
        // The integer overload excludes the maximum, so a rock drops 3 to 7 coins.
        randCoin = Random.Range(3, 8);

    }
    void OnDisable() {
        if (WaveManager.instance != null) {
            WaveManager.instance.countEnemy--;
        }
    }
    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.CompareTag(ListTag.TAG_DANTA)) {
            SoundController.instance.PlaySoundEff();
            currentHP = currentHP - MyPlaneController.instance.att;
            SetHPBar();
            other.gameObject.SetActive(false);
            spriteRenderer.color = colorTakeDmg;
            SoundController.instance.PlaySoundEff();
            StartCoroutine(TurnOffAnim());
        }
        // Unlike the TAG_DANTA case, the colliding object is not deactivated here.
        if (other.gameObject.CompareTag(ListTag.TAG_DANTA2))
        { SoundController.instance.PlaySoundEff();
            // Whole-number division, so a dmgSupport of 10 gives 10 / 3 = 3 damage.
            currentHP = currentHP - Constants.dmgSupport/3;
            SetHPBar();
            spriteRenderer.color = colorTakeDmg;
            SoundController.instance.PlaySoundEff();
            StartCoroutine(TurnOffAnim());
        }


        // A rocket hit spawns its own explosion but does not tint the sprite.
        if (other.gameObject.CompareTag(ListTag.TAG_DAN5)) {
            SoundController.instance.PlaySoundEff();
            SoundController.instance.PlaySoundEff();
            currentHP -= Constants.dmgRocket;
            ExplosionControl explosionRock = GameManager.Instance.explosionFix2Pool.New();
            explosionRock.SetInfo(transformH.position);
            SetHPBar();
            other.gameObject.SetActive(false);

        }

    }
    /// <summary>
    /// Each tag deals damage on a timed tick while overlapping, not every physics frame. The first
    /// matching tag sets onStayDmg, so the later checks in the same call are skipped.
    /// </summary>
    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.CompareTag(ListTag.TAG_DAN3) && !onStayDmg) {
            StartCoroutine(StayDamage(60));
            onStayDmg = true;
        }
        if (other.gameObject.CompareTag(ListTag.TAG_BULLET9) && !onStayDmg)  {
            // BULLET9 subtracts the player's attack here and passes 0, so StayDamage only
            // refreshes the bar and effects. With att 20, that is 20 damage per 0.3 s tick.
            currentHP -= MyPlaneController.instance.att;
            StartCoroutine(StayDamage(0));
            onStayDmg = true;
        }
        if (other.gameObject.CompareTag(ListTag.TAG_DANTA26) && !onStayDmg) {
            currentHP -= 50;
            StartCoroutine(StayDamage(0));
            onStayDmg = true;
        }
    }

    /// <summary>
    /// Applies the damage, shows the explosion and tint, then waits 0.3 s before clearing onStayDmg
    /// so the next tick can start.
    /// </summary>
    IEnumerator StayDamage(int dmg) {
        currentHP = currentHP - dmg;
        SetHPBar();
        ExplosionControl explosion = GameManager.Instance.explosionE01Pool.New();
        explosion.SetInfo(transform.position);
        spriteRenderer.color = colorTakeDmg;
        StartCoroutine(TurnOffAnim());
        yield return waitStayDmg;
        onStayDmg = false;

    }

    void ShowText() {
        // Places the score text 0.5 units above the rock.
        textPos.Set(transform.position.x, transform.position.y + 0.5f, 0f);
        if (score > 0) {
            ShowScoreText scoreText = GameManager.Instance.scoreAddedPool.New();
            scoreText.SetInfo(score, textPos);
        }
    }
    IEnumerator TurnOffAnim() {
        yield return waitReturnColor;
        spriteRenderer.color = colorCurrent;
    }
    /// <summary>
    /// Indices 40, 41 and 42 read entries 21, 22 and 23 of the loaded lists. Any other index
    /// matches no case and leaves health, score, scale and type as they were. Casts truncate: a
    /// health entry of 100 with difficul 1.5 gives 150, and a score entry of 40 with difficul 1.5
    /// and x2Score 2 gives 120.
    /// </summary>
    public void SetInfo(int index, float difficul) {
        switch (index+1 ) {
            case 41:

                health = (int)(LoadJson.instance.healthList[21] * difficul);
                score = (int)(LoadJson.instance.scoreList[21] * difficul * VipController.instance.x2Score);
                sizeStone.Set(0.30f, 0.30f, 1f);
                typeStone = 1;

                break;
            case 42:

                health = (int)(LoadJson.instance.healthList[22] * difficul);
                score = (int)(LoadJson.instance.scoreList[22] * difficul * VipController.instance.x2Score);
                sizeStone.Set(0.45f, 0.45f, 1f);
                typeStone = 2;

                break;
            case 43:

                health = (int)(LoadJson.instance.healthList[23] * difficul);
                score = (int)(LoadJson.instance.scoreList[23] * difficul * VipController.instance.x2Score);
                sizeStone.Set(0.6f, 0.6f, 1f);
                typeStone = 3;

                break;
        }
        // currentHP equals health at this point, so SetHPBar leaves the bar hidden and sets its
        // width to full.
        currentHP = health;
        transformH.localScale = sizeStone;
        SetHPBar();
    }
    public void SetHPBar() {
        // The bar only appears once the rock has lost health.
        if (!hpBar.activeInHierarchy && currentHP < health) {
            hpBar.SetActive(true);
        }
        // Width is the remaining fraction; for example, 30 of 120 HP gives an x scale of 0.25.
        hpScale.Set((float)currentHP / health, hpTrans.localScale.y, 0f);
        hpTrans.localScale = hpScale;
    }

    /// <summary>
    /// Deals dmg only while the rock is below y = 4, then repeats every 0.5 s. The repeat checks
    /// SkillRankController's destroySkill even when Update started the chain from the level-1
    /// AISupportController branch. When that object is inactive, the chain ends and clears
    /// onStayDmg.
    /// </summary>
    IEnumerator StayDamageDarkBuster(int dmg)
    {
        if (transformH.position.y < 4)
        {
            currentHP = currentHP - dmg;
            SetHPBar();
            ExplosionControl explosion = GameManager.Instance.explosionE01Pool.New();
            explosion.SetInfo(transform.position);
            spriteRenderer.color = colorTakeDmg;
            StartCoroutine(TurnOffAnim());
        }
        yield return new WaitForSeconds(0.5f);
        if (SkillRankController.instance.destroySkill.activeInHierarchy)
        {
            StartCoroutine(StayDamageDarkBuster(SkillRankController.instance.dmgReceive*2));
        }
        else
        {
            onStayDmg = false;
        }

    }
    public void ActiveDmgByDarkBuster()
    {
        // With dmgReceive 15, each tick deals 30 damage.
        StartCoroutine(StayDamageDarkBuster(SkillRankController.instance.dmgReceive*2));
    }
    void Update() {
        // A paused game freezes movement, skill damage and death handling.
        if (!Constants.isGamePaused) {
            if ((int)Constants.currentLevel == 1)
            {
                if (AISupportController.instance != null)
                {
                    if (AISupportController.instance.skillDestroy.activeInHierarchy && !onStayDmg)
                    {
                        ActiveDmgByDarkBuster();
                        onStayDmg = true;
                    }
                }
            }
            else
            {
                if (SkillRankController.instance.destroySkill.activeInHierarchy && !onStayDmg)
                {
                    ActiveDmgByDarkBuster();
                    onStayDmg = true;
                }
            }

            // Falls speed units per second in world space.
            transformH.Translate(Vector3.down * speed * Time.deltaTime, Space.World);

            // A rock leaving the bottom is disabled without score or coins.
            if (transformH.position.y < -5f) {
                gameObject.SetActive(false);
            }
            // Zeroing HP sends the rock through the death branch in this same frame.
            if (GameManager.isDestroyAll)
            {
                currentHP = 0;
            }
            if (currentHP <= 0) {
                if (typeStone == 3)
                {
                    CamiAni.instance.StartShake();
                }
                ExplosionControl explosion = GameManager.Instance.explosionFix1Pool.New();
                explosion.SetInfo(transformH.position);
                for (int i = 0; i < randCoin; i++) {
                    CoinEffControl coinEffControl = GameManager.Instance.goldPool.New();
                    coinEffControl.SetInfo(transform.position);
                }
                Constants.AddScore(score);
                Constants.IncreaseHit();
                ShowText();
                // Deactivation triggers OnDisable, which lowers the wave's enemy count.
                gameObject.SetActive(false);
            }
        }
    }
}
