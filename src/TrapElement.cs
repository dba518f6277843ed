/*
 * One trap node that takes damage from the player's projectiles, shows an HP bar and a brief hit
 * tint, and dies from Update. TrapController.SetInfoElement writes its stats before enabling it.
 * Trigger hits cut currentHP at once, and touching beams cut it every 0.3 s through StayDamage.
 * The first Update with currentHP at or below zero sets isDie, spawns an explosion, makes the
 * parent drop this node's lasers and deactivates the node.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrapElement : MonoBehaviour
{
    public GameObject hpObject;
    public Transform hpBar;
    public SpriteRenderer spriteObj;
    public bool isDie;
    public TrapController parent;
    public int health;
    public int score;
    public int attack;
    public int speed;
    Vector3 hpScale;
    public int currentHP;
    Color colorTakeDmg;
    Color colorCurrent;
    WaitForSeconds waitReturnColor;
    WaitForSeconds waitStayDmg;
    bool onStayDmg;
    Vector3 textPos;
    Collider2D target;
    Rigidbody2D body;
    private void Awake()
    {
        colorTakeDmg = new Color(255f, 255f, 0f, 0.8f);
        colorCurrent = new Color(255f, 255f, 255f, 1f);
        waitReturnColor = new WaitForSeconds(0.15f);
        waitStayDmg = new WaitForSeconds(0.3f);
    }

    private void OnEnable()
    {
        // Refills from health on every activation, so health must be set before the node is
        // enabled. Disabling stopped the coroutines that clear the gate and the hit tint, so a
        // reused node clears both here.
        currentHP = health;
        onStayDmg = false;
        spriteObj.color = colorCurrent;
        SetHPBar();
    }

    private void Update()
    {
        // Death is checked here rather than in each hit path, so every damage source is caught
        // within a frame; deactivation stops Update, so this runs once per life.
        if (currentHP <= 0)
        {
            isDie = true;
            ExplosionControl exp = GameManager.Instance.explosionFix1Pool.New();
            exp.SetInfo(transform.position);
            parent.CheckTrap();
            gameObject.SetActive(false);
        }
    }

    private void SetHPBar()
    {
        // The bar stays hidden until HP first drops below health and is not hidden again here; its
        // x scale is the share left, so 30 of 120 gives 0.25.
        if (!hpObject.activeInHierarchy)
        {
            if (currentHP < health)
                hpObject.SetActive(true);
        }
        hpScale.Set((float)currentHP / health, 1f, 1f);
        hpBar.transform.localScale = hpScale;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // The tag checks are separate ifs: DANTA takes the player's att and removes the bullet,
        // DANTA2 takes dmgSupport and leaves its projectile active, and DAN5 takes three times
        // dmgRocket with an explosion but no tint.
        if (other.gameObject.CompareTag(ListTag.TAG_DANTA))
        {
            
            SoundController.instance.PlaySoundEff();
            
            currentHP -= MyPlaneController.instance.att;
            SetHPBar();
            other.gameObject.SetActive(false);
            spriteObj.color = colorTakeDmg;
            StartCoroutine(TurnOffAnim());
        }
        if (other.gameObject.CompareTag(ListTag.TAG_DANTA2))
        {
            SoundController.instance.PlaySoundEff();
            currentHP -= Constants.dmgSupport;
            SetHPBar();
            spriteObj.color = colorTakeDmg;
            StartCoroutine(TurnOffAnim());
        }
        if (other.gameObject.CompareTag(ListTag.TAG_DAN5))
        {
            SoundController.instance.PlaySoundEff();
            currentHP -= Constants.dmgRocket * 3;
            ExplosionControl exp = GameManager.Instance.explosionFix2Pool.New();
            exp.SetInfo(transform.position);
            SetHPBar();
            other.gameObject.SetActive(false);
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // onStayDmg is one gate for all three tags, so overlapping beams deal a single tick per
        // 0.3 s. DAN3 deals 120 inside StayDamage, while BULLET9 and DANTA26 deal att or 50 here
        // and pass 0.
        if(other.gameObject.CompareTag(ListTag.TAG_DAN3) && !onStayDmg)
        {
            StartCoroutine(StayDamage(120));
            onStayDmg = true;
        }
        if (other.gameObject.CompareTag(ListTag.TAG_BULLET9) && !onStayDmg)
        {
            currentHP -= MyPlaneController.instance.att;
            StartCoroutine(StayDamage(0));
            onStayDmg = true;
        }
        if (other.gameObject.CompareTag(ListTag.TAG_DANTA26) && !onStayDmg)
        {
            currentHP -= 50;
            StartCoroutine(StayDamage(0));
            onStayDmg = true;
        }
    }

    IEnumerator StayDamage(int dmg)
    {
        // Everything before the yield runs as soon as the coroutine starts; disabling the node
        // stops the coroutine before onStayDmg clears.
        currentHP -= dmg;
        SetHPBar();
        ExplosionControl explosion = GameManager.Instance.explosionE01Pool.New();
        explosion.SetInfo(this.transform.position);
        spriteObj.color = colorTakeDmg;
        StartCoroutine(TurnOffAnim());
        yield return waitStayDmg;
        onStayDmg = false;
    }
    void ShowText()
    {
        textPos.Set(transform.position.x, transform.position.y + 0.5f, 0f);
        // The text sits 0.5 above the node and appears only for a positive score.
        if (score > 0)
        {
            ShowScoreText scr = GameManager.Instance.scoreAddedPool.New();
            scr.SetInfo(score, textPos);
        }
    }

    IEnumerator TurnOffAnim()
    {
        yield return waitReturnColor;
        spriteObj.color = colorCurrent;
    }
    void FindTarget()
    {
        Vector3 target_pos = new Vector3(transform.position.x + 0.5f, transform.position.y + 1.5f, transform.position.z);
        // Keeps the first collider on the GamePlay layer within 5 units of a point offset 0.5
        // right and 1.5 up, or null if none.
        target = Physics2D.OverlapCircle(target_pos, 5f, 1 << LayerMask.NameToLayer("GamePlay"));
    }
}
/// <summary>
/// Picks the exit height in TrapController.Awake and the laser wiring in CheckTrap.
/// </summary>
public enum TypeTrap
{
    TYPE1,
    TYPE2,
    TYPE3,
}
