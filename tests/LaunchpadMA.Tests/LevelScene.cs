/*
 * Builds a scene the way the game host would and plays it frame by frame. The constructor resets
 * the static stub state that all tests share (scene list, requested level, quit flag, frame time,
 * server URL, open date) and creates the camera. For levels above 0 it also adds 21 buttons and
 * the five text objects, then sends Start to every object and only after that fetches the level.
 * FrameAt rewinds StartTime so the level clock reads the given millisecond, sends Update
 * everywhere and clears the pressed keys.
 */
using System;
using System.IO;
using System.Linq;
using Assets.Models;
using Assets.Models.Objects;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A level scene (the menu's, with its camera alone, for level 0) built as the host builds it, its stats going to a TestServer and its saved data to a new folder.</summary>
public sealed class LevelScene : IDisposable
{
    public readonly TestServer Server = new TestServer();
    public readonly MainCamera Camera;
    public readonly LPButton[] Buttons;
    public readonly Text Score, Combo, Remaining, Best, Success;
    public readonly LaunchpadLevel Level;

    public static string NewDataPath()
    {
        // A fresh folder for each call keeps saved best scores and the tutorial record from
        // leaking between tests.
        Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        return Application.persistentDataPath;
    }

    public LevelScene(int level, bool firstScene = false, bool newData = true)
    {
        GameObject.Scene.Clear();
        if (newData)
            NewDataPath();
        WebMA.StaticUrl = Server.Url;
        // A null open date marks the first scene, which makes the camera send GIRIS.
        MainCamera.OpenGameDate = firstScene ? (DateTime?)null : DateTime.Now;
        Application.RequestedLevel = null;
        Application.QuitCalled = false;
        Time.deltaTime = 0.01f;

        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        Camera = camera.AddComponent<MainCamera>();
        Camera.Level = level;
        Buttons = level == 0 ? new LPButton[0] : Enumerable.Range(1, 21).Select(i =>
        {
            var button = new GameObject("Button" + i);
            button.AddComponent<SpriteRenderer>();
            var script = button.AddComponent<LPButton>();
            script.Level = level;
            script.NoneImg = new Sprite { name = "NoneImg" };
            script.ClickImg = new Sprite { name = "ClickImg" };
            return script;
        }).ToArray();
        if (level > 0)
        {
            Score = TextObject<Score>(o => o.Level = level);
            Combo = TextObject<ComboScore>(o => o.Level = level);
            Remaining = TextObject<RemainingScore>(o => o.Level = level);
            Best = TextObject<BestScore>(o => o.Level = level);
            Success = TextObject<LevelSuccessScript>(o => { });
        }

        // Iterating over a copy keeps the loop valid if a Start handler changes the scene list.
        foreach (var gameObject in GameObject.Scene.ToArray())
            gameObject.SendMessage("Start");
        // GetLevel gives null for level 0, so a menu scene has no Level and FrameAt leaves the
        // clock alone.
        Level = LaunchpadLevel.GetLevel(level);
    }

    static Text TextObject<T>(Action<T> set) where T : Component, new()
    {
        var gameObject = new GameObject(typeof(T).Name);
        var text = gameObject.AddComponent<Text>();
        set(gameObject.AddComponent<T>());
        return text;
    }

    /// <summary>Moves the level's clock to that millisecond and plays one frame.</summary>
    public void FrameAt(long millisecond)
    {
        if (Level != null)
            Level.StartTime = DateTime.Now.AddMilliseconds(-millisecond);
        foreach (var gameObject in GameObject.Scene.ToArray())
            gameObject.SendMessage("Update");
        // A key pressed in one frame is not seen again in the next.
        Input.KeysDown.Clear();
    }

    public LPButton Button(int number)
    {
        // Buttons are numbered from 1, matching their Button1 to Button21 names.
        return Buttons[number - 1];
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}
