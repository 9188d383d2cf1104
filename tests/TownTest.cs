/*
 * Checks the start-up path and the base screen's top bar: the logo, the title fade and the saved
 * values shown once the base appears, then the sound, help, option and store buttons, the intro
 * fade and the escape key. Each test starts from the Logo scene and moves time forward with wait
 * commands, so the timings asserted here follow the scenes' own delays.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TownTest : GameTest
{
    [Fact]
    public void StartShowsLogoThenTitleThenTheBaseWithTheSavedTopBar()
    {
        DataSaveLoad.SaveCoinNumber(1234);
        DataSaveLoad.SaveGemNumber(7);
        DataSaveLoad.SaveUserLevel(3);
        // 225 saved exp shows as a half-full bar at level 3.
        DataSaveLoad.SaveUserExp(225);
        Start("Logo");
        // The logo holds for just under two seconds: it is still up at 1.9 and replaced by OutGame
        // by 2.1.
        Run("wait 1.9");
        Assert.Equal("Logo", Engine.ActiveScene);
        Run("wait 0.2");
        Assert.Equal("OutGame", Engine.ActiveScene);
        Run("wait 0.5");
        // Half a second into OutGame the title image is mid-fade, so its alpha lies between 0.3
        // and 0.7.
        float alpha = Commands.Find("TitleImage").GetComponent<Image>().color.a;
        Assert.InRange(alpha, 0.3f, 0.7f);
        Run("wait 4");
        Assert.DoesNotContain("Title(Clone)", Show());
        Assert.Equal("LV 3", TextOf("LevelText"));
        Assert.Equal("1234", TextOf("CoinText"));
        Assert.Equal("7", TextOf("GemText"));
        Assert.Equal(0.5f, Commands.Find("ExpBar").GetComponent<Slider>().value, 3);
        Assert.Equal(0, Engine.Errors);
    }

    void StartAtBase()
    {
        Start("Logo");
        Run("wait 7");
    }

    [Fact]
    public void TopBarButtonsFlipSoundOpenHelpAndOptionAndPrintTheStore()
    {
        // With no Google ID set, the option screen's MyGoogleID text reads as null.
        SeverManager.googleID = null;
        StartAtBase();
        Assert.DoesNotContain("X_Icon", Show());
        // Turning sound off shows the X icon, stops the BGM object and saves false.
        Run("click SoundButton");
        Assert.Contains("X_Icon", Show());
        Assert.False(Commands.Find("OutGameManager").GetComponent<OutGameManager>().BGM.activeSelf);
        Assert.False(DataSaveLoad.LoadSoundOnOff());

        Run("click HelpButton");
        Run("wait 0.1");
        Assert.Contains("GameHelp(Clone)", Show());
        Assert.DoesNotContain("Base(Clone)", Show());
        Run("click BackButton");
        Run("wait 0.1");
        Assert.Contains("Base(Clone)/PlayButton", Show());

        Run("click OptionButton");
        Run("wait 0.1");
        Assert.Null(TextOf("MyGoogleID"));
        // The store button's OpenURL call appears in the command's output.
        Assert.Contains("OpenURL: https://play.google.com/store/apps/dev", Run("click MoreGameButton"));

        // After Game.Setup and a fresh start, the saved sound-off setting is applied again.
        Game.Setup();
        StartAtBase();
        Assert.Contains("X_Icon", Show());
        Assert.False(Commands.Find("OutGameManager").GetComponent<OutGameManager>().BGM.activeSelf);
    }

    [Fact]
    public void IntroFadesItsTextFromBlackToWhiteAndOutThenShowsTheTitle()
    {
        StartAtBase();
        // The intro text is half gray at 1s, white by 2.1s and below half alpha by 5.1s, and gives
        // way to the title by 6.1s.
        Run("call OutGameManager ChangeUI Intro");
        Run("wait 1");
        Color c = Commands.Find("IntroText").GetComponent<Text>().color;
        Assert.InRange(c.r, 0.4f, 0.6f);
        Run("wait 1.1");
        Assert.Equal(Color.white, Commands.Find("IntroText").GetComponent<Text>().color);
        Run("wait 3");
        Assert.True(Commands.Find("IntroText").GetComponent<Text>().color.a < 0.5f);
        Run("wait 1");
        Assert.Contains("Title(Clone)", Show());
        Assert.DoesNotContain("Intro(Clone)", Show());
    }

    [Fact]
    public void EscapeQuits()
    {
        StartAtBase();
        // Escape on the base screen asks the engine to quit.
        Run("key Escape");
        Assert.True(Engine.QuitRequested);
    }
}
