/*
 * Drives LevelScene scenes to chosen moments on the level clock and checks the screen, saved data
 * and stats requests: the 16:9 viewport fit, the GIRIS, LEVEL_BITTI and CIKIS requests, the
 * one-time tutorial, note lighting and judging, score texts, the level's end, Escape and an
 * animated button's easing.
 */
using System.Linq;
using Assets.Models;
using Assets.Models.Objects;
using Assets.Models.Objects.Types._2D;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void GameStartLetterboxesSendsGirisAndAsksForTheTutorialOnce()
    {
        // A 16:9 picture 1080 high is 1920 wide, and 1920/2560 = 0.75, so bars of 0.125 sit on
        // each side.
        Screen.width = 2560;
        Screen.height = 1080;
        using (var scene = new LevelScene(1, firstScene: true))
        {
            var rect = scene.Camera.Camera.rect;
            Assert.Equal((0.125f, 0f, 0.75f, 1f), (rect.x, rect.y, rect.width, rect.height));
            // firstScene leaves OpenGameDate null, which marks a game start and sends GIRIS; the
            // fresh data folder has no tutorial record yet, so the tutorial is requested.
            Assert.StartsWith("/Ekle?mac=" + ObjectMA.SessionId + "&turu=GIRIS&aciklama=SURE_TARIH_SAAT_", Assert.Single(scene.Server.Requests));
            Assert.Equal("Tutorial", Application.RequestedLevel);
        }

        // 1440 wide gives a 16:9 height of 810, and 810/1080 = 0.75, with bands of 0.125 above and
        // below.
        Screen.width = 1440;
        // Keeping the first scene's folder, whose tutorial record now exists, stops a second
        // tutorial request.
        using (var scene = new LevelScene(1, firstScene: true, newData: false))
        {
            var rect = scene.Camera.Camera.rect;
            Assert.Equal((0f, 0.125f, 1f, 0.75f), (rect.x, rect.y, rect.width, rect.height));
            Assert.Contains("turu=GIRIS", Assert.Single(scene.Server.Requests));
            Assert.Null(Application.RequestedLevel);
        }

        Screen.width = 1920;
        using (var scene = new LevelScene(1))
        {
            Assert.Empty(scene.Server.Requests);
            Assert.Null(Application.RequestedLevel);
        }
    }

    [Fact]
    public void ButtonsLightInTimeAndPassedNotesAreHitsOrMisses()
    {
        using var scene = new LevelScene(1);
        var level = scene.Level;
        var count = level.Items.Count;
        MainCamera.Audio.volume = 0.5f;

        // Level 1's earliest note is Button1 at 800 ms, so only Button1 is lit in full; Button2
        // waits dimmed and disabled.
        scene.FrameAt(800);
        Assert.False(scene.Button(1).Disable);
        Assert.Equal((1f, 1f), (scene.Button(1).MaxMinOpacity, scene.Button(1).MaxMinScale));
        Assert.True(scene.Button(2).Disable);
        Assert.Equal((0.4f, 0.4f), (scene.Button(2).MaxMinOpacity, scene.Button(2).MaxMinScale));

        // The disabled Button2 ignores its click; only the Button1 note is marked clicked.
        scene.Button(2).gameObject.SendMessage("OnMouseDown");
        scene.Button(1).gameObject.SendMessage("OnMouseDown");
        Assert.Equal(new[] { "Button1" }, level.Items.Where(o => o.Click).Select(o => o.Button.Name));
        Assert.Equal("ClickImg", scene.Button(1).Render.sprite.name);
        Assert.Equal(180f, scene.Button(1).MaxMinRotate);
        Assert.Equal("NoneImg", scene.Button(2).Render.sprite.name);

        // Combo 9 plus this hit makes 10, and the volume rises from 0.5 to 0.58.
        level.Combo = 9;
        scene.FrameAt(1150);
        Assert.Equal((10, 2, 0), (level.Combo, level.ScoreCount, level.NegCount));
        Assert.Equal(count - 1, level.Items.Count);
        Assert.Equal(0.58f, MainCamera.Audio.volume, 4);
        Assert.False(scene.Button(2).Disable);

        // The next note passes unclicked: combo resets, NegCount counts it and the volume falls
        // back to 0.5.
        scene.FrameAt(1650);
        Assert.Equal((0, 2, 1), (level.Combo, level.ScoreCount, level.NegCount));
        Assert.Equal(count - 2, level.Items.Count);
        Assert.Equal(0.5f, MainCamera.Audio.volume, 4);

        scene.FrameAt(1700);
        // Last() is the earliest remaining note, because the list runs latest first.
        level.Items.Last().Click = true;
        scene.FrameAt(2200);
        Assert.Equal((1, 3), (level.Combo, level.ScoreCount));
    }

    [Fact]
    public void LevelTextsShowScoreComboRemainingAndTheBestScoreRaisedLive()
    {
        // A best score of 7 is saved first, and newData false keeps it for the scene.
        LevelScene.NewDataPath();
        var saved = new Assets.Scenes.Panel.Scripts.LaunchpadLevel5 { ScoreCount = 7 };
        saved.WriteBestScore(false);
        using var scene = new LevelScene(5, newData: false);

        scene.FrameAt(0);
        Assert.Equal("Score : 0", scene.Score.text);
        Assert.Equal(string.Empty, scene.Combo.text);
        Assert.Equal("Remaining : " + scene.Level.Items.Count, scene.Remaining.text);
        Assert.Equal("Best Score : 7", scene.Best.text);
        Assert.Equal(string.Empty, scene.Success.text);

        scene.Level.ScoreCount = 9;
        // The combo text stays empty below ComboMin, here 5, and appears once combo reaches it.
        scene.Level.Combo = LaunchpadLevel.ComboMin;
        scene.FrameAt(0);
        Assert.Equal("Score : 9", scene.Score.text);
        Assert.Equal("Combo : 5", scene.Combo.text);
        Assert.Equal("Best Score : 9", scene.Best.text);
        // Best Score follows a score that passes the record live, but does not drop back with it.
        scene.Level.ScoreCount = 8;
        scene.FrameAt(0);
        Assert.Equal("Best Score : 9", scene.Best.text);
    }

    [Fact]
    public void AfterTheLastNoteLevelSuccessGrowsThenLevelBittiTheBestScoreAndTheMenu()
    {
        using var scene = new LevelScene(1);
        var level = scene.Level;
        // Only the earliest note is left and it is already clicked, so it is hit and the list is
        // empty by 1200 ms.
        level.Items.RemoveRange(0, level.Items.Count - 1);
        level.Items[0].Click = true;

        scene.FrameAt(1200);
        Assert.Empty(level.Items);
        Assert.Equal("Level Success", scene.Success.text);
        // The success text starts tiny and has grown by 2700 ms, still before any request or scene
        // change.
        Assert.InRange(scene.Success.fontSize, 0, 5);

        scene.FrameAt(2700);
        Assert.InRange(scene.Success.fontSize, 80, 120);
        Assert.Empty(scene.Server.Requests);
        Assert.Null(Application.RequestedLevel);

        // By 4300 ms the level reports LEVEL_BITTI with its score, saves 1 as the best score and
        // returns to the menu.
        scene.FrameAt(4300);
        Assert.Equal("/Ekle?mac=" + ObjectMA.SessionId + "&turu=LEVEL_BITTI&aciklama=LEVEL_1_SCRORE_1", Assert.Single(scene.Server.Requests));
        Assert.Equal(1, new Assets.Scenes.Panel.Scripts.LaunchpadLevel1().ReadBestScore());
        Assert.Equal("Menu", Application.RequestedLevel);
    }

    [Fact]
    public void EscapeOpensTheMenuInALevelAndLeavesTheGameFromTheMenu()
    {
        using (var scene = new LevelScene(2))
        {
            // In a level, Escape only goes back to the menu.
            Input.KeysDown.Add(KeyCode.Escape);
            scene.FrameAt(0);
            Assert.Equal("Menu", Application.RequestedLevel);
            Assert.False(Application.QuitCalled);
            Assert.Empty(scene.Server.Requests);
        }

        using (var menu = new LevelScene(0))
        {
            // An open date 2 s back makes CIKIS report at least 2000 ms; in the menu Escape also
            // quits.
            MainCamera.OpenGameDate = System.DateTime.Now.AddSeconds(-2);
            Input.KeysDown.Add(KeyCode.Escape);
            menu.FrameAt(0);
            var request = Assert.Single(menu.Server.Requests);
            Assert.StartsWith("/Ekle?mac=" + ObjectMA.SessionId + "&turu=CIKIS&aciklama=SURE_MILLISECOND_", request);
            Assert.InRange(long.Parse(request.Split('_').Last()), 2000, 5000);
            Assert.True(Application.QuitCalled);
        }
    }

    [Fact]
    public void AnimatedButtonEasesToItsTargetsAndRaisesClicksUnlessDisabled()
    {
        var gameObject = new GameObject("Animated");
        gameObject.transform.localScale = new Vector3(2, 2, 1);
        var renderer = gameObject.AddComponent<SpriteRenderer>();
        var button = gameObject.AddComponent<ObjectButtonAnimationMA>();
        gameObject.SendMessage("Start");
        ObjectMA clicked = null;
        button.OnClickEventMA += ma => clicked = ma;
        // From opacity 1, scale 2 and angle 0, the button moves toward opacity 0.4, scale 1 (0.5
        // of its starting 2) and 180 degrees.
        button.MaxMinOpacity = 0.4f;
        button.MaxMinScale = 0.5f;
        button.MaxMinRotate = 180;

        // One 0.1 s frame covers part of each way, 0.3 of opacity, 0.6 of scale and 72 degrees; a
        // 1 s frame lands exactly on all targets.
        Time.deltaTime = 0.1f;
        gameObject.SendMessage("Update");
        Assert.Equal(0.7f, renderer.color.a, 4);
        Assert.Equal(1.4f, gameObject.transform.localScale.x, 4);
        Assert.Equal(72f, gameObject.transform.eulerAngles.z, 4);
        Time.deltaTime = 1f;
        gameObject.SendMessage("Update");
        Assert.Equal((0.4f, 1f, 1f, 180f), (renderer.color.a, gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.eulerAngles.z));

        // Disable blocks OnClickEventMA; once enabled, the button passes itself as the clicked
        // object.
        button.Disable = true;
        gameObject.SendMessage("OnMouseDown");
        Assert.Null(clicked);
        button.Disable = false;
        gameObject.SendMessage("OnMouseDown");
        Assert.Same(button, clicked);
    }
}
