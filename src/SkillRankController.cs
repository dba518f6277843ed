using System.Collections;
using UnityEngine;

/// <summary>
/// The rank skill of the plane ("Dark Buster"): once a game, a plane of rank 1 or more sets off
/// destroySkill for a few seconds, and every rock below the top of the screen takes twice dmgReceive
/// each half second while it lasts. dmgReceive grows with the plane's attack and rank.
/// </summary>
public class SkillRankController : MonoBehaviour
{
    public static SkillRankController instance;

    public GameObject destroySkill;
    public int dmgReceive;
    public float timeSkill = 3f;
    bool isUsed;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        dmgReceive = Constants.attackPlane * Constants.GetLevelRankPlane(Constants.currentPlane - 1) / 2;
    }

    public void ClickSkill()
    {
        if (!isUsed && dmgReceive > 0 && !Constants.isGamePaused)
        {
            isUsed = true;
            StartCoroutine(RunSkill());
        }
    }

    IEnumerator RunSkill()
    {
        destroySkill.SetActive(true);
        yield return new WaitForSeconds(timeSkill);
        destroySkill.SetActive(false);
    }
}
