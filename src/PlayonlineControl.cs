/*
 * Runs the HUD of a timed online match. In online mode, Start moves the score, hit1, hit2 and
 * pause widgets onto the layout slots under pos4online and builds one horizontal item per player
 * from OnlineManager. After startCountTime stamps the clocks, Update calls countTime every frame.
 * Each whole second, countTime records the local score, replays each other player's recorded
 * scores and marks players dead, then re-sorts and refreshes the row. It also counts the match
 * timer down. The match ends through showRe on timeout or when too few players remain alive, and
 * showPanelDark reports the local player's death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using ALLATRO.Sdk.Services.Ads;
using com.miralio.sdkminigame;
using Newtonsoft.Json;
public class PlayonlineControl : MonoBehaviour
{

    /// <summary>
    /// The player list the row was last built from; updateList refreshes items in this list's
    /// order.
    /// </summary>
    public List<PlayerModel> listOther { get; set; }
    public RectTransform btpause;
    public GameObject ponline;
    public RectTransform poffline;
    public Text hit1;
    public Text hit2;
    public Text tscores;
    public Text tTime;
    public RectTransform prefabItem;
    public RectTransform container;
    public RectTransform pos4online;
    public ResultOnlineControl result;
    public GameObject pndark;
    /// <summary>
    /// Row items in the same order as listOther; updateList finds items here by position.
    /// </summary>
    public List<RectTransform> listuiitem { get; set; }
    /// <summary>
    /// Running x offset for the next item; each addItem advances it by wItem.
    /// </summary>
    private float posXcurr;
    /// <summary>
    /// True from startCountTime until showRe; it gates countTime, Update and showRe.
    /// </summary>
    private bool isStart;
    /// <summary>
    /// Set once the recorded scores have been posted, so a match posts them at most once;
    /// startCountTime clears it.
    /// </summary>
    private bool ispostdata;
    public static PlayonlineControl Instance { get; set; }

    public string Anim1;
    public string Anim2;
    public SkeletonAnimation skeletonAnim;

    /// <summary>
    /// Width given to every item; with 4 players the container becomes 400 wide.
    /// </summary>
    float wItem = 100f;
    /// <summary>
    /// -1 means not yet measured; addItem measures the parent's width once and only logs it.
    /// </summary>
    float wWindow = -1f;

    /// <summary>
    /// Players known dead this match: others are counted in countTime and the local player in
    /// showPanelDark. Compared with the player count to end the match early.
    /// </summary>
    int countPlayerDie;

    /// <summary>
    /// While true, countTime appends the local score every second; it turns false after the call in
    /// which the local player is found dead.
    /// </summary>
    private bool isAddScore;
    void Awake()
    {
        Instance = this;
        isStart = false;
        ispostdata = false;
        listuiitem = new List<RectTransform>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Each pos4online child is a layout template: children 0 to 3 go to tscores, hit2, hit1
        // and btpause in that order, so the templates must keep that child order.
        if(Constants.isplayonline.Value == 1)
        {
            tscores.rectTransform.anchorMin = pos4online.GetChild(0).GetComponent<RectTransform>().anchorMin;
            tscores.rectTransform.anchorMax = pos4online.GetChild(0).GetComponent<RectTransform>().anchorMax;
            tscores.rectTransform.anchoredPosition = pos4online.GetChild(0).GetComponent<RectTransform>().anchoredPosition;
            tscores.rectTransform.sizeDelta = pos4online.GetChild(0).GetComponent<RectTransform>().sizeDelta;

            hit2.rectTransform.anchorMin = pos4online.GetChild(1).GetComponent<RectTransform>().anchorMin;
            hit2.rectTransform.anchorMax = pos4online.GetChild(1).GetComponent<RectTransform>().anchorMax;
            hit2.rectTransform.anchoredPosition = pos4online.GetChild(1).GetComponent<RectTransform>().anchoredPosition;
            hit2.rectTransform.sizeDelta = pos4online.GetChild(1).GetComponent<RectTransform>().sizeDelta;

            hit1.rectTransform.anchorMin = pos4online.GetChild(2).GetComponent<RectTransform>().anchorMin;
            hit1.rectTransform.anchorMax = pos4online.GetChild(2).GetComponent<RectTransform>().anchorMax;
            hit1.rectTransform.anchoredPosition = pos4online.GetChild(2).GetComponent<RectTransform>().anchoredPosition;
            hit1.rectTransform.sizeDelta = pos4online.GetChild(2).GetComponent<RectTransform>().sizeDelta;

            btpause.anchorMin = pos4online.GetChild(3).GetComponent<RectTransform>().anchorMin;
            btpause.anchorMax = pos4online.GetChild(3).GetComponent<RectTransform>().anchorMax;
            btpause.anchoredPosition = pos4online.GetChild(3).GetComponent<RectTransform>().anchoredPosition;
            btpause.sizeDelta = pos4online.GetChild(3).GetComponent<RectTransform>().sizeDelta;

            hit1.alignment = TextAnchor.MiddleLeft;
            hit2.alignment = TextAnchor.MiddleLeft;
            tscores.alignment = TextAnchor.MiddleLeft;

            // The row is built here, but the match clock only runs once startCountTime is called.
            initWithData( OnlineManager.getInstance().listplayers);
            autoplay();
        }
        else
        {
            ponline.SetActive(false);
        }
        countPlayerDie = 0;
        // The template parent is hidden in both modes, after its children's geometry has been
        // copied.
        pos4online.gameObject.SetActive(false);
    }

    public void initWithData(List<PlayerModel> list)
    {
        // Stores the list reference itself, so later changes to that same list object show up in
        // updateList.
        listOther = list;
        posXcurr = 0f;
        // Items are collected again from scratch, but existing container children are reused by
        // index rather than recreated.
        listuiitem.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            addItem(list[i], i);
        }
        // Destroy is deferred to the end of the frame, so childCount and indices stay fixed during
        // this loop. For example, 3 players over 5 children removes children 3 and 4.
        for (int i = list.Count; i < container.childCount; i++)
        {
            Destroy(container.GetChild(i).gameObject);
        }
    }
    void addItem(PlayerModel player, int idx)
    {
        RectTransform item;
        if (idx < container.childCount)
        {
            item = container.GetChild(idx).GetComponent<RectTransform>();
        }
        else
        {
            item = Instantiate(prefabItem, new Vector3(0, 0, 0), Quaternion.identity);
            // Setting parent keeps the world transform, so the local scale is reset to 1
            // afterwards.
            item.parent = container.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
        }

        player.uiItem = item;
        item.GetComponent<ItemOnlineControl>().data = player;
        listuiitem.Add(item);

        if (wWindow == -1)
        {
            // Layout is forced first so the corners are current. Corners 0 and 2 are bottom-left
            // and top-right, giving the parent's world width.
            Canvas.ForceUpdateCanvases();
            RectTransform rParent = container.parent.GetComponent<RectTransform>();
            Vector3[] v = new Vector3[4];
            rParent.GetWorldCorners(v);
            wWindow = Mathf.Abs(v[2].x - v[0].x);
            Debug.Log(wWindow.ToString());
        }

        // Items sit side by side at x 0, 100, 200 and so on, and the container width follows
        // posXcurr so it covers them all.
        item.sizeDelta = new Vector2(wItem, 0);
        item.anchoredPosition = new Vector2(posXcurr, 0);
        posXcurr +=  wItem;

        container.sizeDelta = new Vector2(posXcurr, 0);

        item.GetComponent<ItemOnlineControl>().initData(idx);
    }
    void updateItem(PlayerModel player, int idx)
    {
        // Looks the item up by slot, not through player.uiItem, so after sorting each slot shows
        // the player now at that position.
        RectTransform item = listuiitem[idx];
        item.GetComponent<ItemOnlineControl>().data = player;
        item.GetComponent<ItemOnlineControl>().initData(idx);
    }
    public void updateList()
    {
        // Null until initWithData has run, which happens only in online mode.
        if (listOther == null)
            return;
        for (int i = 0; i < listOther.Count; i++)
        {
            updateItem(listOther[i], i);
        }
    }
    void autoplay()
    {
        StartCoroutine(waitetofillplayer());
    }
    IEnumerator waitetofillplayer()
    {
        yield return new WaitForSeconds(1f);
        autoplay();
    }
    public void showPanelDark()
    {
        // Acts only while the dark panel is hidden, so repeated calls neither recount the death
        // nor restart the animation.
        if(!pndark.activeInHierarchy)
        {
            pndark.SetActive(true);
            // The local player is counted only if not already marked dead, keeping countPlayerDie
            // at one count per player.
            if(!OnlineManager.getInstance().me.isDie)
                countPlayerDie++;
            OnlineManager.getInstance().me.isDie = true;
            skeletonAnim.gameObject.SetActive(true);
            skeletonAnim.AnimationName = Anim1;
            StartCoroutine(ChangeAnim());
            updateList();
        }
    }
    public void startCountTime()
    {
        // All three clocks start from one millisecond stamp; countTime measures the per-second
        // ticks from tpostdata and the countdown from t4Counttime.
        OnlineManager.getInstance().t4Counttime = FIRhelper.systemCurrentMiliseconds();
        OnlineManager.getInstance().tpostdata = OnlineManager.getInstance().t4Counttime;
        OnlineManager.getInstance().tautoplay = OnlineManager.getInstance().t4Counttime;

        // The cast applies before the division: a timePlay of 65.7 becomes 65 and is shown as
        // "1:05".
        int minutes = (int)OnlineManager.getInstance().timePlay / 60;
        int seconds = (int)OnlineManager.getInstance().timePlay % 60;

        tTime.text = string.Format("{0}:{1:00}", minutes, seconds);
        isStart = true;
        // The death count and flags are reset so a replayed match starts from scratch.
        countPlayerDie = 0;

        isAddScore = true;

        ispostdata = false;
        OnlineManager.getInstance().dataplay.init();
    }

    public void countTime()
    {
        if (isStart && Constants.isplayonline.Value == 1)
        {
            // Both clocks are compared against this single timestamp, read once per call.
            long timeCurr = FIRhelper.systemCurrentMiliseconds();
            long timeChenhlech = timeCurr - OnlineManager.getInstance().tpostdata;

            if (timeChenhlech >= 1000)
            {
                // Only whole seconds are used. For example, 2350 ms gives 2 ticks and advances
                // tpostdata by 2000, carrying the other 350 ms into the next call.
                long numsecnon = timeChenhlech / 1000;
                OnlineManager.getInstance().tpostdata += numsecnon * 1000;
                OnlineManager.getInstance().tautoplay += numsecnon * 1000;
                for (int i3 = 0; i3 < numsecnon; i3++)
                {
                    if(isAddScore)
                    {
                        OnlineManager.getInstance().dataplay.listScore.Add(Constants.lastscore);
                    }
                    for (int i = 0; i < OnlineManager.getInstance().listplayers.Count; i++)
                    {
                        if (OnlineManager.getInstance().listplayers[i].userid != OnlineManager.getInstance().me.userid)
                        {
                            // Each other player's recorded scores are replayed one per tick from
                            // the front of their list.
                            if(OnlineManager.getInstance().listplayers[i].dataplay.listScore.Count > 0)
                            {
                                OnlineManager.getInstance().listplayers[i].score = OnlineManager.getInstance().listplayers[i].dataplay.listScore[0];
                                OnlineManager.getInstance().listplayers[i].dataplay.listScore.RemoveAt(0);
                            }
                            else
                            {
                                // Running out of scores counts as a death only while at least 10
                                // seconds remain; near the end, the player stays alive.
                                if(OnlineManager.getInstance().timePlay >= 10f && !OnlineManager.getInstance().listplayers[i].isDie)
                                {
                                    countPlayerDie ++;
                                    OnlineManager.getInstance().listplayers[i].isDie = true;
                                }
                            }
                        }
                    }
                }
                // Checked after all ticks, so the ticks of this call still recorded the local
                // score.
                if(OnlineManager.getInstance().me.isDie)
                {
                    isAddScore = false;
                }
                // Sorting comes before the refresh so the slots show the new order.
                OnlineManager.getInstance().sortlistPlayer();
                updateList();
            }

            long timeChenhlech1 = timeCurr - OnlineManager.getInstance().t4Counttime;
            // The countdown follows real elapsed time at most every 200 ms. For example, 250 ms
            // takes timePlay from 30.0 to 29.75, shown as "0:29". The clamp lets Update's end
            // check see exactly zero.
            if (timeChenhlech1 >= 200)
            {
                OnlineManager.getInstance().t4Counttime = timeCurr;

                float elapsedSeconds = (float)timeChenhlech1 / 1000;
                OnlineManager.getInstance().timePlay -= elapsedSeconds;
                if (OnlineManager.getInstance().timePlay < 0)
                {
                    OnlineManager.getInstance().timePlay = 0;
                }

                int minutes = (int)OnlineManager.getInstance().timePlay / 60;
                int seconds = (int)OnlineManager.getInstance().timePlay % 60;

                tTime.text = string.Format("{0}:{1:00}", minutes, seconds);
            }

            // The match ends when every player is dead, or when all but one are dead and
            // listplayers[0] is still alive. For example, with 4 players, 3 deaths and a living
            // first entry, it ends.
            if(countPlayerDie >= listOther.Count || (countPlayerDie == listOther.Count - 1 && !OnlineManager.getInstance().listplayers[0].isDie))
            {
                showRe();
            }
        }
    }
    /// <summary>
    /// Can be reached from both countTime and Update in the same frame; only the first call ends
    /// the match, so the pot is paid and the result counted once.
    /// </summary>
    public void showRe()
    {
        if (!isStart)
            return;
        isStart = false;
        // Posting has its own guard, which startCountTime resets; the recorded list is emptied
        // after being handed to postData.
        if(!ispostdata)
        {
            ispostdata = true;
            FIRhelper.Instance.postData(OnlineManager.getInstance().dataplay);
            OnlineManager.getInstance().dataplay.listScore.Clear();
        }

        OnlineManager.getInstance().finishPlay();
        Constants.SaveCrystal();
        Constants.SaveEnergy();
        Constants.SaveItem();
        // Runs as a coroutine on this object, so it stops if this object is destroyed.
        StartCoroutine(OnlineManager.getInstance().updatePlayer());

        result.gameObject.SetActive(true);

        PopupOfferController.instance.ShowOffer();

        SDKManager.instance.LogScreenGoogleAnalytics("play_online_finish");
        bool isWait = AdManager.Instance.showCircleInterstitial(false);
    }
    // Update is called once per frame
    void Update()
    {
        // Runs the clock only while time remains; countTime can drive timePlay to zero in this
        // same call, and the inner check catches that.
        if(isStart && Constants.isplayonline.Value == 1 && OnlineManager.getInstance().timePlay > 0)
        {
            Instance.countTime();
            if(Constants.isplayonline.Value == 1 && OnlineManager.getInstance().timePlay <= 0)
            {
                // Set only on the timeout ending; the early ending in countTime leaves it
                // unchanged.
                OnlineManager.getInstance().isshowreplay = true;
                showRe();
            }
        }
    }

     /// <summary>
     /// After one second the animation switches from Anim1 to Anim2, looping.
     /// </summary>
     private IEnumerator ChangeAnim()
    {
        yield return new WaitForSeconds(1f);
        skeletonAnim.loop = true;
        skeletonAnim.AnimationName = Anim2;
        yield return new WaitForSeconds(1.5f);

    }
}
