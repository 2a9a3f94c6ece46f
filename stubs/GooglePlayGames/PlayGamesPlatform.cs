/*
 * Stand-in for the Google Play Games service (not the service itself): Activate makes it the
 * Social platform; sign-in answers with a local player, and each achievement report, score and
 * screen request is logged with what was sent and answered true. Nothing is stored.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
        private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Play Games: achievement " + achievementID + " progress " + progress + " -> true");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Play Games: score " + score + " to " + board + " -> true");
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games: achievements screen shown");
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Play Games: leaderboard screen shown");
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            Debug.Log("Play Games: signed in as local player -> true");
            callback(true);
        }
    }
}
