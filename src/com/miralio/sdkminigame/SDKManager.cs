using System.Net.NetworkInformation;
using UnityEngine;

namespace com.miralio.sdkminigame
{
/// <summary>
/// The SDK hub kept across scenes: the analytics log, the network check, and the settings the
/// Facebook features read (leaderboard and invite sizes, the texts of invites and shares).
/// </summary>
public class SDKManager : MonoBehaviour {
    public static SDKManager instance = null;

    /// <summary>
    /// Rows asked for in the friends leaderboard; the leaderboard panel shows ParaSocial.MAXI_ITEM
    /// (10) rows.
    /// </summary>
    public int limitLeaderBoard = 10;
    /// <summary>
    /// Friends offered in the random invite list; GetListInviteFriendsRandom sets it per call.
    /// </summary>
    public int limitFriendInviteRandom = 10;

    public string nameGame = "Galaxy Shooter";
    public string messageInvite = "Come and play Galaxy Shooter with me!";
    /// <summary>
    /// Text of a shared screenshot.
    /// </summary>
    public string shareFBCaption = ParaSocial.LINK_CAPTION + " - " + ParaSocial.LINK_DESCRIPTION;
    public string feedShareCaption = ParaSocial.LINK_CAPTION;
    public string feedShareDes = ParaSocial.LINK_DESCRIPTION;
    /// <summary>
    /// Picture of a feed share; empty shares the store link alone.
    /// </summary>
    public string feedShareImageUrl = ParaSocial.URLIMAGE;

    /// <summary>
    /// PNG bytes of the last screenshot taken for sharing; empty until one is taken.
    /// </summary>
    public byte[] binaryImageNearest = new byte[0];

    public ConfigLoader configLoader = new ConfigLoader();

    /// <summary>
    /// The score FacebookManager posts and ranks the player with: the player's best score, kept by
    /// DataSocial in ParaSocial.highScore.
    /// </summary>
    public int newScore
    {
        get { return ParaSocial.highScore; }
    }

    /// <summary>
    /// Only the first instance survives. A copy from a reloaded scene is destroyed at once, so the
    /// other components on its object never wake.
    /// </summary>
    void Awake()
    {
        Singleton<SDKManager>.Keep(ref instance, this);
    }

    public void LogScreenGoogleAnalytics(string screenName)
    {
        Debug.Log("Analytics screen: " + screenName);
    }

    /// <summary>
    /// Logs a purchase: its revenue, what was bought and, when known, the store transaction.
    /// </summary>
    public void LogPayMent(decimal revenue, string itemName, string transactionId)
    {
        Debug.Log("Analytics payment: " + itemName + ", revenue " + revenue
            + (string.IsNullOrEmpty(transactionId) ? string.Empty : ", transaction " + transactionId));
    }

    /// <summary>
    /// True when the device has a network connection up.
    /// </summary>
    public bool CheckNetwork()
    {
        return NetworkInterface.GetIsNetworkAvailable();
    }

    /// <summary>
    /// Asks FacebookManager for a random list of numOfFriends friends to invite; the list comes back
    /// through FacebookManager.invite_random_return_list_friends_random.
    /// </summary>
    public void GetListInviteFriendsRandom(int numOfFriends)
    {
        limitFriendInviteRandom = numOfFriends;
        if (FacebookManager.instance == null)
        {
            Debug.Log("SDKManager: no FacebookManager to get the invite list from");
            return;
        }
        FacebookManager.instance.invite_random_return_list_friends_random = SocialController.instance.ListInviteRandom;
        FacebookManager.instance.invite_random_error = SocialController.instance.Say;
        FacebookManager.instance.GetListInviteRandom();
    }
}
}
