// Stand-in for Google Play Games saved games (GooglePlayGames.BasicApi.SavedGame): each saved game is
// a file in the folder SavedGames under Application.persistentDataPath ("NAME.sav" holds the data,
// "NAME.meta" the description and played time), read and written for real. Callbacks run at once.
// The select screen is not drawn: it picks the most recently saved game, or is closed when there is none.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Only three of the real client's statuses are reported here: the real enum also has timeout
    /// and sign-in failures, which cannot happen in this stub.
    /// </summary>
    public enum SavedGameRequestStatus { Success = 1, InternalError = -2, BadInputError = -4 }

    public enum SelectUIStatus { SavedGameSelected = 1, UserClosedUI = 2 }

    public enum ConflictResolutionStrategy { UseLongestPlaytime, UseMostRecentlySaved }

    public interface ISavedGameMetadata
    {
        string Filename { get; }
        string Description { get; }
        TimeSpan TotalTimePlayed { get; }
        DateTime LastModifiedTimestamp { get; }
    }

    public class SavedGameMetadataUpdate
    {
        internal string description;
        internal TimeSpan? playedTime;

        public class Builder
        {
            readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

            public Builder WithUpdatedDescription(string description)
            {
                update.description = description;
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan playedTime)
            {
                update.playedTime = playedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate { description = update.description, playedTime = update.playedTime };
            }
        }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback);
    }

    internal class SavedGameFile : ISavedGameMetadata
    {
        public string Filename { get; set; }
        public string Description { get; set; }
        public TimeSpan TotalTimePlayed { get; set; }
        public DateTime LastModifiedTimestamp { get; set; }
    }

    internal class SavedGameClient : ISavedGameClient
    {
        class Meta
        {
            public string description;
            public long playedTicks;
        }

        static string Folder { get { return Path.Combine(Application.persistentDataPath, "SavedGames"); } }
        static string DataPath(string name) { return Path.Combine(Folder, name + ".sav"); }
        static string MetaPath(string name) { return Path.Combine(Folder, name + ".meta"); }

        // Google Play takes names of up to 100 letters, digits and "-._~".
        static bool ValidName(string name) { return name != null && Regex.IsMatch(name, "^[A-Za-z0-9._~-]{1,100}$"); }

        /// <summary>The saved game of that name as it is on disk; a new empty one when it has no file yet.</summary>
        static SavedGameFile Load(string name)
        {
            var game = new SavedGameFile { Filename = name, Description = "" };
            if (!File.Exists(DataPath(name))) return game;
            // The timestamp is the data file's local last-write time, not the modification time
            // kept by the Google Play Games service.
            game.LastModifiedTimestamp = File.GetLastWriteTime(DataPath(name));
            if (File.Exists(MetaPath(name)))
            {
                Meta meta = JsonConvert.DeserializeObject<Meta>(File.ReadAllText(MetaPath(name)));
                game.Description = meta.description ?? "";
                game.TotalTimePlayed = TimeSpan.FromTicks(meta.playedTicks);
            }
            return game;
        }

        static List<ISavedGameMetadata> All()
        {
            if (!Directory.Exists(Folder)) return new List<ISavedGameMetadata>();
            return Directory.GetFiles(Folder, "*.sav")
                .Select(f => (ISavedGameMetadata)Load(Path.GetFileNameWithoutExtension(f)))
                .OrderByDescending(g => g.LastModifiedTimestamp)
                .ToList();
        }

        /// <summary>
        /// The data source and resolution strategy are ignored here, since one local file per name
        /// never conflicts; the real client uses the strategy to choose between conflicting copies.
        /// </summary>
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!ValidName(filename)) { callback(SavedGameRequestStatus.BadInputError, null); return; }
            SavedGameFile game;
            try { game = Load(filename); }
            catch (Exception e) when (e is IOException || e is JsonException) { callback(SavedGameRequestStatus.InternalError, null); return; }
            callback(SavedGameRequestStatus.Success, game);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            if (metadata == null || !ValidName(metadata.Filename)) { completedCallback(SavedGameRequestStatus.BadInputError, null); return; }
            byte[] data;
            try { data = File.Exists(DataPath(metadata.Filename)) ? File.ReadAllBytes(DataPath(metadata.Filename)) : new byte[0]; }
            catch (IOException) { completedCallback(SavedGameRequestStatus.InternalError, null); return; }
            completedCallback(SavedGameRequestStatus.Success, data);
        }

        /// <summary>
        /// This stub commits through any metadata whose name is valid, even metadata that was never
        /// opened or was already committed; the real client needs metadata from an open call.
        /// </summary>
        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (metadata == null || !ValidName(metadata.Filename) || updatedBinaryData == null)
            {
                callback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            string name = metadata.Filename;
            var meta = new Meta
            {
                description = updateForMetadata != null && updateForMetadata.description != null ? updateForMetadata.description : metadata.Description,
                playedTicks = (updateForMetadata != null && updateForMetadata.playedTime.HasValue ? updateForMetadata.playedTime.Value : metadata.TotalTimePlayed).Ticks
            };
            SavedGameFile game;
            try
            {
                Directory.CreateDirectory(Folder);
                File.WriteAllBytes(DataPath(name), updatedBinaryData);
                File.WriteAllText(MetaPath(name), JsonConvert.SerializeObject(meta));
                game = Load(name);
            }
            catch (IOException) { callback(SavedGameRequestStatus.InternalError, null); return; }
            callback(SavedGameRequestStatus.Success, game);
        }

        public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
        {
            List<ISavedGameMetadata> games;
            try { games = All(); }
            catch (Exception e) when (e is IOException || e is JsonException) { callback(SavedGameRequestStatus.InternalError, new List<ISavedGameMetadata>()); return; }
            callback(SavedGameRequestStatus.Success, games);
        }

        /// <summary>
        /// The display limit and the create and delete switches are ignored here.
        /// </summary>
        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback)
        {
            ISavedGameMetadata latest;
            try { latest = All().FirstOrDefault(); }
            catch (Exception e) when (e is IOException || e is JsonException) { latest = null; }
            if (latest == null)
            {
                Debug.Log("Google Play Games: '" + uiTitle + "' closed, no saved game");
                callback(SelectUIStatus.UserClosedUI, null);
                return;
            }
            Debug.Log("Google Play Games: '" + uiTitle + "' selected saved game " + latest.Filename);
            callback(SelectUIStatus.SavedGameSelected, latest);
        }
    }
}
