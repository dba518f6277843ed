using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// GamePlay's item buttons, on the right canvas that the end of the game hides. Each uses one
/// missile, support or shield while any is left (the counts that the end of the game saves), counts
/// the use for the item quests and acts at the item's level (Json/UpgradeItem): the missile fires its
/// number of shots, tagged Dan5; the support brings the crew, whose shots are tagged DanTa2, for its
/// duration; the shield guards the plane for its duration.
/// </summary>
public class ItemController : MonoBehaviour
{
    public Text txtRocket, txtSupport, txtShield;
    /// <summary>A shot, copied for each missile and for each of the crew's.</summary>
    public GameObject shot;
    public GameObject crew;
    public float timeShot = 1f, timeCrewFire = 0.5f;

    void Update()
    {
        txtRocket.text = Constants.totalRocketClick.ToString();
        txtSupport.text = Constants.totalSupportClick.ToString();
        txtShield.text = Constants.totalShieldClick.ToString();
    }

    public void RocketClick()
    {
        if (Use(Constants.totalRocketClick))
        {
            Constants.useRocket++;
            int number = LoadJsonUpgradeItem.instance.upgradeMissile.upgrade[Constants.levelMissile - 1].number;
            for (int i = 0; i < number; i++)
            {
                Fire(ListTag.TAG_DAN5, (i - (number - 1) / 2f) * 0.5f);
            }
        }
    }

    public void SupportClick()
    {
        if (Use(Constants.totalSupportClick))
        {
            Constants.useSupport++;
            StartCoroutine(Crew(LoadJsonUpgradeItem.instance.upgradeSupport.upgrade[Constants.levelSupport - 1].duration));
        }
    }

    public void ShieldClick()
    {
        if (Use(Constants.totalShieldClick))
        {
            Constants.useShield++;
            GamePlayEventListener.instance.SetValueShield();
            MyPlaneController.instance.totalShield = Constants.shield;
            StartCoroutine(Shield(LoadJsonUpgradeItem.instance.upgradeShield.upgrade[Constants.levelShield - 1].duration));
        }
    }

    /// <summary>Takes one of the item, if any is left.</summary>
    static bool Use(IntValue total)
    {
        if (total.Value <= 0)
        {
            return false;
        }
        total.Value--;
        return true;
    }

    /// <summary>A shot from the plane, x to its side, that flies up off the screen.</summary>
    void Fire(string tag, float x)
    {
        GameObject copy = Instantiate(shot, MyPlaneController.instance.transform.position + new Vector3(x, 0f, 0f), Quaternion.identity);
        copy.tag = tag;
        LeanTween.moveY(copy, 7f, timeShot);
        Destroy(copy, timeShot);
    }

    /// <summary>The crew flies on both sides of the plane, firing together, for the time.</summary>
    IEnumerator Crew(float time)
    {
        crew.SetActive(true);
        for (float t = 0f; t < time; t += timeCrewFire)
        {
            Fire(ListTag.TAG_DANTA2, -1f);
            Fire(ListTag.TAG_DANTA2, 1f);
            yield return new WaitForSeconds(timeCrewFire);
        }
        crew.SetActive(false);
    }

    IEnumerator Shield(float time)
    {
        MyPlaneController.instance.shield.SetActive(true);
        yield return new WaitForSeconds(time);
        MyPlaneController.instance.shield.SetActive(false);
    }
}
