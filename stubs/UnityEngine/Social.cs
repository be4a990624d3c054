// Part of the Unity engine stand-in (headless): Social and UnityEngine.SocialPlatforms. Social forwards
// to Social.Active (the Google Play Games stand-in sets its platform there); before that a local
// platform answers: the local user signs in, progress and scores are kept in memory.
// UnityEngine.Apple.ReplayKit is only the namespace the game imports.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }
        string userName { get; }
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        void Authenticate(Action<bool, string> callback);
        bool authenticated { get; }
    }

    /// <summary>
    /// This interface has only these five members, unlike Unity's ISocialPlatform, which also
    /// declares members such as LoadAchievements, LoadScores and CreateLeaderboard.
    /// </summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    /// <summary>The platform in force until another one is made active.</summary>
    public class Local : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            bool m_Authenticated;
            public string id { get { return "0"; } }
            public string userName { get { return "Local User"; } }
            public Texture2D image { get { return null; } }
            public bool authenticated { get { return m_Authenticated; } }
            public void Authenticate(Action<bool> callback) { m_Authenticated = true; if (callback != null) callback(true); }
            public void Authenticate(Action<bool, string> callback) { m_Authenticated = true; if (callback != null) callback(true, null); }
        }

        readonly LocalUser m_LocalUser = new LocalUser();
        readonly Dictionary<string, double> m_Progress = new Dictionary<string, double>();
        readonly Dictionary<string, long> m_Scores = new Dictionary<string, long>();

        public ILocalUser localUser { get { return m_LocalUser; } }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool ok = m_LocalUser.authenticated;
            if (ok) m_Progress[achievementID] = progress;
            else Debug.LogError("Not authenticated");
            if (callback != null) callback(ok);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = m_LocalUser.authenticated;
            if (ok)
            {
                long best;
                if (!m_Scores.TryGetValue(board, out best) || score > best) m_Scores[board] = score;
            }
            else Debug.LogError("Not authenticated");
            if (callback != null) callback(ok);
        }

        public void ShowAchievementsUI() { Debug.Log("ShowAchievementsUI not implemented"); }

        public void ShowLeaderboardUI() { Debug.Log("ShowLeaderboardUI not implemented"); }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform s_Active;

        public static ISocialPlatform Active
        {
            get { return s_Active ?? (s_Active = new Local()); }
            set { s_Active = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.Apple.ReplayKit
{
}
