/*
 * Drives the online lobby's top bar. onClickTop opens the rank panel or switches its category,
 * starts the download and highlights the chosen tab. onclickBack closes an open rank panel first
 * and leaves for the menu only when none is open. showShop keeps at most one of the gold and
 * crystal shops open. showFindPlayer hides this bar and the main panel and passes num and bet to
 * findPlayer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;
using ALLATRO.Sdk.Services.Ads;

using ALLATRO.Sdk.Services.PlayerData;
public class TopControl : MonoBehaviour
{
    [Header("------ Top ------")]
    public Text txttopEvent;
    public Text txttopLevel;
    public Text txttopRich;
    public GoldControl listgold;
    public CrystalControl listCrystal;
    public MainOnlineControl mainonline;
    public RankControl ranks;
    public WaitControl findPlayer;
    public Text[] txttop;
    /// <summary>
    /// Index of the highlighted tab; -1 until a tab is chosen.
    /// </summary>
    private int idxtop;
    /// <summary>
    /// True while the rank panel replaces the main panel; it decides what the back button does.
    /// </summary>
    bool isshowtop;

    public static TopControl Instance = null;

    void Awake()
    {
        Instance = this;
        idxtop = -1;
        isshowtop = false;
        
    }

    // Use this for initialization
    void Start()
    {
        // The banner shown here is hidden in onclickBack before the menu loads.
        AdManager.Instance.ShowBanner(ConstantG2.TypeBanner.BOTTOM);
        Time.timeScale = 1.0f;
        // Sound 8 plays only when audio was paused and the sound setting is on.
        if (AudioListener.pause && PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.pause = false;
            SoundController.instance.PlaySound( 8 );
        }
    }

    void OnDestroy()
    {
        
        // Cleared so that no stale static reference remains after this object is destroyed.
        Instance = null;
    }

    public void onclickBack()
    {
        if (isshowtop == false)
        {
           
            Debug.Log("admanager: admode onclickBack online");
            AdManager.Instance.HideBanner(ConstantG2.TypeBanner.BOTTOM);
            SceneManager.LoadScene("Menu");
        }
        else
        {
            isshowtop = false;
            mainonline.gameObject.SetActive(true);
            ranks.hide();
            mainonline.gameObject.SetActive(true);

            // txttop needs at least three entries; all are reset to the normal colour.
            for (int i = 0; i < 3; i++)
            {
                txttop[i].color = new Color(0.67058825f, 0.9882353f, 1f);
            }
        }
    }

    public void onClickTop(int idx)
    {
        if(!isshowtop)
        {
            idxtop = idx;
            isshowtop = true;
            ranks.gameObject.SetActive(true);
            // show records the category before getTop starts, which getTop depends on.
            ranks.show(idxtop);
            StartCoroutine(ranks.getTop(idxtop));
        }
        else if (idxtop != idx)
        {
            idxtop = idx;
            ranks.showTop(idxtop);
            StartCoroutine(ranks.getTop(idxtop));
        }

        for (int i = 0; i < 3; i++)
        {
            if (i == idxtop)
            {
                txttop[i].color = new Color(0.9568628f, 0.7058824f, 0f);
            }
            else
            {
                txttop[i].color = new Color(0.67058825f, 0.9882353f, 1f);
            }
        }
        mainonline.gameObject.SetActive(false);
    }

    public void showShop(int idx)
    {
        if(idx == 0)
        {
            // The other shop is closed first if it is open.
            if(listCrystal.isOpen)
            {
                listCrystal.clickClose();
            }
            listgold.open();
        }
        else
        {
            if(listgold.isOpen)
            {
                listgold.clickClose();
            }
            listCrystal.open();
        }
    }
    public void showFindPlayer(int num, int bet)
    {
        this.gameObject.SetActive(false);
        mainonline.gameObject.SetActive(false);
        findPlayer.show(num, bet);
        
    }
}
