/*
 * Plays numbered levels and drives them through Program's commands. The checks cover how a tap is
 * graded by size offset or by angle under each symmetry type, the saved level progress and its
 * cap, misses asking for an ad, the opening wait, and how shapes grow, turn, wrap and change speed
 * frame by frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void PassingALevelRaisesTheCurrentLevelAndGoesBackToTheMenu()
    {
        PlayLevel(1);
        TapAtSize(0, 0);

        Assert.Equal("Excellent", Level.LevelPassText.text);
        Assert.Equal(Color.green, Level.Background.GetComponent<Image>().color);
        Assert.Contains("sound: Excellent", Output.ToString());
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("LastLevelPlayed"));

        // 62 frames is about 1.03 s, past the LevelPassTime of 1 that Scenes sets.
        Do("frames 62");

        Assert.Equal("GameStart", Engine.SceneName);
        Assert.Equal("Current Level - 2", Shown("ModeTextInfo"));
    }

    // -1 plays level mode; 0 to 2 play a challenge rotation round of that symmetry type.
    [Theory]
    [InlineData(-1)]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void AMissAsksForAnInterstitial(int challengeSymmetryType)
    {
        if (challengeSymmetryType < 0)
        {
            PlayLevel(1);
        }
        else
        {
            PlayChallenge();
            Level.LevelTypeGrowOrRot = false;
            Level.SymetryType = challengeSymmetryType;
            // At 45° none of the three symmetry types counts as a match.
            Shape.localEulerAngles = new Vector3(0, 0, 45);
        }
        TapAtSize(20, 20);

        Assert.Equal("Failed!", Level.LevelPassText.text);
        // The first miss is expected to bring the saved counter to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("InterstitialCounter"));
        Assert.Contains("ad: interstitial asked for (InterstitialCounter 1)", Output.ToString());
    }

    [Theory]
    [InlineData(2, -2, "Excellent")]
    [InlineData(0, 5, "Done")]
    [InlineData(0, 9, "Failed!")]
    [InlineData(-8, 8, "Done")]
    [InlineData(5, 9, "Failed!")]
    [InlineData(9, 0, "Failed!")]
    public void SizeIsGradedInThreeBands(float widthOffset, float heightOffset, string result)
    {
        // Level1 is a size level with Tolerance 8. The rows show that an offset of 8 is still Done
        // and one of 9 fails, whichever side it is on.
        PlayLevel(1);
        TapAtSize(widthOffset, heightOffset);

        Assert.Equal(result, Level.LevelPassText.text);
    }

    [Theory]
    [InlineData(0, 359, "Excellent")]
    [InlineData(0, 353, "Done")]
    [InlineData(0, 9, "Failed!")]
    [InlineData(0, 180, "Failed!")]
    [InlineData(1, 181, "Excellent")]
    [InlineData(1, 7, "Done")]
    [InlineData(1, 90, "Failed!")]
    [InlineData(2, 268, "Excellent")]
    [InlineData(2, 358, "Excellent")]
    [InlineData(2, 97, "Done")]
    [InlineData(2, 45, "Failed!")]
    public void RotationIsGradedBySymmetry(int symmetryType, float angle, string result)
    {
        // Level2 is a rotation level with RotationTolerance 8. Type 0 matches only at 0°, so 359°
        // is Excellent and 353° (7° off) is Done. Type 1 also matches at 180°, and type 2 at every
        // 90°, so 268° is 2° off 270°.
        PlayLevel(2);
        Level.SymetryType = symmetryType;
        Shape.localEulerAngles = new Vector3(0, 0, angle);
        Do("OnClickAction");

        Assert.Equal(result, Level.LevelPassText.text);
    }

    [Theory]
    [InlineData(3, 5, 5)]
    [InlineData(99, 99, 100)]
    [InlineData(100, 100, 100)]
    public void ProgressComesOnlyFromTheCurrentLevelAndStopsAt100(int level, int currentLevel, int raisedTo)
    {
        // The angle is reset because an even level turns. Level 3 leaves a saved 5 alone, 99 rises
        // to 100, and 100 stays at 100.
        PlayLevel(level);
        PlayerPrefs.SetInt("CurrentLevel", currentLevel);
        Shape.localEulerAngles = new Vector3(0, 0, 0);
        TapAtSize(0, 0);

        Assert.Equal("Excellent", Level.LevelPassText.text);
        Assert.Equal(raisedTo, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(raisedTo, PlayerPrefs.GetInt("LastLevelPlayed"));
    }

    [Fact]
    public void TapsAreIgnoredDuringTheOpeningWait()
    {
        // 20 frames is 0.33 s, inside the 0.5 s wait. 40 frames is 0.67 s, after it.
        Do("PlayButtonUp", "frames 20", "OnClickAction");
        Assert.Equal("", Level.LevelPassText.text);

        Do("frames 20", "OnClickAction");
        Assert.NotEqual("", Level.LevelPassText.text);
    }

    [Theory]
    [InlineData(0, 1, 230, 228)]
    [InlineData(0, 2, 2, 4)]
    [InlineData(1, 1, 230, 232)]
    [InlineData(1, 1, 231, 2)]
    [InlineData(2, 2, 2, 0)]
    [InlineData(2, 2, 1, 230)]
    public void ShapesTurnAndWrapAtTheirLimits(int movementType, int growingWay, float size, float nextSize)
    {
        PlayLevel(1);
        Level.MovementType = movementType;
        Level.GrowingWay = growingWay;
        Shape.sizeDelta = new Vector2(size, size);
        // One frame at speed 2. Type 0 turns back at the limits (230 gives 228, 2 gives 4). Types
        // 1 and 2 wrap instead: 231 goes to 2, and 1 goes to 230.
        Do("frames 1");

        Assert.Equal(new Vector2(nextSize, nextSize), Shape.sizeDelta);
    }

    [Theory]
    [InlineData(1, 359, 2)]
    [InlineData(2, 1, 358)]
    public void RotationTurnsEitherWay(int rotationWay, float angle, float nextAngle)
    {
        PlayLevel(2);
        Level.RotationWay = rotationWay;
        Shape.localEulerAngles = new Vector3(0, 0, angle);
        // Speed 3: 359 + 3 = 362, which RectTransform stores as 2, and 1 − 3 = −2, which it stores
        // as 358.
        Do("frames 1");

        Assert.Equal(nextAngle, Shape.localEulerAngles.z);
    }

    [Theory]
    [InlineData(false, true, 1)]
    [InlineData(false, false, 3)]
    [InlineData(true, true, 2)]
    [InlineData(true, false, 4)]
    public void UnstableSpeedsAlternateWithTheOriginal(bool rotation, bool decrease, float changedSpeed)
    {
        PlayLevel(1);
        Level.UnstableGrowingVelocity = !rotation;
        Level.UnstableRotationVelocity = rotation;
        Level.DecreaseOrIncreaseVelocity = decrease;
        Level.UnstableVelocityChangeValue = 1;
        Level.ChangingGrowingWay = true;
        Level.ChangingRotationWay = true;
        Level.RotationWay = 1;

        // 40 frames (0.67 s) passes the 0.5 s change time, so the speed moves 1 away from the
        // original (2 or 3) and the way flips to 2.
        Do("frames 40");
        Assert.Equal(changedSpeed, rotation ? Level.RotationVelocity : Level.GrowingVelocity);
        Assert.Equal(2, rotation ? Level.RotationWay : Level.GrowingWay);

        // At 72 frames (1.2 s) the next change brings back the original speed and way 1.
        Do("frames 32");
        Assert.Equal(rotation ? 3 : 2, rotation ? Level.RotationVelocity : Level.GrowingVelocity);
        Assert.Equal(1, rotation ? Level.RotationWay : Level.GrowingWay);
    }
}
