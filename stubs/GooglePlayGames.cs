// Stand-in for the Google Play Games plugin (GooglePlayGames, GooglePlayGames.BasicApi): no Google
// server is reached. Sign-in signs the local player in; achievements and the best score per
// leaderboard are recorded while signed in, and the UIs print what is recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public sealed class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; internal set; }
        public string userName { get { return authenticated ? "Player" : ""; } }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public sealed class PlayGamesPlatform : ISocialPlatform
    {
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        /// <summary>Achievement id to progress, as reported.</summary>
        public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
        /// <summary>Leaderboard id to the best score reported.</summary>
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }

        public ILocalUser localUser { get { return user; } }

        /// <summary>
        /// The configuration is ignored, and a fresh platform replaces any earlier one, taking its
        /// recorded achievements and scores with it; the plugin applies the configuration.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null)
                Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// silent is ignored and sign-in always succeeds at once, where the plugin may show its UI
        /// or fail.
        /// </summary>
        public void Authenticate(Action<bool> callback, bool silent) { user.Authenticate(callback); }

        public bool IsAuthenticated() { return user.authenticated; }

        public void SignOut()
        {
            user.authenticated = false;
            Console.WriteLine("Play Games: signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated)
                Achievements[achievementID] = progress;
            callback(user.authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated)
                Scores[board] = Scores.TryGetValue(board, out long best) ? Math.Max(best, score) : score;
            callback(user.authenticated);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("Play Games achievements: " + string.Join(", ", Achievements.Select(a => a.Key + " " + a.Value + "%")));
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Play Games leaderboards: " + string.Join(", ", Scores.Select(s => s.Key + " " + s.Value)));
        }
    }
}
