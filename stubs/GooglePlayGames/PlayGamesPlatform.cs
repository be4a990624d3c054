// Stand-in for the Google Play Games plugin for Unity (GooglePlayGames.PlayGamesPlatform, old 0.9.x API):
// the player signs in as a local player; achievements and leaderboards are kept in memory and logged;
// saved games are files under Application.persistentDataPath; real-time multiplayer never finds an opponent.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform sInstance;

        public static bool DebugLogEnabled { get; set; }

        readonly PlayGamesLocalUser mLocalUser = new PlayGamesLocalUser();
        readonly Dictionary<string, double> mAchievementProgress = new Dictionary<string, double>();
        readonly Dictionary<string, int> mAchievementSteps = new Dictionary<string, int>();
        readonly Dictionary<string, long> mBestScores = new Dictionary<string, long>();
        readonly RealTimeMultiplayerClient mRealTime;
        readonly SavedGameClient mSavedGame = new SavedGameClient();

        PlayGamesPlatform()
        {
            mRealTime = new RealTimeMultiplayerClient(mLocalUser);
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (sInstance == null)
                    sInstance = new PlayGamesPlatform();
                return sInstance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            // Saved games need no switch here and no invitation ever arrives, so the settings are not kept.
            // A new run of the app (the engine has cleared Social.Active) starts signed out.
            if (sInstance == null || Social.Active != sInstance)
                sInstance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return mLocalUser; } }

        public IRealTimeMultiplayerClient RealTime { get { return mRealTime; } }

        public ISavedGameClient SavedGame { get { return mSavedGame; } }

        public void SignOut()
        {
            mLocalUser.SignOut();
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!mLocalUser.authenticated)
            {
                callback(false);
                return;
            }
            double known;
            // Any progress value is only stored, with the highest one kept. In the plugin, 0
            // reveals an achievement, 100 unlocks it, and values in between set an incremental
            // achievement's steps.
            if (!mAchievementProgress.TryGetValue(achievementID, out known) || progress > known)
                mAchievementProgress[achievementID] = progress;
            Debug.Log("[Play Games] achievement " + achievementID + " progress " + mAchievementProgress[achievementID]);
            callback(true);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            if (!mLocalUser.authenticated)
            {
                callback(false);
                return;
            }
            int known;
            mAchievementSteps.TryGetValue(achievementID, out known);
            // Steps add up with no upper limit and nothing is unlocked, unlike the plugin, which
            // stops at the achievement's total and unlocks it there.
            mAchievementSteps[achievementID] = known + steps;
            Debug.Log("[Play Games] achievement " + achievementID + " steps " + mAchievementSteps[achievementID]);
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!mLocalUser.authenticated)
            {
                callback(false);
                return;
            }
            long best;
            if (!mBestScores.TryGetValue(board, out best) || score > best)
                mBestScores[board] = score;
            Debug.Log("[Play Games] leaderboard " + board + " score " + score + " best " + mBestScores[board]);
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            // These UI calls only log counts; no screen opens, unlike the plugin, which shows the
            // Play Games achievements or leaderboard UI.
            Debug.Log("[Play Games] achievements UI: " + mAchievementProgress.Count + " with progress, " + mAchievementSteps.Count + " incremented");
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("[Play Games] leaderboards UI: " + mBestScores.Count + " boards");
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            long best;
            mBestScores.TryGetValue(leaderboardId, out best);
            Debug.Log("[Play Games] leaderboard UI " + leaderboardId + ": best " + best);
        }
    }

    /// <summary>The local player: signing in always succeeds.</summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }
        public string id { get; private set; }
        public string userName { get; private set; }
        public Texture2D image { get { return null; } }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            id = "local";
            // The name is the operating system's user name, not a Play Games profile name.
            userName = Environment.UserName;
            Debug.Log("[Play Games] signed in as " + userName);
            callback(true);
        }

        public void Authenticate(Action<bool, string> callback)
        {
            Authenticate(success => callback(success, string.Empty));
        }

        internal void SignOut()
        {
            authenticated = false;
            id = null;
            userName = null;
            Debug.Log("[Play Games] signed out");
        }
    }
}
