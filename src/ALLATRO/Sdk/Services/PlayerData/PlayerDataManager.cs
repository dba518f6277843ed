using System;
using System.Text;
using ALLATRO.Sdk.Services.Interfaces;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using Newtonsoft.Json;
using UnityEngine;

namespace ALLATRO.Sdk.Services.PlayerData
{
    /// <summary>
    /// Owns the local account (mPlayer) and the player's data in the cloud. The cloud copy is a
    /// Google Play saved game; the local copy is the data this device last saved or took from the
    /// cloud, kept in PlayerPrefs. The data itself is the game's JSON: this class moves and compares
    /// it, and takes the device's save (PlayerData) when the player keeps it. Listeners get a status (0 = ok) and the JSON text.
    /// </summary>
    public class PlayerDataManager
    {
        public const int STATUS_OK = 0;
        /// <summary>The cloud copy is the one this device already has: nothing new to load.</summary>
        public const int STATUS_NOT_MODIFIED = 304;
        /// <summary>There is no data to load or keep.</summary>
        public const int STATUS_NOT_FOUND = 404;
        /// <summary>The saved game could not be opened, read or written.</summary>
        public const int STATUS_ERROR = 500;

        const string SAVED_GAME_NAME = "ALLATRO.Sdk.PlayerData";
        const string LOCAL_DATA = "ALLATRO.Sdk.Services.PlayerData.local_data";

        static PlayerDataManager instance;

        public static PlayerDataManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayerDataManager();
                }
                return instance;
            }
        }

        private PlayerModel player;

        /// <summary>The local account, read from the save at first use.</summary>
        public PlayerModel mPlayer
        {
            get
            {
                if (player == null)
                {
                    player = new PlayerModel();
                    player.getMemUser();
                }
                return player;
            }
        }

        private Action<int, object> onLoad;
        private Action<int> onSave;
        private Action<object, object> onConflict;

        /// <summary>
        /// Replaces the listeners, then loads the cloud copy so the new listener hears about it.
        /// </summary>
        public void RegisterListener(Action<int, object> onLoad, Action<int> onSave, Action<object, object> onConflict)
        {
            this.onLoad = onLoad;
            this.onSave = onSave;
            this.onConflict = onConflict;
            Load();
        }

        /// <summary>
        /// Reads the cloud copy and compares it with the local one:
        /// - no cloud copy: onLoad(404, null);
        /// - no local copy yet: the cloud copy becomes the local one, onLoad(0, data);
        /// - both the same: onLoad(304, null), nothing to re-read;
        /// - they differ: onConflict(local, remote), until ResolveConflict picks one.
        /// </summary>
        public void Load()
        {
            ReadRemote((status, remote) =>
            {
                if (status != STATUS_OK)
                {
                    Debug.Log("PlayerDataManager: load failed, status " + status);
                    if (onLoad != null) onLoad(status, null);
                    return;
                }
                if (string.IsNullOrEmpty(remote))
                {
                    if (onLoad != null) onLoad(STATUS_NOT_FOUND, null);
                    return;
                }
                string local = LocalData;
                if (string.IsNullOrEmpty(local))
                {
                    LocalData = remote;
                    if (onLoad != null) onLoad(STATUS_OK, remote);
                }
                else if (local == remote)
                {
                    if (onLoad != null) onLoad(STATUS_NOT_MODIFIED, null);
                }
                else
                {
                    Debug.Log("PlayerDataManager: local and cloud data differ");
                    if (onConflict != null) onConflict(local, remote);
                }
            });
        }

        /// <summary>
        /// Keeps the data (JSON text, or an object that is serialized to JSON) as the local copy
        /// and writes it to the cloud; onSave gets the status.
        /// </summary>
        public void Save(object data)
        {
            if (data == null)
            {
                if (onSave != null) onSave(STATUS_NOT_FOUND);
                return;
            }
            string json = data as string ?? JsonConvert.SerializeObject(data);
            LocalData = json;
            WriteRemote(json, status =>
            {
                if (onSave != null) onSave(status);
            });
        }

        /// <summary>
        /// LOCAL keeps the device's save as it stands now and writes it over the cloud copy, as Save
        /// does (onSave). REMOTE takes the cloud copy as the local one and hands it to onLoad, as a
        /// load does.
        /// </summary>
        public void ResolveConflict(DataId dataId)
        {
            if (dataId == DataId.LOCAL)
            {
                Save(global::PlayerData.FromSave());
            }
            else
            {
                ReadRemote((status, remote) =>
                {
                    if (status == STATUS_OK && string.IsNullOrEmpty(remote))
                    {
                        status = STATUS_NOT_FOUND;
                    }
                    if (status != STATUS_OK)
                    {
                        if (onLoad != null) onLoad(status, null);
                        return;
                    }
                    LocalData = remote;
                    if (onLoad != null) onLoad(STATUS_OK, remote);
                });
            }
        }

        private string LocalData
        {
            get { return PlayerPrefs.GetString(LOCAL_DATA, string.Empty); }
            set { PlayerPrefs.SetString(LOCAL_DATA, value); }
        }

        /// <summary>Calls done(status, text); the text is null when the saved game is empty.</summary>
        private void ReadRemote(Action<int, string> done)
        {
            ISavedGameClient client = PlayGamesPlatform.Instance.SavedGame;
            client.OpenWithAutomaticConflictResolution(SAVED_GAME_NAME, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseMostRecentlySaved,
                (openStatus, game) =>
                {
                    if (openStatus != SavedGameRequestStatus.Success)
                    {
                        done(STATUS_ERROR, null);
                        return;
                    }
                    client.ReadBinaryData(game, (readStatus, bytes) =>
                    {
                        if (readStatus != SavedGameRequestStatus.Success)
                        {
                            done(STATUS_ERROR, null);
                            return;
                        }
                        done(STATUS_OK, bytes == null || bytes.Length == 0 ? null : Encoding.UTF8.GetString(bytes));
                    });
                });
        }

        private void WriteRemote(string json, Action<int> done)
        {
            ISavedGameClient client = PlayGamesPlatform.Instance.SavedGame;
            client.OpenWithAutomaticConflictResolution(SAVED_GAME_NAME, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseMostRecentlySaved,
                (openStatus, game) =>
                {
                    if (openStatus != SavedGameRequestStatus.Success)
                    {
                        done(STATUS_ERROR);
                        return;
                    }
                    SavedGameMetadataUpdate update = new SavedGameMetadataUpdate.Builder()
                        .WithUpdatedDescription("Player data " + DateTime.UtcNow.ToString("u"))
                        .Build();
                    client.CommitUpdate(game, update, Encoding.UTF8.GetBytes(json), (commitStatus, saved) =>
                    {
                        done(commitStatus == SavedGameRequestStatus.Success ? STATUS_OK : STATUS_ERROR);
                    });
                });
        }
    }
}
