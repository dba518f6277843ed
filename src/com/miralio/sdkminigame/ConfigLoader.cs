using System;

namespace com.miralio.sdkminigame
{
/// <summary>
/// Where FacebookManager sends the player's profile (MemberInfor) on the SDK server, and the key
/// that request carries in its X-API-KEY header.
/// </summary>
[Serializable]
public class ConfigLoader
{
    public string urlSendMemberInfor = "http://game-server.example:7982/galaxy/member";
    /// <summary>
    /// The studio's key came from the remote config; none is kept in the game, so the header is sent
    /// empty.
    /// </summary>
    public string apiKey = string.Empty;
}
}
