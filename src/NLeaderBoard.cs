using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

/// <summary>
/// The leaderboard popup of all players by total score: the friends' board lists the player and
/// the Facebook friends, the global board everyone.
/// </summary>
public class NLeaderBoard : MonoBehaviour
{
    public static NLeaderBoard Instance;

    public bool noFriendLeaderBoard;
    public GameObject contentScroll;
    public GameObject prefabItem;
    List<GameObject> rows = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    public void OpenLeaderBoard()
    {
        noFriendLeaderBoard = com.miralio.sdkminigame.FacebookManager.instance.GetLeaderBoard().Count <= 1;
        NProfileManager.Instance.LoadDataDB();
    }

    public void ViewFriend()
    {
        var friends = new List<string> { NProfileManager.id };
        foreach (com.miralio.sdkminigame.UserLeaderBoard user in com.miralio.sdkminigame.FacebookManager.instance.GetLeaderBoard())
            friends.Add(user.id);
        NDatabase.Instance.GetTopPlayers(json => List(json, friends));
    }

    public void ViewGlobal()
    {
        NDatabase.Instance.GetTopPlayers(json => List(json, null));
    }

    /// <summary>The players of the list (all, or only those named), best first, the player's own row marked.</summary>
    void List(string json, List<string> only)
    {
        rows.ForEach(Destroy);
        rows.Clear();
        var players = Json.Deserialize(json) as List<object>;
        if (players == null)
            return;
        foreach (Dictionary<string, object> player in players)
        {
            string id = player["facebookID"].ToString();
            if (only != null && !only.Contains(id))
                continue;
            GameObject go = Instantiate(prefabItem, contentScroll.transform);
            rows.Add(go);
            NFriendPanelTop row = go.GetComponent<NFriendPanelTop>();
            row.SetData(player["name"].ToString(), int.Parse(player["score"].ToString()), player["avatar"].ToString());
            if (id == NProfileManager.id)
                row.outline.color = new Color32(109, 255, 98, 255);
        }
    }
}
