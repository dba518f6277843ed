/*
 * Holds data for one player, used both for the local user and for each match seat. Profile fields
 * (id, name, level, login flag, user type, win/lose and money) are written to PlayerPrefs by
 * savedata and read back by getMemUser. XP is kept only in PlayerPrefs and read through getxp. The
 * sprite, recorded play and UI transform are runtime links that savedata doesn't store.
 */
using UnityEngine;

public class PlayerModel  
{
    public string userid = string.Empty;
    public string disname = string.Empty;
    public int money;
    public int gold;
    public int level;
    public int planeidx;
    public int planeLevel;
    public int planeRank;
    public int typeuser; // 0 giả lập players, 1 user dang nhap
    public int score;
    public int goldRe;
    public int mapId;

    public int islogin;
    public int win;
    public int lose;
    public int xp;

    public bool isDie;
    
    public Sprite spavata;              // gắn với model
        // replay
    public DataPlayModel dataplay;              // gắn với model
    public RectTransform uiItem;               // gắn với model

    public PlayerModel()
        {
        userid = string.Empty;
        disname = string.Empty;
        islogin = 0;
        level = 1;
        isDie = false;
        spavata = null;
    }

    public void savedata()
    {
        PlayerPrefs.SetString("mem_user_id", userid);
        PlayerPrefs.SetString("mem_user_disname", disname);
        PlayerPrefs.SetInt("mem_user_level", level);
        PlayerPrefs.SetInt("mem_user_islogin", islogin);
        PlayerPrefs.SetInt("mem_user_typeuser", typeuser);
        PlayerPrefs.SetInt("mem_user_win", win);
        PlayerPrefs.SetInt("mem_user_lose", lose);
        PlayerPrefs.SetInt("mem_user_money", money);
    }

    /// <summary>
    /// Levels up at most once per call. Reaching level L+1 needs 20 + 50 × (L − 1) XP, and the
    /// surplus carries over. Example: at level 3 with 100 XP, adding 40 gives 140 against 120
    /// needed, so the player reaches level 4 with 20 left. A negative total returns false and is
    /// not saved.
    /// </summary>
    public bool addXp(int axp)
    {
        Debug.Log("online addXp=" + axp);
        int xpne = getxp() + axp;
        Debug.Log("online addXp myxp=" + xpne);
        if(axp > 0)
        {
            int xpneed = (level-1) * 50;
            xpneed = xpneed + 20;
            Debug.Log("online addXp need upleve = " + xpneed);
            if (xpneed <= xpne)
            {
                xpne -= xpneed;
                 level++;
                savedata();
                // The level-up dialog is best effort: any exception from it is swallowed so the XP
                // is still saved.
                try
                {
                    DialogSocial.instance.ShowDialog("Congratulations, you just got to level " + level);
                }
                catch (System.Exception)
                {
                    
                }
            }
        }
        if (xpne >= 0)
        {
            Debug.Log("online addXp myxp save =" + xpne);
            PlayerPrefs.SetInt("mem_user_xp", xpne);
            return true;
        }
        return false;
    }

    public int getxp()
    {
        return PlayerPrefs.GetInt("mem_user_xp", 0);
    }


    public void getMemUser()
    {
        userid = PlayerPrefs.GetString("mem_user_id", string.Empty);
        disname = PlayerPrefs.GetString("mem_user_disname", string.Empty);
        level = PlayerPrefs.GetInt("mem_user_level", 1);
        islogin = PlayerPrefs.GetInt("mem_user_islogin", 0);
        typeuser = PlayerPrefs.GetInt("mem_user_typeuser", 0);
        win = PlayerPrefs.GetInt("mem_user_win", 0);
        lose = PlayerPrefs.GetInt("mem_user_lose", 0);
        money = PlayerPrefs.GetInt("mem_user_money", 0);
    }
}
