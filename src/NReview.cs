/*
 * Rate-us prompt whose showing is gated by a call counter and a UTC deadline in ticks, both kept
 * in PlayerPrefs; it stops once isReview is saved. Picking stars enables the submit button, and
 * submitting four or five stars opens this app's store page. Test mode shows the prompt on every
 * call and never saves isReview from Submit.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class NReview : MonoBehaviour
{
    public Text t_submit;
    public List<Image> startList;
    public Sprite activeStar, disableStar;
    public GameObject mainPanel;
    public int counterShow;
    public int timerShow;
    private int rateCount;
    public GameObject btnRate;
    public static NReview Instance;
    public string gameId = string.Empty;
    public bool isTest = true;

    private void Awake()
    {
        Instance = this;

        // Seeds the deadline only on the first run, timerShow minutes from now.
        if (PlayerPrefsX.GetLong("timerShow", 0L) == 0)
        {
            PlayerPrefsX.SetLong("timerShow", DateTime.UtcNow.AddMinutes(timerShow).Ticks);
            print(DateTime.UtcNow.AddMinutes(timerShow).Ticks);
            print(DateTime.UtcNow.Ticks);
        }
    }

    // Use this for initialization
    void Start()
    {
        ShowRateUs();
        if (PlayerPrefsX.GetBool("isReview") && btnRate != null)
        {
            btnRate.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowRateUs()
    {
        print(PlayerPrefs.GetInt("counterShow"));
        if (!PlayerPrefsX.GetBool("isReview", false))
        {
            // Shows the prompt in test mode, after counterShow calls, or once the stored time has
            // passed. A showing sets the time timerShow minutes ahead again, as Awake does.
            if (isTest || PlayerPrefs.GetInt("counterShow", 0) >= counterShow || PlayerPrefsX.GetLong("timerShow", 0L) < DateTime.UtcNow.Ticks)
            {
                PlayerPrefs.SetInt("counterShow", 0);
                PlayerPrefsX.SetLong("timerShow", DateTime.UtcNow.AddMinutes(timerShow).Ticks);
                mainPanel.SetActive(true);
            }
            // The write reads a default of 1 while the check above reads a default of 0, so the
            // first call ever stores 2; after a showing it stores 1. With counterShow 3, the
            // prompt then shows again on the third call.
            PlayerPrefs.SetInt("counterShow", PlayerPrefs.GetInt("counterShow", 1) + 1);
        }        
    }

    /// <summary>
    /// StarCount must not exceed startList.Count; for example, 3 of 5 makes the first three stars
    /// active and the rest disabled.
    /// </summary>
    public void RateStar(int StarCount)
    {
        for (int i = 0; i < startList.Count; i++)
        {
            startList[i].sprite = disableStar;
        }
        for (int i = 0; i < StarCount; i++)
        {
            startList[i].sprite = activeStar;
        }
        rateCount = StarCount;
        SetSubmit();
    }

    public void Submit()
    {
        if (!isTest)
            PlayerPrefsX.SetBool("isReview", true);
        // Only four or five stars lead to the store; lower ratings just close the prompt.
        if (rateCount > 3)
        {
            if (PlayerPrefsX.GetBool("isReview") && btnRate != null)
            {
                btnRate.SetActive(false);
            }
            Application.OpenURL("market://details?id=" + Application.identifier);
        }
        Hide();
    }

    public void GoStore()
    {
        // Saves isReview whatever isTest is, so the prompt stays off afterwards and the rate
        // button is hidden.
        PlayerPrefsX.SetBool("isReview", true);
        if (PlayerPrefsX.GetBool("isReview") && btnRate != null)
        {
            btnRate.SetActive(false);
        }
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public void Hide()
    {
        mainPanel.SetActive(false);
    }
    string MyEscapeURL(string url)
    {
        // EscapeURL writes spaces as +, which this turns into %20.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void SetSubmit()
    {
        t_submit.GetComponent<Text>().color = new Color32(20, 163, 210, 255);
        t_submit.GetComponent<Button>().interactable = true;
    }
}
