// Stand-in for Google Play Games, a sign-in service: the local user signs in at once, reported
// achievements are kept here, and the "UI" is a line printed. Nothing reaches Google.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }

        // Ids of the achievements reported as unlocked.
        public readonly HashSet<string> unlocked = new HashSet<string>();

        public static void InitializeInstance(GooglePlayGames.BasicApi.PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        // Makes it the platform behind Social.
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("[Google Play] signed in");
            callback(true);
        }

        public void SignOut()
        {
            authenticated = false;
            Console.WriteLine("[Google Play] signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated && progress >= 100)
            {
                unlocked.Add(achievementID);
            }
            callback(authenticated);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("[Google Play] achievements: " + string.Join(", ", unlocked));
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("[Google Play] leaderboards");
        }
    }
}
