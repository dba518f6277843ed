// Stand-in for Google Play Games (GooglePlayGames): the platform object with its saved-game client.
// Signing in goes through the engine's Social local user, which always succeeds here.
using System;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null) instance = new PlayGamesPlatform();
                return instance;
            }
        }

        readonly ISavedGameClient savedGame = new SavedGameClient();

        public ISavedGameClient SavedGame { get { return savedGame; } }

        public ILocalUser localUser { get { return Social.localUser; } }

        public void Authenticate(Action<bool> callback) { Social.localUser.Authenticate(callback); }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }
}
