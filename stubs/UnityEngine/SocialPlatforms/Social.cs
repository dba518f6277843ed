// Stand-in for the Unity engine's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): the
// local player signs in at once, as Google Play Games does here, under the fixed name "player". The
// achievements and leaderboard screens are not drawn; showing one prints one line.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static readonly LocalUser user = new LocalUser();

        public static ILocalUser localUser { get { return user; } }

        public static void ShowAchievementsUI() { Debug.Log("Social: showing achievements"); }

        public static void ShowLeaderboardUI() { Debug.Log("Social: showing leaderboards"); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string id { get; }
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }

    internal class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }
        public string id { get { return authenticated ? "player" : ""; } }
        public string userName { get { return authenticated ? "player" : ""; } }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            if (callback != null) callback(true);
        }
    }
}
