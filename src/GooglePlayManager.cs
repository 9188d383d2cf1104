/*
 * Wraps Google Play Games services through Unity's Social API. Awake publishes the component as
 * the static instance, and Start activates the Play Games platform, then signs the user in. The
 * remaining methods open the leaderboard or achievement screens or report results. Every callback
 * ignores the success flag, so a failed call shows nothing.
 */
using UnityEngine;
using GooglePlayGames;

public class GooglePlayManager : MonoBehaviour
{

    private static GooglePlayManager returnGooglePlayManager; 

    public static GooglePlayManager instance { get { return returnGooglePlayManager; } }

    private void Awake()
    {
        // Each Awake overwrites the reference, so the most recently loaded component is the one
        // returned.
        returnGooglePlayManager = this;
    }

    void Start()
    {
        PlayGameActivate();
        // Activation comes first so that authentication goes through the Play Games platform.
        GoogleLogIn();
    }

    public void PlayGameActivate()
    {
        PlayGamesPlatform.Activate();
    }

    public void GoogleLogIn()
    {
        Social.localUser.Authenticate((bool success) => { });
    }

    public void ShowLeaderboard()
    {
        Social.Active.ShowLeaderboardUI();
    }

    public void ShowAchievements()
    {
        Social.Active.ShowAchievementsUI();
    }

    public void PostHighScore(int score)
    {

        // Reports an int score here, while PostBestSurvival takes a long.
        Social.ReportScore(score,"YOUR_LEADERBOARD_ID_HIGH_SCORE", (bool success) => { });

    }

    public void PostBestSurvival(long score)
    {
        Social.ReportScore(score, "YOUR_LEADERBOARD_ID_BEST_SURVIVAL", (bool success) => { });
    }

    #region ↓.. Achievements



    /// <summary>
    /// Each achievement method reports 100 percent progress, which completes it in one call; none
    /// of them reports partial progress.
    /// </summary>
    public void Post_WelcomeToTheForest()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_WELCOME_TO_THE_FOREST", 100.0f, (bool success) => { });
    }

    public void Post_ImHungry()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_IM_HUNGRY", 100.0f, (bool success) => { });
    }

    public void Post_Glutton()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_GLUTTON", 100.0f, (bool success) => { });
    }

    public void Post_Acorn10()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ACORN_10", 100.0f, (bool success) => { });
    }

    public void Post_Acorn20()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ACORN_20", 100.0f, (bool success) => { });
    }

    public void Post_Acorn50()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ACORN_50", 100.0f, (bool success) => { });
    }

    public void Post_Acorn100()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ACORN_100", 100.0f, (bool success) => { });
    }
    
    public void Post_Fruit10()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FRUIT_10", 100.0f, (bool success) => { });
    }

    public void Post_Fruit20()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FRUIT_20", 100.0f, (bool success) => { });
    }

    public void Post_Fruit50()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FRUIT_50", 100.0f, (bool success) => { });
    }

    public void Post_Fruit100()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FRUIT_100", 100.0f, (bool success) => { });
    }

    public void Post_Seed10()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SEED_10", 100.0f, (bool success) => { });
    }

    public void Post_Seed20()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SEED_20", 100.0f, (bool success) => { });
    }

    public void Post_Seed50()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SEED_50", 100.0f, (bool success) => { });
    }

    public void Post_Seed100()
    {
        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SEED_100", 100.0f, (bool success) => { });
    }

    #endregion

}
