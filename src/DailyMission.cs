using UnityEngine;

/// <summary>The daily quest panel: after a mission's reward is received its reward panel closes.</summary>
public class DailyMission : MonoBehaviour
{
    public static DailyMission instance;

    public GameObject missionReward;

    void Awake()
    {
        instance = this;
    }

    public void ClosePanelAfterReceived()
    {
        missionReward.SetActive(false);
    }
}
