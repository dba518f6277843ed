/*
 * Holds the state of one play session: the selected plane's index, level and rank, the map, the
 * play and player levels, gold, and a list of integer scores. The scores can be filled from the
 * comma-separated string in socres and written back to the same form with todatapost.
 */
using System.Collections.Generic;
using UnityEngine;
using ALLATRO.Sdk.Services.PlayerData;

public class DataPlayModel
{
	public DataPlayModel()
	{
        listScore = new List<int>();
        // levelPlay starts at 5 and keeps that value until init() overwrites it.
        levelPlay = 5;
    }

    public int idxPlane { get; set; }
    public int levelPlane { get; set; }
    public int rankPlane { get; set; }
    public int mapid { get; set; }
    public int maptype { get; set; }
    public int levelPlay { get; set; }
    public int levelPlayer { get; set; }
    public int gold { get; set; }
    public string socres { get; set; }

    public List<int> listScore { get; set; }

    public void init()
    {
        
        listScore.Clear();
        // currentPlane counts from one while idxPlane counts from zero, so plane 3 gives index 2,
        // which is then used for the level and rank lookups.
        idxPlane = Constants.currentPlane.Value-1;
        levelPlane = Constants.GetLevelPlane(idxPlane);
        rankPlane = Constants.GetLevelRankPlane(idxPlane);
        levelPlay = Constants.currentLevel.Value;
        mapid = OnlineManager.getInstance().mapId;
        maptype = OnlineManager.getInstance().maptype;
        gold = Constants.GetGold();
        levelPlayer = PlayerDataManager.Instance.mPlayer.level;
        
    }

    /// <summary>
    /// Sets only the plane and map fields and clears the scores; levelPlay, gold and the other
    /// fields keep their earlier values.
    /// </summary>
    public void init(int p,int lp,int rp,int m)
    {
        listScore.Clear();
        idxPlane = p;
        levelPlane = lp;
        rankPlane = rp;
        mapid = m;
    }

    /// <summary>
    /// Splits socres on commas and drops empty pieces, so "10,,20" gives [10, 20]; int.Parse throws
    /// on any piece that is not a whole number, and Split throws if socres is null.
    /// </summary>
    public void parlistScore()
    {
        listScore.Clear();
        char[] delimiterChars = { ',' };
        string[] arr = socres.Split(delimiterChars, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < arr.Length; i++)
        {
            listScore.Add(int.Parse(arr[i]));
        }
    }

    public void clear()
    {
        listScore.Clear();
    }

    /// <summary>
    /// Does the reverse of parlistScore: [10, 20] gives "10,20", and an empty list gives an empty
    /// string.
    /// </summary>
    public string todatapost()
    {
        string str = string.Empty;
        if (listScore.Count > 0)
        {
            str = listScore[0].ToString();
            for (int i = 1; i < listScore.Count; i++)
            {
                str = str + "," + listScore[i].ToString();
            }
        }
        return str;
    }
}
