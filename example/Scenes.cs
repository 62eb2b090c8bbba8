// The scenes, built in code because Unity's scene files are not written here: objects named as the
// scripts' fields and their GameObject.Find calls, with blank placeholders for the art and sounds.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns a scene name into its objects: Program hands Build to Engine.BuildScene, and
/// Engine.LoadPendingScene clears the old objects and then calls it. The names given here are the
/// ones that Program's Buttons table, Settle and the scripts' GameObject.Find calls look up.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The name chooses the builder. "ChallengeLevel" maps to level 0. Any other name must be
    /// "Level" followed by digits: "Level12" gives Substring(5) = "12" and then BuildLevel(12). A
    /// name in any other form makes Substring or int.Parse throw.
    /// </summary>
    public static void Build(string name)
    {
        if (name == "GameStart")
        {
            BuildMenu();
        }
        else if (name == "ChallengeLevel")
        {
            BuildLevel(0);
        }
        else
        {
            BuildLevel(int.Parse(name.Substring("Level".Length)));
        }
    }

    /// <summary>
    /// The new GameObject adds itself to Engine.SceneObjects and already carries a RectTransform,
    /// so T is its second component.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void BuildMenu()
    {
        // Background is parented to UI, so it shows only while UI is active.
        GameObject ui = new GameObject("UI");
        Add<Image>("Background").gameObject.transform.SetParent(ui.transform);
        Add<AudioSource>("SoundManager");
        Add<AdvertManager>("AdvertManager");
        GameStartManager menu = Add<GameStartManager>("GameStartManager");
        // Index 0 of each pair is the starting state. The menu tests expect "PlayButtonDown" after
        // a press and "SoundOff" when SoundOnOff is 1.
        menu.PlayButtonSprites = new[] { new Sprite("PlayButtonUp"), new Sprite("PlayButtonDown") };
        menu.SoundOnOff = new[] { new Sprite("SoundOn"), new Sprite("SoundOff") };
        menu.OtherGameSprites = new[] { new Sprite("OtherGame0"), new Sprite("OtherGame1") };
        menu.ClickSound = new AudioClip("Click");
        Image title = Add<Image>("NameOfGame");
        title.sprite = new Sprite("Title");
        menu.NameOfGame = title.gameObject;
        menu.ModeText = Add<Text>("ModeText");
        menu.ModeTextInfo = Add<Text>("ModeTextInfo");
        menu.LatestScore = Add<Text>("LatestScore");
        menu.LevelSelectInfo = Add<Text>("LevelSelectInfo").gameObject;
        // The input Text is a child of this holder. Hiding the holder hides the field, and
        // GameObject.Find("LevelSelectInput") then returns null, so Program's type command reports
        // the field as not shown.
        menu.LevelSelectInputGameObject = new GameObject("LevelSelectInputGameObject");
        menu.LevelSelectInput = Add<Text>("LevelSelectInput");
        menu.LevelSelectInput.gameObject.transform.SetParent(menu.LevelSelectInputGameObject.transform);
        Image playButton = Add<Image>("PlayButton");
        playButton.sprite = menu.PlayButtonSprites[0];
        menu.PlayButton = playButton.gameObject;
        // The arrows have no Image, so Settle does not list them, but Find still sees them for the
        // Buttons check.
        menu.RightArrow = new GameObject("RightArrow");
        menu.LeftArrow = new GameObject("LeftArrow");
        menu.SoundImage = Add<Image>("SoundImage").gameObject;
        menu.OtherGamesBackground = Add<Image>("OtherGamesBackground").gameObject;
        menu.OtherGamesImage = Add<Image>("OtherGamesImage").gameObject;
        menu.OtherGamesCross = Add<Image>("OtherGamesCross").gameObject;
    }

    // Level 0 is "ChallengeLevel". Odd levels are size levels, even ones rotation levels.
    static void BuildLevel(int level)
    {
        LevelManager manager = new GameObject("LevelManager").AddComponent<LevelManager>();
        manager.Level = level;
        // Shape0 to Shape89, so each index matches the number in its name.
        manager.Shapes = Enumerable.Range(0, 90).Select(i => new Sprite("Shape" + i)).ToArray();
        manager.Sounds = new[] { new AudioClip("Excellent"), new AudioClip("Done"), new AudioClip("Failed") };
        manager.Background = Add<Image>("Background").gameObject;
        manager.ObjectMark = Add<Image>("ObjectMark").gameObject;
        Image shape = Add<Image>("ObjectItself");
        manager.ObjectItself = shape.gameObject;
        manager.LevelPassText = Add<Text>("LevelPassText");
        manager.ScoreBoard = Add<Text>("ScoreBoard").gameObject;
        // Only this object's presence matters, since Settle prints "music playing" when it can be
        // found.
        new GameObject("GameMusic");
        Add<AudioSource>("SoundManager");
        Add<AdvertManager>("AdvertManager");
        // Worked against the tests: the 0.5 s opening wait ignores a tap after 20 frames but
        // accepts one after 40, and a Tolerance of 8 grades an 8-pixel offset Done and a 9-pixel
        // one Failed!.
        manager.WaitingTimeBeforeGameStart = 0.5f;
        manager.LevelPassTime = 1;
        manager.Tolerance = 8;
        manager.RotationTolerance = 8;
        manager.GrowingVelocity = 2;
        manager.RotationVelocity = 3;
        manager.UnstableVelocityChangeTime = 0.5f;
        RectTransform shapeTransform = shape.gameObject.GetComponent<RectTransform>();
        // Even levels other than 0 are rotation levels, so Level2 turns. Level1 and ChallengeLevel
        // begin as size levels.
        if (level % 2 == 0 && level != 0)
        {
            // Shape 2 matches its outline only at 0° (SymetryType 0).
            shape.sprite = manager.Shapes[2];
            manager.ItShouldBeSameSize = true;
            manager.RotationWay = 1;
            // Starts 45° away from the upright match.
            shapeTransform.localEulerAngles = new Vector3(0, 0, 45);
        }
        else
        {
            // Shape 0 is the one that challenge mode keeps to size rounds.
            shape.sprite = manager.Shapes[0];
            manager.LevelTypeGrowOrRot = true;
            manager.GrowingWay = 1;
            // A non-zero size makes Settle print the shape's size.
            shapeTransform.sizeDelta = new Vector2(2, 2);
        }
    }
}
