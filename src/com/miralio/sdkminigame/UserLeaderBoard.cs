using UnityEngine;

namespace com.miralio.sdkminigame
{
/// <summary>
/// One Facebook user in the friends leaderboard or in the random invite list. An entry built
/// without an avatar, or with one that has no picture (a sprite made before the picture arrived),
/// gets a blank 128x128 sprite, so the avatar can always be saved with the leaderboard.
/// </summary>
public class UserLeaderBoard
{
    public string id;
    public string userName;
    public int score;
    public Sprite avatar;

    private const int avatarSize = 128;

    public UserLeaderBoard(string id, string userName, int score)
        : this(id, userName, score, null)
    {
    }

    public UserLeaderBoard(string id, string userName, Sprite avatar)
        : this(id, userName, 0, avatar)
    {
    }

    public UserLeaderBoard(string id, string userName, int score, Sprite avatar)
    {
        this.id = id;
        this.userName = userName;
        this.score = score;
        if (avatar != null && avatar.texture != null)
        {
            this.avatar = avatar;
        }
        else
        {
            this.avatar = Sprite.Create(new Texture2D(avatarSize, avatarSize), new Rect(0, 0, avatarSize, avatarSize), Vector2.zero);
        }
    }
}
}
