/*
 * Static profile data that the leaderboard code shares across scenes: Facebook id, name and avatar
 * URL, the current level and its score, and a running total kept in PlayerPrefs under allScore.
 * Awake replaces the starting value of score with the saved total.
 */
using UnityEngine;

public class NProfileManager : MonoBehaviour
{
    public static NProfileManager Instance;
    public static int score = 9999;
    public static string avatarUrl = string.Empty;
    public static string name = string.Empty;
    public static string email = string.Empty;
    public static string id = string.Empty;
    public static int currentScoreLevel = 0;
    public static int currentLevel = 0;

    int coin;
    public static Sprite avatar;



    /// <summary>The logged-in Facebook user, whose id and name the level boards post and mark.</summary>
    public static void SetFacebookUser(string id, string name)
    {
        NProfileManager.id = id;
        NProfileManager.name = name;
        // The avatar URL is the id placed between the two ParaSocial parts.
        avatarUrl = ParaSocial.URL1FB + id + ParaSocial.URL2FB;
    }

    public int GetPlayerCoin()
    {
        return coin;
    }

    public void LoadDataDB()
    {
        // The text "null" means the database has no record for this player, so data is posted
        // first and the board opens in the post's callback; otherwise the board opens at once.
        // noFriendLeaderBoard picks the global view over the friend view.
        NDatabase.Instance.GetDataLoadData((s) =>
        {
            print(s);
            if (s == "null")
            {
                if (!NLeaderBoard.Instance.noFriendLeaderBoard)
                {
                    NDatabase.Instance.PostData(NLeaderBoard.Instance.ViewFriend);
                }
                else
                {
                    NDatabase.Instance.PostData(NLeaderBoard.Instance.ViewGlobal);
                }
            }
            else
            {
                if (!NLeaderBoard.Instance.noFriendLeaderBoard)
                {
                    NLeaderBoard.Instance.ViewFriend();
                }
                else
                {
                    NLeaderBoard.Instance.ViewGlobal();
                }
            }
        });
    }

    /// <summary>
    /// Adds a gain to the saved total: allScore 500 and SaveScore(30) give 530, both in the static
    /// field and in PlayerPrefs.
    /// </summary>
    public void SaveScore(int score)
    {
        NProfileManager.score = score + PlayerPrefs.GetInt("allScore", 0);
        PlayerPrefs.SetInt("allScore", NProfileManager.score);
    }

    void Awake()
    {
        Instance = this;
        score = PlayerPrefs.GetInt("allScore", 0);
        print("score" + score);
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
