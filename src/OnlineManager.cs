/*
 * Lazily created singleton holding the state of one simulated online match: table size, stake,
 * map, difficulty, seats and a pool of recorded plays used for opponents. A round calls loadUser,
 * then initNewMatch for seats, a random map and difficulty, then MapdatavsUser to give recorded
 * plays to opponent seats, and finally finishPlay to rank and pay out. me must be set before the
 * last two run, because they read me.userid. It also saves the play pool to a file and reports
 * player stats to a server.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using com.miralio.sdkminigame;
using ALLATRO.Sdk.Services.PlayerData;

public class OnlineManager
{
    static OnlineManager instance = null;

    public int NumPlayer;
    public int beted;
    public DataPlayModel dataplay { get; set; }
    public float timePlay;
    public long t4Counttime;
    public long tpostdata;
    public long tautoplay;
    /// <summary>
    /// Index of the current simulated user in dataUser.RECORDS. It is restored from PlayerPrefs and
    /// stays -1 until nextPlayer first runs.
    /// </summary>
    private int idxuser = -1;
    public int mapId;
    public int maptype;
    public int levelPlay;
    public bool isshowreplay;
    public PlayerModel me;
    public List<PlayerModel> listplayers;
    public ListUserModel dataUser;
    public List<DataPlayModel> listDataPlay;
    /// <summary>
    /// Makes loadUser read the user records and the play pool only once for the singleton's
    /// lifetime.
    /// </summary>
    bool isloaduser = false;

    public static OnlineManager getInstance()
    {
        if (instance == null)
        {
            instance = new OnlineManager();
            instance.dataplay = new DataPlayModel();
            instance.isshowreplay = false;
            instance.isloaduser = false;
            instance.dataUser = new ListUserModel();
            instance.listDataPlay = new List<DataPlayModel>();
            instance.idxuser = PlayerPrefs.GetInt("mem_idx_user", -1);
         }
        return instance;
    }

    public void loadUser()
    {
        if (!isloaduser)
        {
            isloaduser = true;
            dataUser.RECORDS.Clear();
            string value_json = (Resources.Load("Json/Online/abc") as TextAsset).text;
            dataUser = JsonConvert.DeserializeObject<ListUserModel>(value_json);
            // Passing an empty string skips the first source, so the pool comes from the saved
            // file or the bundled asset.
            loaddataplay(string.Empty);
        }
    }

      /// <summary>
      /// Each source is a JSON object whose values are plays; the keys are ignored. Text of 100
      /// characters or fewer counts as no data, and that case leaves the current pool in place. A
      /// pool with two or fewer plays is discarded, and the saved file is tried next (only when
      /// FIRhelper.Instance.memlinkdataplay is non-empty), then the bundled dataplay asset. Always
      /// returns true.
      /// </summary>
      public bool loaddataplay(string odata)
    {
        if (odata.Length>100)
        {
            listDataPlay.Clear();
            Dictionary<string, DataPlayModel> data = JsonConvert.DeserializeObject<Dictionary<string, DataPlayModel>>(odata);
            foreach (KeyValuePair<string, DataPlayModel> entry in data)
            {
                listDataPlay.Add(entry.Value);
            }
        }

        if (listDataPlay.Count <= 2)
        {
            listDataPlay.Clear();
            if (FIRhelper.Instance.memlinkdataplay.Length > 0)
            {
                string results = getDataplaymem();
                if (results.Length > 100)
                {
                    Dictionary<string, DataPlayModel> data = JsonConvert.DeserializeObject<Dictionary<string, DataPlayModel>>(results);
                    foreach (KeyValuePair<string, DataPlayModel> entry in data)
                    {
                        listDataPlay.Add(entry.Value);
                    }
                }
            }
        }

        if (listDataPlay.Count <= 2)
        {
            listDataPlay.Clear();
            string data2 = (Resources.Load("Json/Online/dataplay") as TextAsset).text;
            Dictionary<string, DataPlayModel> data_pare1 = JsonConvert.DeserializeObject<Dictionary<string, DataPlayModel>>(data2);
            foreach (KeyValuePair<string, DataPlayModel> entry in data_pare1)
            {
                listDataPlay.Add(entry.Value);
            }
        }
        return true;
    }

    public void initNewMatch(int num,int bet)
    {
        loadUser();
        NumPlayer = num;
        beted = bet;
        // The match length is 240 unless a value is stored under mem_t_play_pvp.
        timePlay = PlayerPrefs.GetFloat("mem_t_play_pvp", 240);
        isshowreplay = false;
        // fake data
        if (listplayers == null)
        {
            listplayers = new List<PlayerModel>();
        }
        else
        {
            listplayers.Clear();
        }
        // Seats start as default models with an empty userid.
        for (int i = 0; i < NumPlayer; i++)
        {
            PlayerModel data = new PlayerModel();
            listplayers.Add(data);
        }

        System.Random random = new System.Random();
         // Upper bounds are exclusive, so mapId is 1 to 5 and maptype is 0 or 1.
         mapId = random.Next(1, 6);
        maptype = random.Next(0, 2);
        // Difficulty comes from the attack of the current plane at its saved level. For example,
        // attack 450 gives levelPlay 34. Only 8, 15, 20, 34, 42, 50, 56 and 60 can result, which
        // are exactly the values getSameLevelPlay maps to tiers.
        int leveluser = Constants.GetLevelPlane(Constants.currentPlane - 1);
        int attPlane = LoadJsonUpgrade.instance.GetAttackPlaneByLevel(leveluser);
        if (attPlane < 200)
        {
         levelPlay = 8;
        }
        else if (attPlane < 300)
        {
            levelPlay = 15;
        }
        else if (attPlane < 400)
        {
            levelPlay = 20;
        }
        else if (attPlane < 500)
        {
            levelPlay = 26+8;
        }
        else if (attPlane < 600)
        {
            levelPlay = 30 +12;
        }
        else if (attPlane < 700)
        {
            levelPlay = 40+10;
        }
        else if (attPlane < 800)
        {
            levelPlay = 48 + 8;
        }
        else
        {
            levelPlay = 56 + 4;
        }
        Debug.Log("online mapId=" + mapId + "; maptype=" + maptype+"; levelPlay="+levelPlay);
    }

    static System.Comparison<PlayerModel> art;
    /// <summary>
    /// Maps each level to a tier from 1 to 8 and returns the distance between the two tiers.
    /// Unlisted values fall to tier 2, the same as 15. For example, lplay 34 against ldata 8 gives
    /// |4 − 1| = 3.
    /// </summary>
    int getSameLevelPlay(int lplay,int ldata)
    {
        int cdo = 2;
        if (lplay == 8)
        {
            cdo = 1;
        }
        else if(lplay==15)
        {
            cdo = 2;
        }
        else if (lplay == 20)
        {
            cdo = 3;
        }
        else if (lplay == 34)
        {
            cdo = 4;
        }
        else if (lplay == 42)
        {
            cdo = 5;
        }
        else if (lplay == 50)
        {
            cdo = 6;
        }
        else if (lplay == 56)
        {
            cdo = 7;
        }
        else if (lplay == 60)
        {
            cdo = 8;
        }
        else
        {

        }

        int cdodata = 2;
        if (ldata == 8)
        {
            cdodata = 1;
        }
        else if (ldata == 15)
        {
            cdodata = 2;
        }
        else if (ldata == 20)
        {
            cdodata = 3;
        }
        else if (ldata == 34)
        {
            cdodata = 4;
        }
        else if (ldata == 42)
        {
            cdodata = 5;
        }
        else if (ldata == 50)
        {
            cdodata = 6;
        }
        else if (ldata == 56)
        {
            cdodata = 7;
        }
        else if (ldata == 60)
        {
            cdodata = 8;
        }
        else
        {

        }

        return Mathf.Abs(cdo - cdodata);
    }
    /// <summary>
    /// Keeps only plays on the same map and map type, bucketed by tier distance 0, 1 or 2, and
    /// parses each one's score list as it is taken. Scanning stops after 51 exact-tier plays. If
    /// the exact bucket can't seat everyone, the distance-1 bucket is appended, then the distance-2
    /// bucket.
    /// </summary>
    public void MapdatavsUser()
    {
        int n50 = 0;
        List<DataPlayModel> listmatch0 = new List<DataPlayModel>();
        List<DataPlayModel> listmatch1 = new List<DataPlayModel>();
        List<DataPlayModel> listmatch2 = new List<DataPlayModel>();
        foreach (DataPlayModel entry in listDataPlay)
        {
            int leveldelta = getSameLevelPlay(levelPlay, entry.levelPlay);
            if (entry.mapid == mapId && entry.maptype == maptype)
            {
                if (leveldelta == 0)
                {
                    listmatch0.Add(entry);
                    entry.parlistScore();
                    n50++;
                }
                else if (leveldelta == 1)
                {
                    listmatch1.Add(entry);
                    entry.parlistScore();
                }
                else if (leveldelta == 2)
                {
                    listmatch2.Add(entry);
                    entry.parlistScore();
                }
                
                if (n50 > 50)
                {
                    break;
                }
            }
        }
        if(listmatch0.Count < NumPlayer)
        {
            listmatch0.AddRange(listmatch1);
            if (listmatch0.Count < NumPlayer)
            {
                listmatch0.AddRange(listmatch2);
            }
       }

        System.Random random = new System.Random();
        for (int i = 0; i < listplayers.Count; i++)
        {
            if (me.userid != listplayers[i].userid)
            {
                DataPlayModel entry;
                // A matched play is removed once drawn, so two opponents never share it. When
                // matches run out, a random play from the whole pool is used, which can repeat and
                // can come from another map.
                if (listmatch0.Count > 0)
                {
                    int idx = random.Next(0, listmatch0.Count);
                    entry = listmatch0[idx];
                    listmatch0.RemoveAt(idx);
                }
                else
                {
                    int idx = random.Next(listDataPlay.Count);
                    entry = listDataPlay[idx];
                    entry.parlistScore();
                }
                getInstance().listplayers[i].level = entry.levelPlayer;
                // An opponent keeps its recorded gold only if that covers the stake; otherwise it
                // gets a random multiple of 100. For beted 5000, Next(50, 1000) times 100 gives
                // 5,000 to 99,900.
                if (entry.gold >= beted)
                {
                    getInstance().listplayers[i].gold = entry.gold;
                }
                else
                {
                    int gold = random.Next(beted / 100, 1000);
                    gold *= 100;
                    getInstance().listplayers[i].gold = gold;
                }

                getInstance().listplayers[i].planeidx = entry.idxPlane;
                getInstance().listplayers[i].planeLevel = entry.levelPlane;
                getInstance().listplayers[i].dataplay = entry;
                getInstance().listplayers[i].planeRank = entry.rankPlane;
            }
        }
        listmatch0.Clear();
        listmatch1.Clear();
        listmatch2.Clear();
    }

    /// <summary>
    /// Sorts highest score first. Ties compare as 0, and List.Sort is not stable, so tied players
    /// may come out in any order.
    /// </summary>
    public void sortlistPlayer()
    {
        listplayers.Sort(new System.Comparison<PlayerModel>(
        (PlayerModel x, PlayerModel y) => 
        {
            if (x.score > y.score)
            {
                return -1;
            }
            return x.score < y.score ? 1 : 0;
        }));
    }

    public UserModel getcurrUser()
    {
        return dataUser.RECORDS[idxuser];
    }

    /// <summary>
    /// The first call picks a random start from 0 to 199. Later calls step forward and wrap to 0
    /// past the last record. The index is saved, so the rotation continues across sessions.
    /// </summary>
    public void nextPlayer()
    {
        if (idxuser == -1)
        {
            System.Random random = new System.Random();
            idxuser = random.Next();
            idxuser = idxuser % 200;
        }
        else
        {
            idxuser++;
            if (idxuser >= dataUser.RECORDS.Count)
            {
                idxuser = 0;
            }
        }
        PlayerPrefs.SetInt("mem_idx_user", idxuser);
    }

    /// <summary>
    /// The pot is the stake times the number of seats, and shares are in tenths. With 10 seats the
    /// top three get 6, 3 and 1 tenths; with 2 or 4 seats the winner takes all. Example: 4 seats at
    /// a 1000 stake make a 4000 pot, first place gets 4000 and every other seat shows -1000. Only
    /// the local player's payout is added to gold.
    /// </summary>
    public void finishPlay()
    {
        sortlistPlayer();
        int[] giftRank = { 6, 3, 1 };
        if (listplayers.Count == 2)
        {
            giftRank[0] = 10;
            giftRank[1] = 0;
        }
        else if (listplayers.Count == 4)
        {
            giftRank[0] = 10;
            giftRank[1] = 0;
            giftRank[2] = 0;
        }
        int totalBet = listplayers.Count * beted;
        bool isWin = false;
        for (int i = 0; i < listplayers.Count; i++)
        {
            if (i < 3)
            {
                if (giftRank[i] > 0 )
                {
                    listplayers[i].goldRe = totalBet * giftRank[i] / 10;
                    if (me.userid == listplayers[i].userid)
                    {
                        if (i == 0 )
                        {
                            isWin = true;
                        }
                        Constants.AddCoin(listplayers[i].goldRe);
                        Constants.SaveCoin();
                    }
                }
                else
                {
                    listplayers[i].goldRe = -beted;
                }
            }
            else
            {
                listplayers[i].goldRe = -beted;
            }
        }
        // A win gives 10 XP per seat and anything else gives 2 per seat, so 4 seats give 40 or 8.
        if(isWin)
        {
            PlayerDataManager.Instance.mPlayer.win++;
            PlayerDataManager.Instance.mPlayer.addXp(listplayers.Count * 10);
        }
        else
        {
            PlayerDataManager.Instance.mPlayer.lose++;
            PlayerDataManager.Instance.mPlayer.addXp(listplayers.Count * 2);
        }
        PlayerDataManager.Instance.mPlayer.savedata();
    }


    public void saveDataPlays(string data)
    {
        // UTF-8 text in the persistent data folder, read back by getDataplaymem.
        string filePath = Application.persistentDataPath + "/savedatpl.txt";
        FileHandler.writeBytes(filePath, System.Text.Encoding.UTF8.GetBytes(data));
    }

    public string getDataplaymem()
    {
        string results =string.Empty;
        string filePath = Application.persistentDataPath + "/savedatpl.txt";
        // Any exception while reading yields an empty string, which loaddataplay treats as no
        // data.
        try
        {
            byte[] loadedString = FileHandler.readBytes(filePath);
            results = System.Text.Encoding.UTF8.GetString(loadedString, 0, loadedString.Length);
        }
        catch (System.Exception)
        {

        }
        return results;
    }

    /// <summary>
    /// Coroutine that runs only for a logged-in player. It sends the user id, level, money, win and
    /// lose counts, crystal and gold to the game server as query parameters.
    /// </summary>
    public IEnumerator updatePlayer()
    {
        if (PlayerDataManager.Instance.mPlayer.islogin == 1)
        {
            PlayerModel p = PlayerDataManager.Instance.mPlayer;
            string url = string.Format("http://game-server.example:7982/galaxy/update?username={0}&password=&level={1}&money={2}&win={3}&lose={4}&crystal={5}&coin={6}", p.userid, p.level, p.money,p.win, p.lose, Constants.GetCrystal(),Constants.GetGold());
            using (WWW www = new WWW(url))
            {
                yield return www;
                if (www.error == null)
                {
                    string results = www.text;
                }
            }
        }
    }
}
