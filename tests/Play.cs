using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the start with an empty saved game of its own and plays through its commands.
public abstract class Play : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.FilePath = Path.GetTempFileName();
        Console.SetOut(Output);
        Program.Launch();
    }

    public void Dispose()
    {
        File.Delete(PlayerPrefs.FilePath);
    }

    protected static LevelManager Level => Object.FindObjectOfType<LevelManager>();

    protected static RectTransform Shape => Level.ObjectItself.GetComponent<RectTransform>();

    protected static RectTransform Mark => Level.ObjectMark.GetComponent<RectTransform>();

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    // The text shown on the named object, or null when it is hidden.
    protected static string Shown(string name)
    {
        return GameObject.Find(name)?.GetComponent<Text>().text;
    }

    // Plays level N of level mode past its opening wait.
    protected static void PlayLevel(int level)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        Do("PlayButtonUp", "frames 40");
    }

    // Plays challenge mode past its opening wait.
    protected static void PlayChallenge()
    {
        Do("LeftArrowDown", "PlayButtonUp", "frames 40");
    }

    // Taps with the shape this far from the outline's size.
    protected static void TapAtSize(float widthOffset, float heightOffset)
    {
        Shape.sizeDelta = new Vector2(Mark.rect.width + widthOffset, Mark.rect.height + heightOffset);
        Do("OnClickAction");
    }
}
