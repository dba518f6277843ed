/*
 * Drives the online lobby: it shows gold and crystal, lets the player pick one of six stakes and
 * one of three table sizes, and starts matchmaking. Start selects the second stake when gold
 * exceeds 2000 and otherwise the first, and preselects the 4-player table. onClickBet refuses a
 * stake the player can't cover and opens the gold shop instead. onClickPlay checks the stake
 * again, loads user data, then opens the find-player view with the chosen player count and stake.
 */
using UnityEngine;
using UnityEngine.UI;
public class MainOnlineControl : MonoBehaviour
{
   
    public Sprite[] sparrBet;  
    public Button[] arrbtbet;
    public Text txtgold;
    public Text txtCrystal;
  public  int betSelected;
    public int playSelected;
    public Text[] arrtxtBtplayer;
    public GameObject selected;
    public Transform[] arrtbtplaer;
    public WaitControl findPlayer;
    void Start()
    {
        txtgold.text = Constants.GetGold().ToString();
        txtCrystal.text = Constants.GetCrystal().ToString();
        // The test is strictly greater, so with exactly 2000 gold the 1000 stake is chosen.
        if (Constants.GetGold() > 2000)
        {
            onClickBet(1);
        }
        else
        {
            onClickBet(0);
        }
        onnumPlay(1);
    }

    public void onClickgold()
    {
        TopControl.Instance.showShop(0);
    }

    public void onClickcrystal()
    {
        TopControl.Instance.showShop(1);
    }

    public void onClickBet(int idx)
    {
        // The same stake table appears in onClickPlay. Both must keep the order of arrbtbet, so
        // index 2 always means 5000 gold.
        int[] goldBet = { 1000, 2000, 5000, 10000, 20000, 50000 };
        if(Constants.GetGold() >= goldBet[idx])
        {
            betSelected = idx;
            for (int i = 0; i < 6; i++)
            {
                if (i == idx)
                {
                    arrbtbet[i].image.sprite = sparrBet[1];
                }
                else
                {
                    arrbtbet[i].image.sprite = sparrBet[0];
                }
            }
        }
        else
        {
            DialogSocial.instance.ShowDialog("Not enough gold to play!");
            TopControl.Instance.showShop(0);
        }
    }

    public void onnumPlay(int idx)
    {
        playSelected = idx;
        // Moves the highlight 0.23 world units below the chosen button, with x and z pinned to
        // zero.
        selected.transform.position = new Vector3(0, arrtbtplaer[idx].transform.position.y - 0.23f, 0);
        for (int i = 0; i < 3; i++)
        {
            if (i == idx)
            {
                arrtxtBtplayer[i].color = new Color(244f / 255f, 180f / 255f, 0 / 255f);
            }
            else
            {
                arrtxtBtplayer[i].color = new Color(171f / 255f, 252f / 255f, 1f);
            }
        }
    }

    public void onClickPlay()
    {
        int[] numPlayer = { 2, 4, 10 };
        int[] goldBet = { 1000, 2000, 5000, 10000, 20000, 50000 };
        if (Constants.GetGold() >= goldBet[betSelected])
        {
            OnlineManager.getInstance().loadUser();
            TopControl.Instance.showFindPlayer(numPlayer[playSelected], goldBet[betSelected]);
        }
        else
        {
            DialogSocial.instance.ShowDialog("Not enough gold to play!");
        }
    }

    public void updateCrystal()
    {
        txtCrystal.text = Constants.GetCrystal().ToString();
    }
}
