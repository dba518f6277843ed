/*
 * Runs time-limited level offers, storing each offer's state in PlayerPrefs by id 0 to 21: new,
 * running or ended, its start time and day, its length and whether it was bought. Whether
 * MenuEventListener.instance exists picks the layout. The menu lists every running offer. Gameplay
 * shows only the newest one, which CheckShowOffer picks from the level just played. ShowOffer
 * rebuilds listIndex and listTime before ShowContent fills the UI, and Update then counts restTime
 * down to expire offers.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PopupOfferController : MonoBehaviour
{
    public static PopupOfferController instance;
    /// <summary>
    /// Indexed by offer id, so levelOffer[id] and the listObjectFull and listObjectOffer entries
    /// for that id all describe the same offer.
    /// </summary>
    public List<LevelOffer> levelOffer;
    public LevelOffer levelOfferPackage;
    /// <summary>
    /// True when the newest gameplay offer uses the full banner, so the countdown writes to
    /// txtTimeFull instead of txtTimeSmall.
    /// </summary>
    bool isFull;
    /// <summary>
    /// A position in listIndex, not an offer id, naming the offer whose price and countdown are
    /// shown.
    /// </summary>
    public int indexSelected;

    //hien thi vat pham
    public List<int> listIndex = new List<int>();
    /// <summary>
    /// Seconds left for each offer in listIndex that is still running, in the same order; an
    /// expired offer gets no entry.
    /// </summary>
    public List<float> listTime = new List<float>();
    /// <summary>
    /// -1 means no countdown: Update ticks only while this is above -1 and listIndex is not empty.
    /// </summary>
    public float restTime = -1;

    void Awake()
    {
        Debug.Log("popup offer 1");
        instance = this;
        // Kept across scene loads, so instance and its lists stay valid in both the menu and
        // gameplay.
        DontDestroyOnLoad(this.gameObject);
        Debug.Log("popup offer 2");
    }

    public void ShowOffer()
    {
        if (MenuEventListener.instance != null)
        {   //máy man hinh be
            // Menu: rebuild the list from every offer stored as running, refresh their remaining
            // times and fill the scroll view, then open the panel only if something is running.
            CheckListIndex();
            CheckTimeOffer();
            ShowContent();
                if (listIndex.Count != 0 && MenuEventListener.instance != null)
                {
                    SocialController.instance.uiLevelOffer.panelLeveOffer.SetActive(true);
                    LeanTween.scale(SocialController.instance.uiLevelOffer.panelLeveOffer, Vector3.one, 0.2f);
                }
        }
        else
        {   //man hinh to
            HideAllOffer();
            // Gameplay: the count taken before the level check shows whether CheckShowOffer added
            // an offer, and the banner opens only then.
            int indexOld = listIndex.Count;
            CheckShowOffer((int)Constants.currentLevel);
                if (listIndex.Count != 0 && listIndex.Count > indexOld)
                {
                    SocialController.instance.uiLevelOffer.panelLeveOfferFull.SetActive(true);
                    LeanTween.scale(SocialController.instance.uiLevelOffer.panelLeveOfferFull, Vector3.one, 0.2f);
                }

        }
    }

    void HideAllOffer()
    {
         for (int i = 0; i < SocialController.instance.uiLevelOffer.listObjectOffer.Count; i++)
            {
                SocialController.instance.uiLevelOffer.listObjectOffer[i].gameObject.SetActive(false);
            }
    }

    public void CheckListIndex()
    {       
        listIndex.Clear();
        if (MenuEventListener.instance != null)
        {
            // Scans ids 0 to 21 and keeps those with stored state 1, in id order. Outside the menu
            // the list is only cleared.
            for (int i = 0; i < 22; i++)
            {
                if (GetOfferActived(i) == 1)
                {
                    listIndex.Add(i);
                }
            }
        }
    }


    public void CheckTimeOffer()
    {
        listTime.Clear();
        TimeSpan t = new TimeSpan(System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
        double currentTime = t.TotalSeconds;
        for (int h = 0; h < listIndex.Count; h++)
        {
            // If the offer was started on another calendar day, a day is added so that time after
            // midnight still counts. Only the day of month is compared, so a gap of a whole month
            // looks like the same day.
            int dayBefore = GetOfferDayActived(listIndex[h]) != System.DateTime.Now.Day ? 86400 : 0;

            // Seconds since the offer started. Example: started at 23:00:00, stored as 82800, on
            // the 5th; at 00:30:00 on the 6th this gives 1800 + 86400 - 82800 = 5400, so with a
            // stored length of 7200 the offer has 1800 seconds left.
            float realTimeMisstion = (int)currentTime + dayBefore - GetOfferTimeNow(listIndex[h]);
            if (realTimeMisstion < GetOfferTimeActived(listIndex[h]))
            {
                float timePackge = GetOfferTimeActived(listIndex[h]) - realTimeMisstion;
                listTime.Add(timePackge);
            }
            else
            {
                // State 2 ends the offer for good, since CheckShowOffer adds an id only while its
                // state is 0. CloseOffer then calls CheckListIndex and CheckTimeOffer itself, so
                // both lists are rebuilt before this loop goes on.
                SetOfferActived(listIndex[h], 2);
                SocialController.instance.uiLevelOffer.CloseOffer();
            }
        }
        if (listTime.Count != 0)
        {
            // The countdown follows the offer that ends first.
            restTime = GetMinTimeRuning();
        }
    }

    /// <summary>
    /// The conditions form an else-if chain, so each call adds at most one offer. The first branch
    /// whose level test holds wins, even if its inner check adds nothing. Example: at level 45 with
    /// loseCount 3 or more, the 35 to 50 branch is entered, and offer 10 is never reached.
    /// </summary>
    public void CheckShowOffer(int level)
    {    
        int countOld = listIndex.Count;
        if (level == 4 && Constants.GetOneTimePurchase() == 0)
        {
            if (GetOfferActived(0) == 0)
            {
                listIndex.Add(0);
            }
        }
        else if (level == 7)
        {
            if (GetOfferActived(6) == 0)
            {
                listIndex.Add(6);
            }
        }
        else if (level == 10 && Constants.GetX2Gold() == 0)
        {
            if (GetOfferActived(1) == 0)
            {
                listIndex.Add(1);
            }
        }
        else if (level >= 12 && level <= 17 && Constants.lose)
        {
            if (GetOfferActived(7) == 0)
            {
                listIndex.Add(7);
            }
        }
        else if (level == 18)
        {
            if (GetOfferActived(2) == 0)
            {
                listIndex.Add(2);
            }
            else if (GetOfferPurchased(2) == 0 && GetOfferActived(15) == 0)
            {
                listIndex.Add(15);
            }
        }
        else if (level >= 19 && level <= 23 && Constants.lose)
        {
            if (GetOfferActived(8) == 0)
            {
                listIndex.Add(8);
            }
        }
        else if (level == 26 && Constants.GetLockPlane(9) == 0)
        {
            if (GetOfferActived(16) == 0)
            {
                listIndex.Add(16);
            }
            else if (GetOfferPurchased(16) == 0 && GetOfferActived(17) == 0)
            {
                listIndex.Add(17);
            }
        }
        else if (level >= 28 && level <= 30 && Constants.lose)
        {
            if (GetOfferActived(13) == 0)
            {
                listIndex.Add(13);
            }
        }
        else if (level == 32 && Constants.GetLockPlane(5) == 0)
        {
            if (GetOfferActived(18) == 0)
            {
                listIndex.Add(18);
            }
            else if (GetOfferPurchased(18) == 0 && GetOfferActived(19) == 0)
            {
                listIndex.Add(19);
            }
        }
        else if (level >= 33 && level <= 34 && Constants.lose)
        {
            if (GetOfferActived(12) == 0)
            {
                listIndex.Add(12);
            }
        }
        else if (level >= 35 && level <= 50 && Constants.loseCount >= 3)
        {
            if (GetOfferActived(9) == 0)
            {
                listIndex.Add(9);
            }
        }
        else if (level == 37 && Constants.GetLockPlane(7) == 0 && Constants.GetLockPlane(8) == 0 && Constants.GetLockPlane(4) == 0 && Constants.GetLockPlane(9) == 0 && Constants.GetLockPlane(3) == 0)
        {
            if (GetOfferActived(5) == 0)
            {
                listIndex.Add(5);
            }
        }
        else if (level == 38)
        {
            if (GetOfferActived(10) == 0)
            {
                listIndex.Add(10);
            }
        }
        else if (level == 42 && Constants.GetLockPlane(11) == 0 && Constants.GetGold() >= 150000)
        {
            if (GetOfferActived(4) == 0)
            {
                listIndex.Add(4);
            }
        }
        else if (level == 43 && Constants.GetLockPlane(11) == 1)
        {
            if (GetOfferActived(21) == 0)
            {
                listIndex.Add(21);
            }
        }
        else if (level == 45)
        {
            if (GetOfferActived(10) == 0)
            {
                listIndex.Add(10);
            }
        }
        else if (level == 46 && Constants.GetLockPlane(10) == 0 && Constants.GetGold() >= 150000)
        {
            if (GetOfferActived(3) == 0)
            {
                listIndex.Add(3);
            }
        }
        else if (level == 47 && Constants.GetLockPlane(10) == 1)
        {
            if (GetOfferActived(20) == 0)
            {
                listIndex.Add(20);
            }
        }
        else if (level == 51 && Constants.GetGold() <= 100000)
        {
            if (GetOfferActived(11) == 0)
            {
                listIndex.Add(11);
            }
        }
        else if (level == 53 && Constants.GetCrystal() < 1000)
        {
            if (GetOfferActived(14) == 0)
            {
                listIndex.Add(14);
            }
        }
        else if (level >= 56 && level <= 60 && Constants.loseCount >= 3 && GetOfferPurchased(11) == 0 && GetOfferActived(11) == 0)
        {
            listIndex.Add(11);
        }
        // Also starts the timer and saves the start time for the offer just added, if one was.
        if (listIndex.Count > countOld) ShowContent();
    }

    void ShowContent()
    {
        if (listIndex.Count != 0)
        {
            if (MenuEventListener.instance != null)
            { //man nho
                SocialController.instance.uiLevelOffer.popupOffer.SetActive(true);
                SetInfoPackOffer();

            }

            else
            {//man lon
            // Gameplay shows the offer just added, the last entry. Its default length becomes
            // restTime and, below, its stored duration.
            int idPack = listIndex[listIndex.Count-1];
                indexSelected = listIndex.Count-1;
                levelOffer[idPack].GetPricePackage();
                GameObject other = SocialController.instance.uiLevelOffer.listObjectFull[idPack].gameObject;               
                other.GetComponent<ItemLevelOffer>().txtInfo.text = levelOffer[idPack].infoPackage.ToUpper();
                other.SetActive(true);
                restTime = levelOffer[idPack].time;
                // Ids 2 to 5 and 15 and up use the full banner, the rest the small one; ids 3 and
                // 4 show their price beside the gold label.
                if ((idPack >= 2 && idPack <= 5) || idPack >= 15)
                {
                    levelOfferPackage = levelOffer[idPack];
                    SocialController.instance.uiLevelOffer.bgFull.SetActive(true);
                    SocialController.instance.uiLevelOffer.bgDarkFull.SetActive(true);
                    if (idPack == 3 || idPack == 4)
                    {
                        SocialController.instance.uiLevelOffer.objTextGold.gameObject.SetActive(true);
                        SocialController.instance.uiLevelOffer.txtPriceFull.gameObject.SetActive(false);
                        SocialController.instance.uiLevelOffer.txtPriceGold.text = levelOffer[idPack].pricePackage;
                    }
                    else
                    {
                        SocialController.instance.uiLevelOffer.objTextGold.gameObject.SetActive(false);
                        SocialController.instance.uiLevelOffer.txtPriceFull.gameObject.SetActive(true);
                        SocialController.instance.uiLevelOffer.txtPriceFull.text = levelOffer[idPack].pricePackage;
                    }
                    
                    isFull = true;
                }
                else
                {
                SocialController.instance.uiLevelOffer.txtPriceSmal.text = levelOffer[idPack].pricePackage;
                    levelOfferPackage = levelOffer[idPack];
                    SocialController.instance.uiLevelOffer.bgSmall.SetActive(true);
                    isFull = false;
                }
                // State 1 lets CheckListIndex pick the offer up later, and the start second,
                // length and day let CheckTimeOffer work out what is left. The start is the second
                // of the day: 14:05:30 gives 50730.
                SetOfferActived( idPack, 1);
                TimeSpan t = new TimeSpan(System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
                double currentTime = t.TotalSeconds;
                SetOfferTimeNow( idPack, (int)currentTime);
                SetOfferTimeActived( idPack, (int)restTime);
                SetOfferDayActived(idPack, System.DateTime.Now.Day);
            }

        }
    }

    public void SetInfoPackOffer()
    {
        for (int i = 0; i < listIndex.Count; i++)
        {
            // Each running offer's item is moved into the scroll view; CloseOffer moves it back to
            // groupTran.
            GameObject other = SocialController.instance.uiLevelOffer.listObjectOffer[listIndex[i]].gameObject;
            other.transform.SetParent(SocialController.instance.uiLevelOffer.scrollTran);
            other.transform.localScale = Vector3.one;
            other.SetActive(true);
            levelOffer[listIndex[i]].GetPricePackage();
            if (other.GetComponent<ItemLevelOffer>().txtInfo != null)
            {
                other.GetComponent<ItemLevelOffer>().txtInfo.text = levelOffer[listIndex[i]].infoPackage.ToUpper();
            }
        }
        // indexSelected must be a valid position in both listIndex and listTime when this runs.
        SelectItem();
    }

    /// <summary>
    /// Shows the price of the offer at indexSelected, with the gold label for ids 3 and 4, makes it
    /// the offer BuyPackage buys, and points the countdown at its own remaining time.
    /// </summary>
    public void SelectItem()
    {
        Debug.Log("index:" + indexSelected);
        int idPack = listIndex[indexSelected];
        if (idPack == 3 || idPack == 4)
        {
            SocialController.instance.uiLevelOffer.objTextBannerGold.gameObject.SetActive(true);
             SocialController.instance.uiLevelOffer.txtPrice.gameObject.SetActive(false);
            SocialController.instance.uiLevelOffer.txtPriceBannerGold.text = levelOffer[idPack].pricePackage;
        }
        else
        {
            SocialController.instance.uiLevelOffer.objTextBannerGold.gameObject.SetActive(false);
             SocialController.instance.uiLevelOffer.txtPrice.gameObject.SetActive(true);
            SocialController.instance.uiLevelOffer.txtPrice.text = levelOffer[idPack].pricePackage;
        }
        levelOfferPackage = levelOffer[idPack];
        Debug.Log("levelOffer[idPack]:" + levelOffer[idPack]);
        restTime = listTime[indexSelected];

    }

    public void BuyPackage()
    {
        // levelOfferPackage must already be set by ShowContent or SelectItem.
        levelOfferPackage.BuyPackageId(levelOfferPackage.sku);
    }

    /// <summary>
    /// Marks the offer that was bought as purchased before closing it, so the follow-up offers in
    /// CheckShowOffer are skipped.
    /// </summary>
    public void BuySuccessLevelOffer()
    {
        if (levelOfferPackage != null)
        {
            levelOfferPackage.ResultDailyOffer();
            // The offer's position in levelOffer is its id, matching how the other methods index
            // the list.
            int bought = levelOffer.IndexOf(levelOfferPackage);
            SetOfferPurchased(bought);
            Singleton<DataManager>.Instance.SaveData();
            // The purchase flag is written and saved first; an offer still on screen is then ended
            // and its layout closed.
            if (SocialController.instance.uiLevelOffer.panelLeveOffer.activeInHierarchy || SocialController.instance.uiLevelOffer.panelLeveOfferFull.activeInHierarchy)
            {
                SetOfferActived(bought, 2);
                SocialController.instance.uiLevelOffer.CloseOffer();
            }
            if (MenuEventListener.instance != null)
            {
                MenuEventListener.instance.UpdateText();
            }
            DialogSocial.instance.ShowDialog("Buy successful!");
        }
    }

    //offer da duoc kich hoat
    public void SetOfferActived(int pack, int value)
    {
        // 0 is the default for an offer never shown, 1 means running and 2 means ended.
        PlayerPrefs.SetInt("OFFER_ACTIVED_" + pack.ToString(), value);
    }

    public int GetOfferActived(int pack)
    {
        int valueReturn = PlayerPrefs.GetInt("OFFER_ACTIVED_" + pack.ToString(), 0);
        return valueReturn;
    }
    //Thoi gian offer duoc kich hoat
    public void SetOfferTimeActived(int pack, int value)
    {
        // Length of the offer in whole seconds; restTime is truncated when stored.
        PlayerPrefs.SetInt("OFFER_TIME_ACTIVED_" + pack.ToString(), value);
    }

    public int GetOfferTimeActived(int pack)
    {
        int valueReturn = PlayerPrefs.GetInt("OFFER_TIME_ACTIVED_" + pack.ToString(), 0);
        return valueReturn;
    }
    //Thoi gian offer duoc kich hoat
    public void SetOfferTimeNow(int pack, int value)
    {
        // The second of the day, 0 to 86399, at which the offer started.
        PlayerPrefs.SetInt("OFFER_TIME_NOW_" + pack.ToString(), value);
    }

    public int GetOfferTimeNow(int pack)
    {
        int valueReturn = PlayerPrefs.GetInt("OFFER_TIME_NOW_" + pack.ToString(), 0);
        return valueReturn;
    }

    public void SetOfferDayActived(int pack, int value)
    {
        // Day of month only; CheckTimeOffer compares it with today's to tell that midnight has
        // passed.
        PlayerPrefs.SetInt("OFFER_DAY_ACTIVED_" + pack.ToString(), value);
    }

    public int GetOfferDayActived(int pack)
    {
        int valueReturn = PlayerPrefs.GetInt("OFFER_DAY_ACTIVED_" + pack.ToString(), 0);
        return valueReturn;
    }

    //mua thanh cong
    public void SetOfferPurchased(int pack)
    {
        PlayerPrefs.SetInt("OFFER_PURCHASED_" + pack.ToString(), 1);
    }

    public int GetOfferPurchased(int pack)
    {
        int valueReturn = PlayerPrefs.GetInt("OFFER_PURCHASED_" + pack.ToString(), 0);
        return valueReturn;
    }

    void Update()
    {
        if (listIndex.Count != 0 && restTime > -1)
        {
            ShowTimeLevelOffer();
        }
    }

    /// <summary>
    /// Needs at least one entry. Example: [300, 120, 900] gives 120.
    /// </summary>
    float GetMinTimeRuning()
    {
        float timeret = 0;
        if (listTime.Count != 1)
        {
            timeret = listTime[0];
            for (int i = 0; i < listTime.Count; i++)
            {
                if (listTime[i] < timeret)
                {
                    timeret = listTime[i];
                }
            }

        }
        else
        {
            timeret = listTime[0];
        }
        return timeret;
    }

    void ShowTimeLevelOffer()
    {
        // When time runs out with a panel open, the selected offer, whose time it counts, is
        // expired and the panel closes; otherwise it counts the shortest time, and the list is
        // rebuilt, which expires the offers whose stored time is up, and the next shortest is taken.
        if (restTime <= 0)
        {
            if (SocialController.instance.uiLevelOffer.panelLeveOfferFull.activeInHierarchy || SocialController.instance.uiLevelOffer.panelLeveOffer.activeInHierarchy)
            {
                SetOfferActived(listIndex[indexSelected], 2);
                SocialController.instance.uiLevelOffer.CloseOffer();
                // After it is set to -1, the deduction below takes it under -1, so Update stops
                // calling from the next frame.
                restTime = -1;
            }
            else
            {
                        CheckListIndex();
                        CheckTimeOffer();
                        SocialController.instance.uiLevelOffer.CheckShowBtnOffer();
                }

        }
        restTime -= Time.deltaTime;
        if (SocialController.instance.uiLevelOffer.panelLeveOffer.activeInHierarchy || SocialController.instance.uiLevelOffer.panelLeveOfferFull.activeInHierarchy)
        {
            // Example: 3725.4 seconds gives 1 hour, 2 minutes and 5 seconds, shown as 01:02:05.
            int hours = (int)(restTime / 3600);
            int minutes = (int)((restTime - hours * 3600) / 60);
            int second = (int)(restTime - hours * 3600 - minutes * 60);
            // The menu uses one timer text, and gameplay picks the full or small banner's text
            // from isFull.
            if (MenuEventListener.instance != null)
            {
                SocialController.instance.uiLevelOffer.txtTime.text = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, second);
            }
            else
            {
                if (isFull)
                {
                    SocialController.instance.uiLevelOffer.txtTimeFull.text = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, second);
                }
                else
                {
                    SocialController.instance.uiLevelOffer.txtTimeSmall.text = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, second);
                }
            }
        }
    }

     


}
