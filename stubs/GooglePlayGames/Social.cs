// Stand-in for the engine's Social API: a local player who signs in at once; reports are recorded in SocialStandIn.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    /// <summary>The engine's default platform: every call is recorded in SocialStandIn and succeeds.</summary>
    public class Local : ISocialPlatform
    {
        public ILocalUser localUser => SocialStandIn.User;

        /// <summary>
        /// The engine's Local platform logs an error and drops a progress or score report, without
        /// calling back, while the local user is not authenticated; this one and ReportScore below
        /// record the report and call back true even when the player is signed out.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            SocialStandIn.ReportedProgress.Add((achievementID, progress));
            callback?.Invoke(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            SocialStandIn.ReportedScores.Add((score, board));
            callback?.Invoke(true);
        }

        public void ShowAchievementsUI() { SocialStandIn.AchievementsUIShown++; }

        public void ShowLeaderboardUI() { SocialStandIn.LeaderboardUIShown++; }
    }

    /// <summary>The test-facing records of sign-in and what was reported.</summary>
    public static class SocialStandIn
    {
        public class LocalUser : ILocalUser
        {
            public bool authenticated { get; internal set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback?.Invoke(true);
            }
        }

        public static readonly LocalUser User = new LocalUser();
        public static readonly List<(string id, double progress)> ReportedProgress = new List<(string, double)>();
        public static readonly List<(long score, string board)> ReportedScores = new List<(long, string)>();
        public static readonly List<(string id, int steps)> Increments = new List<(string, int)>();
        public static int AchievementsUIShown, LeaderboardUIShown;

        /// <summary>Signs the player out and clears the records.</summary>
        public static void Reset()
        {
            User.authenticated = false;
            ReportedProgress.Clear(); ReportedScores.Clear(); Increments.Clear();
            AchievementsUIShown = LeaderboardUIShown = 0;
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();
        public static ILocalUser localUser => Active.localUser;
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}
