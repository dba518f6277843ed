/*
 * Panel listing the top scores of one level. When Facebook is logged in, showing the panel or
 * logging in saves the current level score locally and posts it. It then fetches the level's top
 * list and rebuilds the JSON rows as NFriendPanelTop items in the scroll content. The panel slides
 * in from below to the position it had in Awake.
 */
using Facebook.MiniJSON;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NLeaderBoardTopPanel : MonoBehaviour
{
    public GameObject mainPanel;
    public GameObject facebookLogin;
    public GameObject panelHighScore;
    public GameObject contentScroll;
    public GameObject prefabItem;
    private Vector3 oldPos;

    public List<GameObject> levelScoreList = new List<GameObject>();
    public int level;
    public static NLeaderBoardTopPanel Instance;

    private void Awake()
    {
        Instance = this;
        // Captured once, so each Show tweens back to the same resting position.
        oldPos = mainPanel.gameObject.transform.localPosition;
    }

    public void Show(int level)
    {
        this.level = level;
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            facebookLogin.SetActive(false);
            SetTop();
        }
        mainPanel.SetActive(true);
        // Starts 1000 units below its current spot, then eases back to oldPos over 0.5 s after a
        // 0.5 s delay.
        mainPanel.gameObject.transform.localPosition = new Vector2(mainPanel.gameObject.transform.localPosition.x, mainPanel.gameObject.transform.localPosition.y - 1000);
        LeanTween.moveLocal(mainPanel, oldPos, 0.5f).setEaseInOutBack().setDelay(0.5f);
    }

    public void Hide()
    {
        mainPanel.SetActive(false);
    }

    void SetUI()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            facebookLogin.SetActive(false);
            SetTop();
        }
    }

    public void FacebookLogin()
    {
        if (!PlayerPrefsX.GetBool("isFristLogin", false))
        {
            PlayerPrefsX.SetBool("isFristLogin", true);
        }
        NFacebook.Instance.Login(SetTopOnLogin);
    }

    public void SetSaveAndDataBase()
    {

        //Post Database
        int hightScore = PlayerPrefs.GetInt("NStage" + NProfileManager.currentLevel, 0);
        // Example: a stored best of 120 and a current score of 150 add 30 to the running total and
        // store 150. A current score of 120 or less adds nothing and writes the old best back.
        if (NProfileManager.currentScoreLevel > PlayerPrefs.GetInt("NStage" + NProfileManager.currentLevel))
        {
            NProfileManager.Instance.SaveScore(NProfileManager.currentScoreLevel - hightScore);
            hightScore = NProfileManager.currentScoreLevel;
        }
        PlayerPrefs.SetInt("NStage" + NProfileManager.currentLevel, hightScore);
        // Level 0 skips the level post and fetches the list directly; other levels fetch only in
        // the post's callback.
        if (NProfileManager.currentLevel != 0)
        {
            NDatabase.Instance.PostScoreLevel(NProfileManager.currentLevel, NProfileManager.currentScoreLevel, GetData);
        }
        else
        {
            GetData();
        }
        NDatabase.Instance.PostData(null);

    }

    void SetTopOnLogin()
    {
        SetSaveAndDataBase();
        facebookLogin.SetActive(false);
        panelHighScore.SetActive(true);
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            GetData();
        }
    }

    void SetTop()
    {
        SetSaveAndDataBase();
        facebookLogin.SetActive(false);
        panelHighScore.SetActive(true);
    }

    void GetData()
    {
        NDatabase.Instance.GetLevelTopScore(level, GetLevelTopScore);
    }

    void GetLevelTopScore(string listDatalevelScore)
    {
        // Old rows are destroyed first so that repeated fetches do not stack duplicates.
        levelScoreList.ForEach(i =>
        {
            Destroy(i);
        });
        levelScoreList.Clear();
        CreateListLevelScore(listDatalevelScore);
        NDatabaseWaiting.Instance.HideWaiting();
        NWaiting.Instance.HideWaiting();
    }

    public void CreateListLevelScore(string listDataLevelScore)
    {
        // Expects a JSON array of objects with name, score, avatar and facebookID; anything else
        // gives null here and adds no rows.
        var escoreData = Json.Deserialize(listDataLevelScore) as List<object>;

        if (escoreData == null) { return; }

        for (int i = 0; i < escoreData.Count; i++)
        {
            var scoreData = escoreData[i] as Dictionary<string, object>;
            GameObject go = Instantiate(prefabItem, contentScroll.transform);
            levelScoreList.Add(go);
            go.transform.localScale = Vector3.one;

            NFriendPanelTop fr = go.GetComponent<NFriendPanelTop>();
            // Each key must be present and score must parse as an integer, or this throws.
            fr.SetData(scoreData["name"].ToString(), int.Parse(scoreData["score"].ToString()), scoreData["avatar"].ToString());
            // The player's own row, matched by Facebook id, gets a green outline.
            if (string.Equals(scoreData["facebookID"] as string, NProfileManager.id))
            {
                fr.outline.color = new Color32(109, 255, 98, 255);

            }
        }
    }

    void Update()
    {
    }
}
