// Stand-in for the Google Play Games plugin: no network; a local player signs in at once,
// the best score per leaderboard and the unlocked achievements are kept in memory for the process.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly SortedSet<string> achievements = new SortedSet<string>();

        public bool authenticated { get; private set; }

        public ILocalUser localUser => this;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Play Games: player signed in");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
            {
                scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
                Debug.Log("Play Games: score " + score + " reported to " + board);
            }
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated && progress >= 100)
            {
                achievements.Add(achievementID);
                Debug.Log("Play Games: achievement " + achievementID + " unlocked");
            }
            callback(authenticated);
        }

        public void ShowLeaderboardUI(string board) => Debug.Log("Play Games: leaderboard " + board + " best " + scores.GetValueOrDefault(board));

        public void ShowAchievementsUI() => Debug.Log("Play Games: achievements " + string.Join(", ", achievements));
    }
}
