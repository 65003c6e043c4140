// Stand-in for the Play Games plugin (GooglePlayGames): one local player who signs in at once,
// leaderboards kept in memory for the run, and a leaderboard "UI" printed as lines.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }

        PlayGamesLocalUser user = new PlayGamesLocalUser();
        // leaderboard id -> player -> best score
        Dictionary<string, Dictionary<string, long>> leaderboards = new Dictionary<string, Dictionary<string, long>>();

        /// <summary>
        /// Makes Play Games the active social platform.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            if (Instance == null)
            {
                Instance = new PlayGamesPlatform();
            }
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback(false);
                return;
            }
            if (!leaderboards.TryGetValue(board, out Dictionary<string, long> scores))
            {
                leaderboards[board] = scores = new Dictionary<string, long>();
            }
            if (!scores.TryGetValue(user.userName, out long best) || score > best)
            {
                scores[user.userName] = score;
            }
            Console.WriteLine("leaderboard " + board + ": reported " + score + " for " + user.userName);
            callback(true);
        }

        /// <summary>
        /// Prints the board's scores to the console, highest first; the real plugin opens the Play
        /// Games leaderboard screen instead.
        /// </summary>
        public void ShowLeaderboardUI(string leaderboardId)
        {
            Console.WriteLine("leaderboard " + leaderboardId + ":");
            if (leaderboards.TryGetValue(leaderboardId, out Dictionary<string, long> scores))
            {
                List<KeyValuePair<string, long>> list = new List<KeyValuePair<string, long>>(scores);
                list.Sort((a, b) => b.Value.CompareTo(a.Value));
                for (int i = 0; i < list.Count; i++)
                {
                    Console.WriteLine("  " + (i + 1) + ". " + list[i].Key + " " + list[i].Value);
                }
            }
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public string userName = "LocalPlayer";

        public bool authenticated { get; private set; }

        /// <summary>
        /// Always signs in at once and calls back true; the real plugin goes through Google
        /// sign-in, which can fail.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("play games: signed in as " + userName);
            callback(true);
        }

        public class PlayerStats
        {
        }
    }
}
