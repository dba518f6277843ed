/*
 * Plain data for a ranking reply: RankModel holds one entry and ListRankModel wraps the entry
 * array and a count, as deserialized by RankControl. uiItem and typeRank are filled in by
 * RankControl after loading.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankModel
{
    public RankModel()
    {
        // Names default to empty strings, so an entry missing them shows blank text.
        username = string.Empty;
        displayname = string.Empty;
    }

    public RectTransform uiItem;
	public string username { get; set; }
	public string displayname { get; set; }
    public int win { get; set; }
    public int lose { get; set; }
    public int lelvel { get; set; }
    public int money { get; set; }
    public int typeRank;
    public int typeUser { get; set; }
    public int typelogin { get; set; }

    public int crystal { get; set; }
}
public class ListRankModel
{
    public ListRankModel()
    {
        // arr starts empty, so the wrapper is still usable when the reply has no arr field.
        arr = new List<RankModel>();
    }
    public List<RankModel> arr { get; set; }
    public int count { get; set; }

}
