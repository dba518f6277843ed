using UnityEngine.UI;
using UnityEngine;

/// <summary>The rank panel: the current plane's rank and the cards it has and needs for the next.</summary>
public class UpgradeRankController : MonoBehaviour
{
    public static UpgradeRankController instance;

    public Text txtRank;
    public Text txtCard;

    void Awake()
    {
        instance = this;
    }

    public void SetInfo()
    {
        int plane = Constants.currentPlane - 1;
        int rank = Constants.GetLevelRankPlane(plane);
        int need = LoadJsonUpgrade.instance.GetCardRequireByPlane(Mathf.Min(rank + 1, 4));
        txtRank.text = "RANK " + (rank + 1);
        txtCard.text = string.Format("{0}/{1}", Constants.GetCardCollectPlane(plane), need);
    }
}
