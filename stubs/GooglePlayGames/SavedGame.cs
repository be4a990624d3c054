// Stand-in for the Google Play Games plugin for Unity (GooglePlayGames.BasicApi.SavedGame, old 0.9.x API):
// each saved game is a file under Application.persistentDataPath/SavedGames (data in <name>, description
// and played time in <name>.meta); requests are answered at once.
using System;
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy
    {
        UseUnmerged
    }

    public enum SavedGameRequestStatus
    {
        Success = 1
    }

    /// <summary>
    /// Declares no members in this stub, while the plugin's ISavedGameMetadata exposes properties
    /// such as Filename, Description and TotalTimePlayed; code here must cast to SavedGameMetadata
    /// to reach them.
    /// </summary>
    public interface ISavedGameMetadata
    {
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
    }

    public struct SavedGameMetadataUpdate
    {
        internal string UpdatedDescription;
        internal TimeSpan? UpdatedPlayedTime;

        public struct Builder
        {
            string mDescription;
            TimeSpan? mPlayedTime;

            public Builder WithUpdatedDescription(string description)
            {
                mDescription = description;
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan playedTime)
            {
                mPlayedTime = playedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate { UpdatedDescription = mDescription, UpdatedPlayedTime = mPlayedTime };
            }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.SavedGame;

    class SavedGameMetadata : ISavedGameMetadata
    {
        internal string Filename;
        internal string Description;
        internal TimeSpan TotalTimePlayed;
    }

    class SavedGameClient : ISavedGameClient
    {
        static string DataPath(string filename)
        {
            return Path.Combine(Application.persistentDataPath, "SavedGames", filename);
        }

        static SavedGameMetadata ReadMetadata(string filename)
        {
            var metadata = new SavedGameMetadata { Filename = filename, Description = string.Empty };
            string metaPath = DataPath(filename) + ".meta";
            if (File.Exists(metaPath))
            {
                string[] lines = File.ReadAllLines(metaPath);
                metadata.Description = lines[0];
                metadata.TotalTimePlayed = TimeSpan.FromTicks(long.Parse(lines[1]));
            }
            return metadata;
        }

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DataPath(filename)));
            // The source and resolutionStrategy arguments are ignored, and the answer is always
            // Success from local files; the plugin can also report errors such as a timeout or
            // failed authentication.
            callback(SavedGameRequestStatus.Success, ReadMetadata(filename));
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            // There is no check that the metadata is still open; another ISavedGameMetadata makes
            // this cast throw.
            var opened = (SavedGameMetadata)metadata;
            string description = updateForMetadata.UpdatedDescription ?? opened.Description;
            TimeSpan playedTime = updateForMetadata.UpdatedPlayedTime ?? opened.TotalTimePlayed;
            File.WriteAllBytes(DataPath(opened.Filename), updatedBinaryData);
            File.WriteAllLines(DataPath(opened.Filename) + ".meta", new[] { description, playedTime.Ticks.ToString() });
            Debug.Log("[Play Games] saved game " + opened.Filename + " written: " + updatedBinaryData.Length + " bytes, " + description);
            callback(SavedGameRequestStatus.Success, ReadMetadata(opened.Filename));
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            string path = DataPath(((SavedGameMetadata)metadata).Filename);
            completedCallback(SavedGameRequestStatus.Success, File.Exists(path) ? File.ReadAllBytes(path) : new byte[0]);
        }
    }
}
