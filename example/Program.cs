// The host for one LaunchpadMA level scene in a terminal: it does the Unity engine's part, through the
// engine stand-in in stubs/UnityEngine, and no more. It builds the level scene, sends Start, then Update
// about 30 times a second, turns keys into clicks and Escape, draws the buttons and texts, loads the
// scenes the scripts ask for as far as the code holds them, and ends when Application.Quit is called.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Assets.Models;
using Assets.Models.Objects;
using UnityEngine;
using UnityEngine.UI;

const string Keys = "qwertyuasdfghjzxcvbnm";

if (args.Length != 1 || !int.TryParse(args[0], out var levelNumber) || LaunchpadLevel.GetLevel(levelNumber) == null)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- N   (N: the level, 1 to 11)");
    return 2;
}
var statsUrl = Environment.GetEnvironmentVariable("STATS_URL");
if (!string.IsNullOrEmpty(statsUrl))
    WebMA.StaticUrl = statsUrl;

var buttons = new List<LPButton>();
var texts = new List<Text>();
var sceneName = "Level " + levelNumber;
LoadLevelScene(levelNumber);

Console.Clear();
Console.CursorVisible = false;
var shown = string.Empty;
var clock = Stopwatch.StartNew();
try
{
    while (!Application.QuitCalled)
    {
        Thread.Sleep(33);
        Time.deltaTime = (float)clock.Elapsed.TotalSeconds;
        clock.Restart();

        var clicks = new List<LPButton>();
        while (Console.KeyAvailable)
        {
            var key = Console.ReadKey(true);
            var index = Keys.IndexOf(char.ToLowerInvariant(key.KeyChar));
            if (key.Key == ConsoleKey.Escape)
                Input.KeysDown.Add(KeyCode.Escape);
            else if (index >= 0 && index < buttons.Count)
                clicks.Add(buttons[index]);
        }
        foreach (var button in clicks)
            button.gameObject.SendMessage("OnMouseDown");
        foreach (var gameObject in GameObject.Scene.ToArray())
            gameObject.SendMessage("Update");
        Input.KeysDown.Clear();

        var screen = Draw();
        if (screen != shown)
        {
            Console.SetCursorPosition(0, 0);
            Console.Write(screen);
            shown = screen;
        }

        if (Application.RequestedLevel != null)
        {
            sceneName = Application.RequestedLevel + " scene (an engine scene: only its camera is in the code; Esc leaves the game)";
            Application.RequestedLevel = null;
            LoadLevelScene(0);
            Console.Clear();
            shown = string.Empty;
        }
    }
}
finally
{
    Console.CursorVisible = true;
    Console.WriteLine();
}
Console.WriteLine("The game quit.");
return 0;

// Builds the level scene (only the camera, with Level = 0, for the menu) and sends Start to every object.
void LoadLevelScene(int level)
{
    GameObject.Scene.Clear();
    buttons.Clear();
    texts.Clear();
    var camera = new GameObject("Main Camera");
    camera.AddComponent<Camera>();
    camera.AddComponent<AudioSource>();
    camera.AddComponent<MainCamera>().Level = level;
    if (level > 0)
    {
        var noneImg = new Sprite { name = "NoneImg" };
        var clickImg = new Sprite { name = "ClickImg" };
        for (int i = 1; i <= 21; i++)
        {
            var button = new GameObject("Button" + i);
            button.AddComponent<SpriteRenderer>();
            var script = button.AddComponent<LPButton>();
            script.Level = level;
            script.NoneImg = noneImg;
            script.ClickImg = clickImg;
            buttons.Add(script);
        }
        AddText<Score>().Level = level;
        AddText<ComboScore>().Level = level;
        AddText<RemainingScore>().Level = level;
        AddText<BestScore>().Level = level;
        AddText<LevelSuccessScript>();
    }
    foreach (var gameObject in GameObject.Scene.ToArray())
        gameObject.SendMessage("Start");
}

T AddText<T>() where T : Component, new()
{
    var gameObject = new GameObject(typeof(T).Name);
    texts.Add(gameObject.AddComponent<Text>());
    return gameObject.AddComponent<T>();
}

// The 3 x 7 grid: [Q] lit, *q* just hit, and the texts; each line padded so that a redraw covers the last.
string Draw()
{
    var lines = new List<string> { "LaunchpadMA  " + sceneName, string.Empty };
    if (buttons.Count > 0)
        lines[0] += "  " + LaunchpadLevel.GetLevel(buttons[0].Level).LevelName;
    for (int row = 0; row < buttons.Count / 7; row++)
    {
        var line = new StringBuilder();
        for (int column = 0; column < 7; column++)
        {
            var index = row * 7 + column;
            var button = buttons[index];
            var key = Keys[index];
            line.Append(!button.Disable ? " [" + char.ToUpperInvariant(key) + "] "
                : button.Render.sprite == button.ClickImg ? " *" + key + "* " : "  " + key + "  ");
        }
        lines.Add(line.ToString());
        lines.Add(string.Empty);
    }
    lines.AddRange(texts.Select(o => o.text ?? string.Empty));
    lines.Add(string.Empty);
    lines.Add(buttons.Count > 0 ? "Keys: q..u, a..j, z..m hit the lit buttons; Esc opens the menu." : "Esc: leave the game.");
    var width = Math.Max(Console.WindowWidth - 1, 40);
    return string.Join(Environment.NewLine, lines.Select(o => o.Length > width ? o.Substring(0, width) : o.PadRight(width))) + Environment.NewLine;
}
