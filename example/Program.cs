// The start: does the host's part that Unity does for the game. It launches the menu, runs the
// frames at 60 a second and takes typed commands, one a line, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public const float FrameTime = 1 / 60f;

    // The object that each command presses, which must be shown; a level's tap takes the screen.
    static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>
    {
        ["PlayButtonDown"] = "PlayButton",
        ["PlayButtonUp"] = "PlayButton",
        ["RightArrowDown"] = "RightArrow",
        ["LeftArrowDown"] = "LeftArrow",
        ["SoundButtonDown"] = "SoundImage",
        ["OnOtherGamesImageClick"] = "OtherGamesImage",
        ["OnOtherGamesCross"] = "OtherGamesCross",
        ["type"] = "LevelSelectInput",
    };

    public static void Main()
    {
        Launch();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Launch()
    {
        Engine.BuildScene = Scenes.Build;
        // The menu's promo shows once each time FirstOpenning is set to 1: once a launch.
        PlayerPrefs.SetInt("FirstOpenning", 1);
        SceneManager.LoadScene("GameStart");
        Settle(false);
    }

    // A handler of the scene's script, called as its button would; "type TEXT", the level field's
    // edit; "frames N".
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        MonoBehaviour script = (MonoBehaviour)Object.FindObjectOfType<GameStartManager>() ?? Object.FindObjectOfType<LevelManager>();
        MethodInfo handler = script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
        bool loaded = false;
        if (Buttons.TryGetValue(words[0], out string button) && GameObject.Find(button) == null)
        {
            Console.WriteLine(button + " is not shown");
        }
        else if (handler != null && words.Length == 1)
        {
            handler.Invoke(script, null);
        }
        else if (words[0] == "type" && script is GameStartManager menu)
        {
            menu.LevelSelectInput.text = words.Length > 1 ? words[1] : string.Empty;
            menu.LevelSearch();
        }
        else if (words[0] == "frames" && words.Length > 1 && int.TryParse(words[1], out int count))
        {
            for (int i = 0; i < count; i++)
            {
                loaded = Engine.Frame(FrameTime);
            }
        }
        else
        {
            Console.WriteLine("commands: PlayButtonDown, PlayButtonUp, RightArrowDown, LeftArrowDown, SoundButtonDown, OnOtherGamesImageClick, OnOtherGamesCross (menu); OnClickAction (level); type TEXT (level select); frames N");
            return;
        }
        Settle(loaded);
    }

    // A scene load that was asked for is applied and the new scene's first frame run, so that the
    // screen shown is the new scene's.
    static void Settle(bool loaded)
    {
        if (Engine.LoadPendingScene() || loaded)
        {
            Engine.Frame(FrameTime);
        }
        Console.WriteLine("[" + Engine.SceneName + "]" + (GameObject.Find("GameMusic") != null ? " music playing" : ""));
        foreach (Component part in Object.FindObjectsOfType<Component>())
        {
            if (part is Text text)
            {
                Console.WriteLine("  " + part.gameObject.name + ": \"" + text.text + "\"");
            }
            else if (part is Image image)
            {
                RectTransform area = part.gameObject.GetComponent<RectTransform>();
                string shape = area.sizeDelta == default ? "" : $" {area.sizeDelta.x:0.##}x{area.sizeDelta.y:0.##} at {area.localEulerAngles.z:0.##}°";
                string colour = image.color == new Color(1, 1, 1, 1) ? "" : " " + ColourName(image.color);
                Console.WriteLine("  " + part.gameObject.name + ":" + (image.sprite == null ? "" : " " + image.sprite.name) + shape + colour);
            }
        }
    }

    static string ColourName(Color colour)
    {
        return colour == Color.green ? "green" : colour == Color.yellow ? "yellow" : colour == Color.red ? "red" : colour == Color.gray ? "grey" : $"rgb({colour.r:0.##}, {colour.g:0.##}, {colour.b:0.##})";
    }
}
