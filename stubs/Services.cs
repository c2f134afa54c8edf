// Stand-ins for two outside services that can't be had here: Unity Ads (an ad service) and Google
// Play Games (sign-in and a leaderboard). Only the members that src/ calls; they do the work in
// memory. Not the vendors' code.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;
        static ShowOptions playing;
        /// <summary>Stand-in only: what the next shown ad answers; a test may set another.</summary>
        public static ShowResult result = ShowResult.Finished;
        /// <summary>Stand-in only: how many ads were shown.</summary>
        public static int shown;

        public static bool isSupported => true;
        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady() => initialized;
        public static bool IsReady(string placementId) => initialized;
        public static void Show() => shown++;

        public static void Show(string placementId, ShowOptions options)
        {
            shown++;
            playing = options;
        }

        /// <summary>An ad plays until the next frame, then answers.</summary>
        internal static void Finish()
        {
            var options = playing;
            playing = null;
            options?.resultCallback?.Invoke(result);
        }

        internal static void Reset()
        {
            initialized = false;
            playing = null;
            result = ShowResult.Finished;
            shown = 0;
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
        /// <summary>The best score kept for each leaderboard id.</summary>
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public ILocalUser localUser { get; } = new BasicApi.PlayGamesLocalUser();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated && (!scores.TryGetValue(board, out long best) || score > best))
            {
                scores[board] = score;
            }
            callback(localUser.authenticated);
        }

        public void ShowLeaderboardUI(string leaderboardId)
            => Debug.Log("Leaderboard " + leaderboardId + ": " + (scores.TryGetValue(leaderboardId, out long best) ? best : 0));

        internal static void Reset()
        {
            Instance = new PlayGamesPlatform();
            Social.Active = null;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesLocalUser : ILocalUser
    {
        /// <summary>A test may sign the player out.</summary>
        public bool authenticated { get; set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}
