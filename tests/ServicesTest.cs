/*
 * Checks the outside services through scene commands and the text each command prints. The
 * services are sign-up and user lists against a local GameServer reached through HTTP_PROXY, Play
 * Games and ad messages at start, the pause time saved with ES2, and the language of the base
 * buttons. Because Run returns only what its own command printed, each Contains check applies to
 * that step alone.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The outside services: game server, sign-in, ads, offline time and language.</summary>
public class ServicesTest : GameTest
{
    [Fact]
    public void SignUpPostsToTheServerThenTheOptionScreenShowsTheUserAndWithTheServerDownBothScreensFail()
    {
        // The game's requests go to this local server through the proxy variable. The finally
        // block stops the server and clears the variable even when an assertion fails.
        GameServer server = GameServer.Start(0);
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + server.Port);
        try
        {
            Start("Login");
            Run("call SeverManager LoginPush id1 Alice");
            Assert.Equal("sever manager login run !!", TextOf("MessageText"));
            // The sign-up POST must return 200 within 7 s, after which the game moves on to the
            // town.
            Assert.Contains("POST http://game-server.example/SDProject/UnitySingUp.php -> 200", Run("wait 7"));
            Assert.Equal("OutGame", Engine.ActiveScene);
            Start("Login");
            Run("call SeverManager LoginPush id2 Bob");
            Run("wait 7");
            Run("click OptionButton");
            Run("wait 0.1");
            Assert.Equal("id2", TextOf("MyGoogleID"));
            Assert.Equal("Bob", TextOf("MyName"));
            // The creation time must have the shape of a date and time to the second.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", TextOf("CreatedTime"));
            Run("click BackButton");
            Run("click UsersInfoButton");
            Assert.Contains("UnityShowUsersAll.php -> 200", Run("wait 0.1"));
            string shown = Show();
            foreach (string text in new[] { "ID  id1", "PS  Alice", "ID  id2", "PS  Bob" })
                Assert.Contains("UserInfoItem(Clone)/TextUser" + text.Substring(0, 2) + " text \"" + text + "\"", shown);

            // With the server stopped, the user list reports a failed connection. Sign-up stays on
            // the Login scene and shows an error.
            server.Stop();
            Run("click BackButton");
            Run("click UsersInfoButton");
            Assert.Contains("Server Connect : Fail", Run("wait 0.1"));
            Start("Login");
            Run("call SeverManager LoginPush id3 Carol");
            Run("wait 1");
            Assert.Equal("Login", Engine.ActiveScene);
            Assert.Equal("Server error !!", TextOf("MessageText"));
            Assert.Equal(0, Engine.Errors);
        }
        finally
        {
            server.Stop();
            Environment.SetEnvironmentVariable("HTTP_PROXY", null);
        }
    }

    [Fact]
    public void PlayGamesSignsInAtStartAndEveryReportGoesThroughTheSignInStandIn()
    {
        Start("Logo");
        string started = Run("wait 0.1");
        Assert.Contains("PlayGamesPlatform activated", started);
        Assert.Contains("Social (PlayGamesPlatform): sign-in asked: not signed in", started);
        Assert.Contains("leaderboard screen: nobody is signed in", Run("call GooglePlayManager ShowLeaderboard"));
        Assert.Contains("achievements screen: nobody is signed in", Run("call GooglePlayManager ShowAchievements"));
        Assert.Contains("report score 120 to YOUR_LEADERBOARD_ID_HIGH_SCORE", Run("call GooglePlayManager PostHighScore 120"));
        Assert.Contains("report score 300 to YOUR_LEADERBOARD_ID_BEST_SURVIVAL", Run("call GooglePlayManager PostBestSurvival 300"));
        // Every public method whose name starts with Post_ is called, and each must report
        // progress 100 while not signed in.
        foreach (MethodInfo post in typeof(GooglePlayManager).GetMethods().Where(m => m.Name.StartsWith("Post_")))
            Assert.Matches("report progress 100 of YOUR_ACHIEVEMENT_ID_\\w+: not signed in", Run("call GooglePlayManager " + post.Name));
    }

    [Fact]
    public void AdsRequestAndShowTheBannerAtStart()
    {
        Start("Logo");
        string started = Run("wait 0.1");
        Assert.Contains("Ads: banner load (unit id YOUR_AD_UNIT_ID, test devices: SIMULATOR, YOUR_TEST_DEVICE_ID)", started);
        Assert.Contains("Ads: banner show", started);
    }

    [Fact]
    public void PauseSavesTheTimeThatLoadUnPauseDateTimeReadsBack()
    {
        Start("Logo");
        // Logo prints a travel time of 5 on its way to the town.
        Assert.Contains("travelTime: 5", Run("wait 7"));
        Assert.Equal("OutGame", Engine.ActiveScene);
        DateTime before = DateTime.Now;
        Run("pause");
        DateTime after = DateTime.Now;
        Assert.True(ES2.Exists("PauseTime"));
        // The saved pause time has to lie between the clock readings taken just before and just
        // after the pause command.
        Assert.InRange(DataSaveLoad.LoadUnPauseDateTime(), before, after);
    }

    [Fact]
    public void BaseButtonsShowTheSavedLanguageAndEnglishWhenNoneIsSaved()
    {
        Start("Logo");
        Run("wait 7");
        Assert.Equal("Play", TextOf("PlayButton/Text"));
        Assert.Equal("Play", TextOf("PlayButton/TextShadow"));

        // Game.Setup runs again after the language is saved, so the next Logo run shows the Korean
        // labels.
        DataSaveLoad.SaveLanguageSelect(Language.Korea);
        Game.Setup();
        Start("Logo");
        Run("wait 7");
        Assert.Equal("플레이", TextOf("PlayButton/Text"));
        Assert.Equal("플레이", TextOf("PlayButton/TextShadow"));
        Assert.Equal("유저", TextOf("UsersInfoButton/Text"));
    }
}
