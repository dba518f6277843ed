using System;
using System.Text;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using Newtonsoft.Json;

/// <summary>Google Play Games: the sign-in and the saved game that keeps the whole save (PlayerData).</summary>
public class PlayGameServiceManager : MonoBehaviour
{
    const string SAVE_NAME = "save";

    public bool isAuthenticate;

    /// <summary>Reads the saved game picked into the player's save (through the menu's reader), then reports how it went.</summary>
    public void LoadGame(string name, Action<SavedGameRequestStatus> callback)
    {
        ISavedGameClient client = PlayGamesPlatform.Instance.SavedGame;
        client.OpenWithAutomaticConflictResolution(name, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, (status, game) =>
        {
            if (status != SavedGameRequestStatus.Success)
            {
                callback(status);
                return;
            }
            client.ReadBinaryData(game, (readStatus, data) =>
            {
                // A saved game that holds no data has nothing to load: the load failed.
                if (readStatus == SavedGameRequestStatus.Success && data.Length == 0)
                    readStatus = SavedGameRequestStatus.InternalError;
                if (readStatus == SavedGameRequestStatus.Success)
                    MenuEventListener.instance.ReadData(JsonConvert.DeserializeObject<PlayerData>(Encoding.UTF8.GetString(data)));
                callback(readStatus);
            });
        });
    }

    /// <summary>Writes the whole save to the saved game.</summary>
    public void SaveGame(PlayerData playerData)
    {
        ISavedGameClient client = PlayGamesPlatform.Instance.SavedGame;
        client.OpenWithAutomaticConflictResolution(SAVE_NAME, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, (status, game) =>
        {
            if (status != SavedGameRequestStatus.Success)
                return;
            var update = new SavedGameMetadataUpdate.Builder().WithUpdatedDescription("Level " + playerData.levelCompleted).WithUpdatedPlayedTime(game.TotalTimePlayed).Build();
            client.CommitUpdate(game, update, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(playerData)), (commitStatus, saved) => Debug.Log("Saved game: " + commitStatus));
        });
    }
}
