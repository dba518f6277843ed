using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The level leaderboards' database on the game server: each level's best scores, the players'
/// data (name, avatar, total score), and the top lists, as JSON.
/// </summary>
public class NDatabase : MonoBehaviour
{
    public static NDatabase Instance;

    public string url = "http://game-server.example:7982/ndatabase/";

    void Awake()
    {
        Singleton<NDatabase>.Keep(ref Instance, this);
    }

    WWWForm Player()
    {
        var form = new WWWForm();
        form.AddField("id", NProfileManager.id);
        form.AddField("name", NProfileManager.name);
        form.AddField("avatar", NProfileManager.avatarUrl);
        return form;
    }

    public void PostScoreLevel(int level, int score, Action onDone)
    {
        WWWForm form = Player();
        form.AddField("level", level.ToString());
        form.AddField("score", score.ToString());
        StartCoroutine(Send(new WWW(url + "score", form), text => { if (onDone != null) onDone(); }));
    }

    /// <summary>Posts the player's data with the total score.</summary>
    public void PostData(Action onDone)
    {
        WWWForm form = Player();
        form.AddField("email", NProfileManager.email);
        form.AddField("score", NProfileManager.score.ToString());
        StartCoroutine(Send(new WWW(url + "player", form), text => { if (onDone != null) onDone(); }));
    }

    /// <summary>The level's best scores as a JSON list of {name, score, avatar, facebookID}, best first.</summary>
    public void GetLevelTopScore(int level, Action<string> onJson)
    {
        NDatabaseWaiting.Instance.ShowWaiting();
        StartCoroutine(Send(new WWW(url + "top?level=" + level), onJson));
    }

    /// <summary>The player's data as the database keeps it, or "null" when it has none.</summary>
    public void GetDataLoadData(Action<string> onText)
    {
        StartCoroutine(Send(new WWW(url + "player?id=" + WWW.EscapeURL(NProfileManager.id)), onText));
    }

    /// <summary>Every player by total score, as the same JSON list, best first.</summary>
    public void GetTopPlayers(Action<string> onJson)
    {
        StartCoroutine(Send(new WWW(url + "players"), onJson));
    }

    /// <summary>An answer that did not come is an empty one.</summary>
    IEnumerator Send(WWW www, Action<string> onText)
    {
        yield return www;
        if (www.error != null)
            Debug.Log("NDatabase: " + www.error);
        onText(www.error == null ? www.text : string.Empty);
    }
}
