// Stand-in for the Play Games plug-in: the engine's local Social platform plus increments and sign-out.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        static PlayGamesPlatform instance;

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        /// <summary>Makes Play Games the platform behind Social.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            SocialStandIn.Increments.Add((achievementID, steps));
            callback?.Invoke(true);
        }

        public void SignOut() { SocialStandIn.User.authenticated = false; }
    }
}

namespace GooglePlayGames.BasicApi
{
    internal class Placeholder { }
}
