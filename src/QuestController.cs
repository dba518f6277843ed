/*
 * Shows the current level's quests in the HUD, runs a short intro sequence, and records finished
 * quests with their rewards. Awake takes the shared quest list from LoadJsonQuest and fills one
 * line and one text per quest. Gameplay code calls SaveQuest with a quest id and a detail string.
 * SaveQuest tests the matching condition against counters in Constants and hands passing quests to
 * Save. Save grants the reward and writes progress and a claim flag to PlayerPrefs, keyed by level
 * and id.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ALLATRO.Sdk.Services.Ads;

public class QuestController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened controller is the one other code reaches.
    /// </summary>
    public static QuestController instance;

    public GameObject lineTextQuest;
    public Text[] textQuest;
    public GameObject[] line;
    /// <summary>
    /// Stays null if LoadJsonQuest.instance was missing in Awake, and SaveQuest and Save index it
    /// without a check.
    /// </summary>
    QuestList quest;
    public GameObject ready;
    /// <summary>
    /// Counts star rewards claimed through this instance only; gold and crystal are persisted at
    /// once instead.
    /// </summary>
    public int starReceived = 0;

    void Awake()
    {
        instance = this;

        if (LoadJsonQuest.instance != null)
        {
            quest = LoadJsonQuest.instance.quest;

            // A first entry named "None" marks a level without quests, so one fallback line is
            // shown. Either branch needs at least one entry, and line and textQuest must be as
            // long as listQuest.
            if(quest.listQuest[0].name != "None")
            {
                for(int i = 0; i < quest.listQuest.Count; i++)
                {
                    line[i].SetActive(true);
                    textQuest[i].gameObject.SetActive(true);

                    // Quest ids are 1-based, hence i + 1; a quest with progress 2 and require 5
                    // reads "name (2/5)".
                    textQuest[i].text = quest.listQuest[i].name + " (" + Constants.GetProgressLevel(i + 1) + "/" + quest.listQuest[i].require + ")";
                }
            }
            else
            {
                line[0].SetActive(true);
                textQuest[0].gameObject.SetActive(true);
                textQuest[0].text = "Conquer the Galaxy!";
            }
        }
    }

    /// <summary>
    /// On LEVEL1, ready shows at once; on other levels it shows 3 s in, and the top canvas appears
    /// 2 s later.
    /// </summary>
    IEnumerator Start()
    {
        if(Constants.currentLevel == LEVEL_TYPE.LEVEL1)
        {
            ready.SetActive(true);
        }

        yield return new WaitForSeconds(2f);
        lineTextQuest.SetActive(true);
        yield return new WaitForSeconds(1f);
        if(Constants.currentLevel != LEVEL_TYPE.LEVEL1)
        {
            ready.SetActive(true);
            yield return new WaitForSeconds(2f);

            GamePlayEventListener.instance.TopCanvas.SetActive(true);
            // The countdown starts only in online play and only on levels other than LEVEL1.
            if (Constants.isplayonline.Value == 1)
            {
                PlayonlineControl.Instance.startCountTime();
            }
        }
    }

    /// <summary>
    /// Takes a 1-based id. The ClaimQuest flag makes this pay out at most once per level and quest
    /// across sessions, and progress is set to require so the HUD reads full.
    /// </summary>
    void Save(int id)
    {
        if (PlayerPrefs.GetInt("ClaimQuest" + Constants.currentLevel.ToString() + "-" + id.ToString(), 0) == 0)
        {
            PlayerPrefs.SetInt("ProgressLevel" + Constants.currentLevel.ToString() + "-" + id.ToString(), quest.listQuest[id - 1].require);

            // The three reward checks are separate, and a rewardInfo that matches none of them
            // still sets progress and the claim flag.
            if (quest.listQuest[id - 1].rewardInfo == "star")
            {
                starReceived++;
            }

            if (quest.listQuest[id - 1].rewardInfo == "gold")
            {
                Constants.AddCoin(quest.listQuest[id - 1].reward);
                Constants.SaveCoin();
                Debug.Log("gold:" + Constants.GetGold());
            }

            if (quest.listQuest[id - 1].rewardInfo == "crystal")
            {
                Constants.AddCrystal(quest.listQuest[id - 1].reward);
                Constants.SaveCrystal();
                Debug.Log("crystal:" + Constants.GetCrystal());
            }

            // Setting the flag last means a later call for the same id skips the whole block.
            PlayerPrefs.SetInt("ClaimQuest" + Constants.currentLevel.ToString() + "-" + id.ToString(), 1);
        }
    }

    /// <summary>
    /// Each test below stands alone and compares the exact detail string, so a detail that matches
    /// none of them does nothing. "with" counters must reach the quest's require, and "without"
    /// counters must be zero.
    /// </summary>
    public void SaveQuest(int id, string detail)
    {
        if (detail == "tutorial")
        {
            Save(id);
        }

        if ((detail == "with save me") && (Constants.countSaveMe >= quest.listQuest[id - 1].require))
        {
            Save(id);
        }

        if ((detail == "without save me") && (Constants.countSaveMe == 0))
        {
            Save(id);
        }

        if ((detail == "with nuke bomb") && (Constants.useNukeBomb >= quest.listQuest[id - 1].require))
        {
            Save(id);
        }

        if ((detail == "with missile") && (Constants.useRocket >= quest.listQuest[id - 1].require))
        {
            Save(id);
        }

        if ((detail == "with support") && (Constants.useSupport >= quest.listQuest[id - 1].require))
        {
            Save(id);
        }

        if ((detail == "with shield") && (Constants.useShield >= quest.listQuest[id - 1].require))
        {
            Save(id);
        }

        if ((detail == "without nuke bomb") && (Constants.useNukeBomb == 0))
        {
            Save(id);
        }

        if ((detail == "without support") && (Constants.useSupport == 0))
        {
            Save(id);
        }

        if ((detail == "without shield") && (Constants.useShield == 0))
        {
            Save(id);
        }

        if ((detail == "without missile") && (Constants.useRocket == 0))
        {
            Save(id);
        }

        if(detail == "with HP")
        {
            // The HP share is compared against the quest's index threshold rather than against
            // require.
            var currentHP = MyPlaneController.instance.energy / Constants.energyPlane;
            if (currentHP >= quest.listQuest[id - 1].index)
            {
                Save(id);
            }
        }

        if (detail == "with enemy")
        {
            // The cast gives a fractional ratio, so 45 hits out of 60 enemies is 0.75. With zero
            // enemies the float division gives infinity when hits are above zero, which passes,
            // and NaN when hits are zero, which fails.
            var currentEnemy = (float)Constants.totalHit / Constants.currentTotalEnemy;
            if (currentEnemy >= quest.listQuest[id - 1].index)
            {
                Save(id);
            }
        }

        // Each plane-named detail passes only while that plane is equipped, from PLANE_2 through
        // PLANE_10.
        if ((detail == "with redhorn") && Constants.currentPlane == PLANE.PLANE_2)
        {
            Save(id);
        }

        if ((detail == "with sharpblade") && Constants.currentPlane == PLANE.PLANE_3)
        {
            Save(id);
        }

        if ((detail == "with nightcrawler") && Constants.currentPlane == PLANE.PLANE_4)
        {
            Save(id);
        }

        if ((detail == "with nightmare") && Constants.currentPlane == PLANE.PLANE_5)
        {
            Save(id);
        }

        if ((detail == "with thunderstorm") && Constants.currentPlane == PLANE.PLANE_6)
        {
            Save(id);
        }

        if ((detail == "with evilwings") && Constants.currentPlane == PLANE.PLANE_7)
        {
            Save(id);
        }

        if ((detail == "with starfall") && Constants.currentPlane == PLANE.PLANE_8)
        {
            Save(id);
        }

        if ((detail == "with anglewings") && Constants.currentPlane == PLANE.PLANE_9)
        {
            Save(id);
        }

        if ((detail == "with deathwings") && Constants.currentPlane == PLANE.PLANE_10)
        {
            Save(id);
        }
    }
}
