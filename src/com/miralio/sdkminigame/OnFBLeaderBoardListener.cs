using System.Collections.Generic;

namespace com.miralio.sdkminigame
{
/// <summary>
/// A finished list of Facebook users: the friends leaderboard, or the friends picked for a random
/// invite.
/// </summary>
public delegate void OnFBLeaderBoardListener(List<UserLeaderBoard> list);
}
