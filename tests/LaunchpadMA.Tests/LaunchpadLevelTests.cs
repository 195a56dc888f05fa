/*
 * Checks the LaunchpadLevel catalogue and its saved data: each of levels 1 to 11 exists with a
 * name and its notes sorted latest first, ClearRepeat thins same-button notes, ClearLevel restores
 * a level in place, best scores are stored encrypted for each level, and the tutorial check gives
 * false only on the first call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Models;
using Assets.Scenes.Panel.Scripts;
using Xunit;

public class LaunchpadLevelTests
{
    /// <summary>
    /// Reaches ClearRepeat from inside a LaunchpadLevel subclass.
    /// </summary>
    class RepeatLevel : LaunchpadLevel
    {
        public static List<LaunchpadLevelItem> Clear(List<LaunchpadLevelItem> items)
        {
            return ClearRepeat(items);
        }
    }

    [Fact]
    public void EveryLevelHasItsNameAndNotesLatestFirstWithTheLeadIn()
    {
        for (int n = 1; n <= 11; n++)
        {
            LaunchpadLevel.ClearLevel(n);
            var level = LaunchpadLevel.GetLevel(n);

            Assert.Equal("LaunchpadLevel" + n, level.GetType().Name);
            Assert.False(string.IsNullOrEmpty(level.LevelName));
            Assert.True(level.Items.Count > 100);
            // Latest first means the next note to play is always the list's last item.
            Assert.Equal(level.Items.OrderByDescending(o => o.MilliSecond).Select(o => o.MilliSecond), level.Items.Select(o => o.MilliSecond));
        }

        var first = LaunchpadLevel.GetLevel(1);
        Assert.Equal("DEAF KEV - Invincible [NCS Release]", first.LevelName);
        Assert.Equal(("Button1", 800), (first.Items.Last().Button.Name, first.Items.Last().MilliSecond));
        Assert.Equal(("Button12", 260997), (first.Items[0].Button.Name, first.Items[0].MilliSecond));
        // Numbers outside 1 to 11 give no level.
        Assert.Null(LaunchpadLevel.GetLevel(0));
        Assert.Null(LaunchpadLevel.GetLevel(12));
    }

    [Fact]
    public void ClearRepeatDropsASameButtonNoteWithinTimeClick()
    {
        // The note at 1300 is 300 ms after the kept 1000 and is dropped, 1301 is 301 ms after it
        // and kept, and 1500 is measured from the kept 1301 and dropped; Button2 is judged on its
        // own, and the input order is kept.
        var items = new List<LaunchpadLevelItem>
        {
            new LaunchpadLevelItem(LaunchpadLevelButton.Button1, 1000),
            new LaunchpadLevelItem(LaunchpadLevelButton.Button1, 1300),
            new LaunchpadLevelItem(LaunchpadLevelButton.Button2, 1100),
            new LaunchpadLevelItem(LaunchpadLevelButton.Button1, 1301),
            new LaunchpadLevelItem(LaunchpadLevelButton.Button1, 1500)
        };

        var kept = RepeatLevel.Clear(items);

        Assert.Equal(new[] { ("Button1", 1000), ("Button2", 1100), ("Button1", 1301) }, kept.Select(o => (o.Button.Name, o.MilliSecond)));
    }

    [Fact]
    public void ClearLevelPutsTheSameInstanceBackToItsStart()
    {
        LaunchpadLevel.ClearLevel(3);
        var level = LaunchpadLevel.GetLevel(3);
        var count = level.Items.Count;
        level.Items.Last().Click = true;
        level.Items.RemoveAt(level.Items.Count - 1);
        level.Items.RemoveAt(level.Items.Count - 1);
        level.ScoreCount = 12;
        level.NegCount = 3;
        level.Combo = 7;
        level.StartTime = DateTime.Now.AddMinutes(-5);

        // Clearing level 0 must neither touch level 3 nor fail.
        LaunchpadLevel.ClearLevel(3);
        LaunchpadLevel.ClearLevel(0);

        // The cached instance is reset rather than replaced, so references already held keep
        // pointing at the live level.
        Assert.Same(level, LaunchpadLevel.GetLevel(3));
        Assert.Equal(count, level.Items.Count);
        Assert.DoesNotContain(level.Items, o => o.Click);
        Assert.Equal(1300, level.Items.Last().MilliSecond);
        Assert.Equal((0, 0, 0), (level.ScoreCount, level.NegCount, level.Combo));
        Assert.True(DateTime.Now - level.StartTime < TimeSpan.FromSeconds(5));
    }

    [Fact]
    public void BestScoreIsSavedEncryptedKeptWhenBeatenAndReadBackByANewInstance()
    {
        var path = LevelScene.NewDataPath();
        var level = new LaunchpadLevel2();
        Assert.Equal(0, level.ReadBestScore());

        level.ScoreCount = 123456;
        // WriteBestScore(true) stores only a higher score, so 100 does not replace 123456; false,
        // further down, overwrites.
        level.WriteBestScore(true);
        level.ScoreCount = 100;
        level.WriteBestScore(true);
        Assert.Equal(123456, new LaunchpadLevel2().ReadBestScore());
        Assert.Equal(0, new LaunchpadLevel4().ReadBestScore());

        // Only one file is written, and the plain four bytes of 123456 appear nowhere in it.
        var file = Assert.Single(Directory.GetFiles(path));
        var bytes = File.ReadAllBytes(file);
        var plain = BitConverter.GetBytes(123456);
        Assert.False(Enumerable.Range(0, bytes.Length - 3).Any(i => bytes.Skip(i).Take(4).SequenceEqual(plain)));

        level.WriteBestScore(false);
        Assert.Equal(100, new LaunchpadLevel2().ReadBestScore());
    }

    [Fact]
    public void TutorialControlIsFalseOnceThenTrue()
    {
        LevelScene.NewDataPath();

        // The first call records the tutorial as seen, so later calls with the same folder return
        // true.
        Assert.False(LaunchpadLevel.TutarialControl());
        Assert.True(LaunchpadLevel.TutarialControl());
        Assert.True(LaunchpadLevel.TutarialControl());
    }
}
