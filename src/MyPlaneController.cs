using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's plane in GamePlay: the attack, energy and level that fight set for the chosen
/// plane, the shield, and its guns (CheckBullet). Enemies and their bullets take energy, the shield
/// first while it is up; when the energy runs out the plane explodes and the save-me panel opens
/// (online, the match's dark panel instead).
/// </summary>
public class MyPlaneController : MonoBehaviour
{
    public static MyPlaneController instance;

    /// <summary>A crash into an enemy, a rock or a trap.</summary>
    public const string TAG_ENEMY = "Enemy";
    /// <summary>An enemy's bullet.</summary>
    public const string TAG_DANDICH = "DanDich";

    public int att;
    public float energy, totalEnergy;
    public int totalShield;
    public int level;
    public bool onStayDmg;
    public GameObject shield;
    public CircleCollider2D colliderPlayer;
    public Image energyBar;
    /// <summary>The guns of the twelve planes; the current plane's fires.</summary>
    public GameObject[] bullets;
    /// <summary>The energy a crash takes; an enemy bullet takes the attack of the level's first enemy.</summary>
    public int dmgCrash = 100;

    void Awake()
    {
        instance = this;
        att = Constants.attackPlane;
        totalEnergy = Constants.energyPlane;
        energy = totalEnergy;
        level = Constants.GetLevelPlane(Constants.currentPlane - 1);
    }

    void Start()
    {
        CheckBullet();
        UpdateEnergy(0);
    }

    /// <summary>Fires the current plane's gun and no other.</summary>
    public void CheckBullet()
    {
        for (int i = 0; i < bullets.Length; i++)
        {
            bullets[i].SetActive(i == Constants.currentPlane - 1);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(TAG_DANDICH))
        {
            other.gameObject.SetActive(false);
            TakeDamage(LoadJson.instance.enemyDetail.enemy[0].attack);
        }
        if (other.gameObject.CompareTag(TAG_ENEMY) && !onStayDmg)
        {
            StartCoroutine(StayDamage());
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(TAG_ENEMY) && !onStayDmg)
        {
            StartCoroutine(StayDamage());
        }
    }

    /// <summary>A crash hurts once, then again each second the plane stays in it.</summary>
    IEnumerator StayDamage()
    {
        onStayDmg = true;
        TakeDamage(dmgCrash);
        CamiAni.instance.StartShake();
        yield return new WaitForSeconds(1f);
        onStayDmg = false;
    }

    void TakeDamage(int dmg)
    {
        if (Constants.isGamePaused || energy <= 0)
        {
            return;
        }
        if (shield.activeInHierarchy)
        {
            totalShield -= dmg;
            if (totalShield <= 0)
            {
                shield.SetActive(false);
            }
            return;
        }
        UpdateEnergy(dmg);
    }

    /// <summary>
    /// Takes dmg from the energy (a negative dmg gives it back, never above the full energy) and
    /// shows what is left; at 0 the plane is lost.
    /// </summary>
    public void UpdateEnergy(float dmg)
    {
        energy = Mathf.Clamp(energy - dmg, 0f, totalEnergy);
        energyBar.fillAmount = totalEnergy > 0 ? energy / totalEnergy : 0f;
        if (energy <= 0 && dmg > 0 && gameObject.activeInHierarchy)
        {
            Die();
        }
    }

    void Die()
    {
        ExplosionControl explosion = GameManager.Instance.explosionFix1Pool.New();
        explosion.SetInfo(transform.position);
        CamiAni.instance.StartShake();
        gameObject.SetActive(false);
        if (Constants.isplayonline.Value == 1)
        {
            // Online, a lost plane is out of the match, which goes on to its end.
            PlayonlineControl.Instance.showPanelDark();
            return;
        }
        GamePlayEventListener.instance.ShowSaveMe();
    }
}
