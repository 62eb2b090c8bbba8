/*
 * Runs challenge mode from the menu into ChallengeLevel and drives it with taps at chosen size
 * offsets and with frame counts. The checks cover the score and the saved scores, the round
 * rebuilt after each pass, the tolerance and speed changes, how long the message stays up, and the
 * return to the menu once a miss ends the run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests : Play
{
    [Fact]
    public void PassesScoreAndBuildNewRoundsUntilAMissEndsTheRun()
    {
        PlayChallenge();
        Assert.Equal("ChallengeLevel", Engine.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("ChallengeMode"));
        TapAtSize(0, 0);
        TapAtSize(3, 3);

        Assert.Equal("Done", Level.LevelPassText.text);
        Assert.Equal("3", Shown("ScoreBoard"));
        Assert.Equal(3, PlayerPrefs.GetInt("LatestScore"));
        Assert.Equal(3, PlayerPrefs.GetInt("HighestScore"));
        // After a pass a new target is expected: square, 50 to 200 wide, a whole number of growth
        // steps, and sharing the shape's sprite.
        Assert.InRange(Mark.rect.width, 50, 200);
        Assert.Equal(0, Mark.rect.width % Level.GrowingVelocity);
        Assert.Equal(Mark.rect.width, Mark.rect.height);
        Assert.Equal(Level.ObjectItself.GetComponent<Image>().sprite, Level.ObjectMark.GetComponent<Image>().sprite);

        TapAtSize(20, 20);
        Vector2 frozen = Shape.sizeDelta;
        // 30 frames is half a second, and the missed shape must not move during it.
        Do("frames 30");

        Assert.Equal("Failed!", Level.LevelPassText.text);
        Assert.Equal(frozen, Shape.sizeDelta);
        // With these 32 frames, 62 frames (just over a second) have passed since the miss, and the
        // menu shows the run's score as both the latest and the highest.
        Do("frames 32");
        Assert.Equal("GameStart", Engine.SceneName);
        Assert.Equal(" Latest Score - 3", Shown("LatestScore"));
        Assert.Equal("Highest Score - 3", Shown("ModeTextInfo"));
    }

    [Fact]
    public void TheMessageHidesAfterASecondCountedFromTheNewestResult()
    {
        PlayChallenge();
        TapAtSize(0, 0);
        Do("frames 30");
        TapAtSize(0, 0);
        // The taps come at frame 0 and frame 30. After these 40 frames the newest result is 0.67 s
        // old, under the 1 s LevelPassTime, so it still shows.
        Do("frames 40");
        Assert.Equal("Excellent", Shown("LevelPassText"));

        // This brings the second tap to 65 frames, about 1.08 s, so the message hides.
        Do("frames 25");
        Assert.Null(Shown("LevelPassText"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DoneTightensTheToleranceDownToFour(bool rotation)
    {
        PlayChallenge();
        // Starting from 5, the first Done is expected to tighten to 4 and the second to stay at 4.
        Level.Tolerance = 5;
        Level.RotationTolerance = 5;
        foreach (float expected in new float[] { 4, 4 })
        {
            Level.LevelTypeGrowOrRot = !rotation;
            Shape.localEulerAngles = new Vector3(0, 0, rotation ? 4 : 0);
            TapAtSize(rotation ? 0 : 4, rotation ? 0 : 4);

            Assert.Equal("Done", Level.LevelPassText.text);
            Assert.Equal(expected, rotation ? Level.RotationTolerance : Level.Tolerance);
        }
    }

    [Fact]
    public void TheSpeedRisesOnlyAtTheListedScores()
    {
        PlayChallenge();
        for (int i = 0; i < 4; i++)
        {
            TapAtSize(3, 3);
        }
        TapAtSize(0, 0);
        // Five passes bring the score to 6, and the speed is still 2.
        Assert.Equal("6", Shown("ScoreBoard"));
        Assert.Equal(2, Level.GrowingVelocity);

        for (int i = 0; i < 4; i++)
        {
            TapAtSize(3, 3);
        }
        // At score 10 the speed rises to 3.
        Assert.Equal("10", Shown("ScoreBoard"));
        Assert.Equal(3, Level.GrowingVelocity);
    }
}
