/*
 * Starts from the launched menu and checks its pages, the saved settings it reopens with, play and
 * level select, sound toggling into a level and back, and the promo. Each check goes by the shown
 * texts, the sprite names, the saved prefs and the printed output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Null while a level is loaded, because only active objects are searched.
    /// </summary>
    static GameStartManager Menu => Object.FindObjectOfType<GameStartManager>();

    [Fact]
    public void OpeningReopensOnTheSavedPageWithTheSavedSoundAndLevelAndThePromo()
    {
        // These are saved before Launch so that the menu starts from them.
        PlayerPrefs.SetInt("PageNumber", 1);
        PlayerPrefs.SetInt("SoundOnOff", 1);
        PlayerPrefs.SetInt("CurrentLevel", 7);
        Program.Launch();

        Assert.Equal("Level Select", Shown("ModeText"));
        Assert.Equal("Current Level - 7", Shown("ModeTextInfo"));
        Assert.Equal("SoundOff", Menu.SoundImage.GetComponent<Image>().sprite.name);
        Assert.True(Menu.OtherGamesImage.activeInHierarchy);
        // Two interstitial requests are expected by the end of the launch.
        Assert.Equal(2, Output.ToString().Split("ad: interstitial asked for").Length - 1);
    }

    [Fact]
    public void TurningToChallengeModeShowsOnlyItsControlsAndTheScores()
    {
        PlayerPrefs.SetInt("LatestScore", 3);
        PlayerPrefs.SetInt("HighestScore", 9);
        // Two right presses go from page 0 (Level Mode) to page 2, which is saved.
        Do("RightArrowDown", "RightArrowDown");

        Assert.Equal("Challenge Mode", Shown("ModeText"));
        Assert.Equal(" Latest Score - 3", Shown("LatestScore"));
        Assert.Equal("Highest Score - 9", Shown("ModeTextInfo"));
        Assert.True(Menu.PlayButton.activeInHierarchy);
        Assert.Null(Shown("LevelSelectInfo"));
        Assert.Equal(2, PlayerPrefs.GetInt("PageNumber"));
    }

    [Theory]
    [InlineData("RightArrowDown", 3, "Level Mode", 0)]
    [InlineData("LeftArrowDown", 1, "Challenge Mode", 2)]
    public void PagesWrapBothWays(string arrow, int presses, string page, int saved)
    {
        for (int i = 0; i < presses; i++)
        {
            Do(arrow);
        }

        Assert.Equal(page, Shown("ModeText"));
        Assert.Equal(saved, PlayerPrefs.GetInt("PageNumber"));
    }

    [Fact]
    public void PlayOnLevelModeLoadsTheFirstLevel()
    {
        Do("PlayButtonDown");
        Assert.Equal("PlayButtonDown", Menu.PlayButton.GetComponent<Image>().sprite.name);
        Assert.Contains("sound: Click", Output.ToString());

        Do("PlayButtonUp");

        Assert.Equal("Level1", Engine.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("ChallengeMode"));
    }

    [Fact]
    public void LevelSelectSetsTheCurrentLevel()
    {
        PlayerPrefs.SetInt("LastLevelPlayed", 3);
        // One right press shows Level Select, and Program's type command needs its input field
        // shown.
        Do("RightArrowDown", "type 3");

        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("Current Level - 3", Shown("ModeTextInfo"));
    }

    [Theory]
    [InlineData(3, "type 1", 1, "To Play The Current Level Press Play on Level Mode")]
    [InlineData(3, "type 4", 0, "Please Enter A Level Between The Levels 1 - 3")]
    [InlineData(3, "type 0", 0, "Please Enter A Level Between The Levels 1 - 3")]
    [InlineData(3, "type x", 0, "Please Enter A Level Between The Levels 1 - 3")]
    [InlineData(3, "type", 0, "Please Enter A Level Between The Levels 1 - 3")]
    [InlineData(0, "type 1", 0, "To Play The Current Level Press Play on Level Mode")]
    [InlineData(0, "type x", 0, "Please Enter A Level Between The Levels 1 - 1")]
    public void LevelSelectAcceptsOnlyPlayedLevels(int lastLevelPlayed, string typed, int currentLevel, string prompt)
    {
        // Only levels 1 to LastLevelPlayed are accepted. Empty or non-numeric text is rejected.
        // With nothing played the range reads 1 - 1, and typing 1 gives the accepted prompt but
        // leaves CurrentLevel at 0.
        PlayerPrefs.SetInt("LastLevelPlayed", lastLevelPlayed);
        Do("RightArrowDown", typed);

        Assert.Equal(currentLevel, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(prompt, Shown("LevelSelectInfo"));
    }

    [Fact]
    public void SoundOffSilencesTheMenuAndTheLevel()
    {
        // Sound goes off first. The arrows return to Level Mode, and 40 frames pass the level's
        // opening wait.
        Do("SoundButtonDown", "RightArrowDown", "LeftArrowDown", "PlayButtonDown", "PlayButtonUp", "frames 40");
        Assert.Null(GameObject.Find("GameMusic"));
        TapAtSize(0, 0);

        Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOff"));
        Assert.Equal("Excellent", Level.LevelPassText.text);
        Assert.DoesNotContain("sound:", Output.ToString());

        // 62 frames end the level and return to the menu, where sound goes back on and the click
        // is heard again.
        Do("frames 62", "SoundButtonDown");

        Assert.Equal("SoundOn", Menu.SoundImage.GetComponent<Image>().sprite.name);
        Assert.Contains("sound: Click", Output.ToString());
    }

    [Fact]
    public void PromoOpensItsAddressAndClosesWithTheCross()
    {
        Do("OnOtherGamesImageClick");
        // The store page is expected to open only when the first promo sprite is the one shown.
        bool firstPromo = Menu.OtherGamesImage.GetComponent<Image>().sprite.name == "OtherGame0";
        Assert.Equal(firstPromo, Output.ToString().Contains("open: https://play.google.com/store/apps/details?id=com.example.othergame"));

        Do("OnOtherGamesCross");

        Assert.False(Menu.OtherGamesImage.activeInHierarchy);
        Assert.False(Menu.OtherGamesCross.activeInHierarchy);
        // Closing the promo is expected to save FirstOpenning as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("FirstOpenning"));
    }
}
