// Stands in for Unity's Social API (UnityEngine.Social) and the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform): nobody is ever signed in.
using System;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    /// <summary>
    /// Unity's default platform, active until a plug-in activates its own: each request is logged
    /// and answered false (not signed in); no screen is shown.
    /// </summary>
    public class Local : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser
        {
            get { return this; }
        }

        public void Authenticate(Action<bool> callback)
        {
            Log("sign-in asked: not signed in");
            if (callback != null) callback(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Log("report score " + score + " to " + board + ": not signed in");
            if (callback != null) callback(false);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Log("report progress " + progress.ToString(CultureInfo.InvariantCulture) + " of " + achievementID + ": not signed in");
            if (callback != null) callback(false);
        }

        public void ShowAchievementsUI()
        {
            Log("achievements screen: nobody is signed in");
        }

        public void ShowLeaderboardUI()
        {
            Log("leaderboard screen: nobody is signed in");
        }

        void Log(string message)
        {
            Debug.Log("Social (" + GetType().Name + "): " + message);
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform active = new Local();

        public static ISocialPlatform Active
        {
            get { return active; }
            set { active = value; }
        }

        public static ILocalUser localUser
        {
            get { return active.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            active.ReportScore(score, board, callback);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            active.ReportProgress(achievementID, progress, callback);
        }
    }
}

namespace GooglePlayGames
{
    /// <summary>The Play Games platform: like Unity's default one, nobody is signed in.</summary>
    public class PlayGamesPlatform : Local
    {
        /// <summary>Makes a Play Games platform the one Social uses.</summary>
        public static void Activate()
        {
            UnityEngine.Debug.Log("Social: PlayGamesPlatform activated");
            UnityEngine.Social.Active = new PlayGamesPlatform();
        }
    }
}
