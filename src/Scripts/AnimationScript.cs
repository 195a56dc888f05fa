/*
 * Unity scripts for a timed button level. Each LPButton scans the level's items every frame and
 * lights while one of its own items is inside the click window. It turns any item whose window has
 * passed into a hit or a miss and removes that item. The Score, ComboScore, RemainingScore and
 * BestScore texts show values from the object LaunchpadLevel.GetLevel(Level) returns.
 * LevelSuccessScript reads static fields that LPButton sets when the last item is gone. MainCamera
 * letterboxes the view to 16:9, clears the level on start, raises or lowers music volume on hits
 * and misses, and logs session start and exit through WebMA.
 */
using Assets.Models;
using Assets.Models.Objects;
using Assets.Models.Objects.Types._2D;
using Assets.Models.Objects.Types._3D;
using CryptoMA;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RemainingScore : Assets.Models.Objects.ObjectMA
{
    public int Level = 1;
    void Update()
    {
        // Looked up every frame, and unlike the other texts there is no null check.
        var items = Assets.Models.LaunchpadLevel.GetLevel(Level).Items;
        GetComponent<Text>().text = "Remaining : " + items.Count;
    }
}

public class Score : Assets.Models.Objects.ObjectMA
{
    public LaunchpadLevel LevelData;
    public int Level = 1;

    void Start ()
    {
        base.Start();

        LevelData = Assets.Models.LaunchpadLevel.GetLevel(Level);
    }

    void Update()
    {
        if (LevelData == null) return;

        GetComponent<Text>().text = "Score : " + LevelData.ScoreCount;
    }
}

public class ComboScore : Assets.Models.Objects.ObjectMA
{
    public LaunchpadLevel LevelData;
    public int Level = 1;

    void Start()
    {
        base.Start();

        LevelData = Assets.Models.LaunchpadLevel.GetLevel(Level);
    }

    void Update()
    {
        if (LevelData == null) return;

        // The combo is shown only once it reaches ComboMin; below that the text is cleared.
        if (LevelData.Combo >= LaunchpadLevel.ComboMin)
            GetComponent<Text>().text = "Combo : " + LevelData.Combo;
        else
            GetComponent<Text>().text = string.Empty;
    }
}

public class LPButton : Assets.Models.Objects.Types._2D.ObjectButtonAnimationMA
{
    public LaunchpadLevel LevelData;

    public int Level = 1;
    bool levelEnd = false;
    long levelEndMillisecond = 0;
    Text successButtonText;
    ObjectMA successButton;
    public Sprite NoneImg;
    public Sprite ClickImg;

    public void Start()
    {
        base.Start();

        Groups.Add(name);
        // The button starts disabled; Update enables it only while one of its items is clickable.
        Disable = true;

        LevelData = Assets.Models.LaunchpadLevel.GetLevel(Level);


        OnClickEventMA += LPButton_OnClickEventMA;
    }

    long lastClickMS;
    private void LPButton_OnClickEventMA(ObjectMA ma)
    {
        // Elapsed milliseconds since level start, the same scale as item MilliSecond.
        long _diffMs = (long)(DateTime.Now - LevelData.StartTime).TotalMilliseconds;

        // Matches only an unclicked item of this button within TimeClick ms either side of now, so
        // a click marks at most one item.
        var find = LevelData.Items.FirstOrDefault(o => o.Button.Name == name && !o.Click && Math.Abs(o.MilliSecond - _diffMs) <= LaunchpadLevel.TimeClick);
        if (find != null)
        {
            Render.sprite = ClickImg;

            find.Click = true;
            MaxMinRotate += 180.0f;
            // ClickImg stays visible until ClearClick ms after this time, checked in Update.
            lastClickMS = _diffMs;
        }
    }

    public void Update()
    {
        base.Update();

        //hiç data yok ise hata verir, çıkıyoruz...
        if (LevelData == null) return;

        long _diffMs = (long)(DateTime.Now - LevelData.StartTime).TotalMilliseconds;

        //miss var ise bu değer +1 way
        int neg = 0;
        //score artan sayısal adet
        int sc = 0;
        bool lit = false;

        //extra check; 30 in yukarı çıkıyor ise döngüden çık.
        int exc = 0;

        // Walks backwards so that RemoveAt(i) does not shift items not yet visited.
        for (int i = LevelData.Items.Count - 1; i >= 0; i--)
        {
            //bu level da return gerekiyor mu?
            bool ret = true;

            var item = LevelData.Items[i];

            // Only the first matching item lights the button.
            if (!lit && item.Button.Name == name && !item.Click && Math.Abs(item.MilliSecond - _diffMs)<=LaunchpadLevel.TimeClick)
            {
                ret = false;
                lit = true;
            }

            //time exit
            if(item.MilliSecond + LaunchpadLevel.TimeClick < _diffMs)
            {
                // The name is not checked here, so whichever button updates first after expiry
                // scores and removes any button's item.
                ret = false;

                //click
                if (item.Click)
                {
                    MainCamera.VolumeUp();
                    LevelData.Combo++;
                    // Example: with Combo 12 at or above ComboMin the score rises by 12/5 = 2;
                    // below ComboMin each hit adds 1.
                    if(LevelData.Combo >= LaunchpadLevel.ComboMin)
                        sc += LevelData.Combo / 5;
                    else
                        sc ++;
                }
                //miss
                else
                {
                    MainCamera.VolumeDown();
                    neg += 1;
                    LevelData.Combo = 0;
                }

                // Removing the last item ends the level and starts the end animation clock.
                if (LevelData.Items.Count == 1)
                {
                    levelEnd = true;
                    levelEndMillisecond = _diffMs;
                }

                LevelData.Items.RemoveAt(i);
            }

            // Counts items that are neither lit nor expired; after 31 of them the scan stops, so
            // lower indices wait for a later frame.
            if (ret) exc++;

            if (exc > 30) break;
        }

        LevelData.NegCount += neg;
        LevelData.ScoreCount += sc;

        Disable = !lit;
        if (lit)
        {
            MaxMinOpacity = 1.0f;
            MaxMinScale = 1.0f;
            Render.sprite = NoneImg;
        }
        else
        {
            MaxMinOpacity = 0.4f;
            MaxMinScale = 0.4f;
            // With no lit item, the sprite returns to NoneImg only after ClearClick ms since the
            // last hit.
            if (_diffMs - lastClickMS >= LaunchpadLevel.ClearClick) Render.sprite = NoneImg;
        } 

        if (levelEnd)
        {
            LevelSuccessScript.Show = true;

            // Grows linearly from 0 to 179 over EndTime ms; halfway through it is 89.
            LevelSuccessScript.FontSize = (int)(((float)(_diffMs - levelEndMillisecond) / LaunchpadLevel.EndTime) * 179f);
        }
        // After EndTime the result is logged, the best score saved and the menu loaded.
        if (levelEnd && (_diffMs - levelEndMillisecond) > LaunchpadLevel.EndTime)
        {
            WebMA.Run(WebMA.StaticUrl + "Ekle", "mac", SessionId, "turu", "LEVEL_BITTI", "aciklama", "LEVEL_" + Level + "_SCRORE_" + LevelData.ScoreCount);
            LevelData.WriteBestScore(true);
            Application.LoadLevel("Menu");
        }
    }
}

public class LevelSuccessScript : ObjectMA
{
    public static bool Show = false;
    public static int FontSize;

    void Start()
    {
        base.Start();

        // Show is static and survives scene loads, so it is reset to start hidden.
        Show = false;
    }

    void Update()
    {
        var txt = GetComponent<Text>();

        txt.text = Show ? "Level Success" : string.Empty;
        txt.fontSize = FontSize;
    }
}

public class BestScore : Assets.Models.Objects.ObjectMA
{
    public LaunchpadLevel LevelData;
    int? bestScore;
    public int Level = 1;

    void Start()
    {
        base.Start();

        LevelData = Assets.Models.LaunchpadLevel.GetLevel(Level);
        // Read once; Update raises it only when it is not null, and a null value prints nothing
        // after the label.
        bestScore = LevelData.ReadBestScore();
    }

    void Update()
    {
        if (LevelData == null) return;

        if (bestScore != null && LevelData.ScoreCount > bestScore)
            bestScore = LevelData.ScoreCount;

        GetComponent<Text>().text = "Best Score : " + bestScore;
    }
}

public class MainCamera : Assets.Models.Objects.Types.ObjectCameraMA
{
    public static DateTime? OpenGameDate = null;
    public static AudioSource Audio = null;

    public int Level = 1;
    public static List<Touch> TouchesList = new List<Touch>();
    public static void VolumeUp()
    {
        // Audio is set in Start; before that both volume calls do nothing.
        if (Audio == null) return;

        Audio.volume = MaxMinAdd(Audio.volume, 8.0f, 1.0f);
    }
    public static void VolumeDown()
    {
        if (Audio == null) return;

        Audio.volume = MaxMinAdd(Audio.volume, 8.0f, 0);
    }

    public void Start()
    {
        base.Start();

        Audio = GetComponent<AudioSource>();
        
        // Example: a 4:3 screen gives scf 0.75, so the viewport height is 0.75 and y is 0.125;
        // wider screens shrink the width instead and centre it.
        float targetAspect = 16f / 9f;

        float screenAspect = (float)Screen.width / Screen.height;

        float scf = screenAspect / targetAspect;

        var cm = Camera;

        if (scf < 1)
        {
            Rect rct = cm.rect;
            rct.width = 1;
            rct.height = scf;
            rct.x = 0;
            rct.y = (1 - scf) / 2;
            cm.rect = rct;
        }
        else
        {
            float scf2 = 1f / scf;

            Rect rct = cm.rect;
            rct.width = scf2;
            rct.height = 1;
            rct.x = (1 - scf2) / 2;
            rct.y = 0;
            cm.rect = rct;
        }

        Assets.Models.LaunchpadLevel.ClearLevel(Level);

        // OpenGameDate is static, so the entry log and tutorial check happen only on the first
        // camera start in a run.
        if (OpenGameDate == null)
        {
            OpenGameDate = DateTime.Now;
            WebMA.Run(WebMA.StaticUrl + "Ekle", "mac", SessionId, "turu", "GIRIS", "aciklama", "SURE_TARIH_SAAT_" + OpenGameDate.Value.ToString("dd_MM_yyyy__hh_mm_ss_fff"));

            if (!LaunchpadLevel.TutarialControl()) Application.LoadLevel("Tutorial");
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Level == 0)
                Exit();
            else
                Application.LoadLevel("Menu");
        }
    }
    public static void Exit()
    {
        // Needs OpenGameDate, which is set in Start.
        long _diffMs = (long)(DateTime.Now - OpenGameDate.Value).TotalMilliseconds;
        WebMA.Run(WebMA.StaticUrl + "Ekle", "mac", SessionId, "turu", "CIKIS", "aciklama", "SURE_MILLISECOND_" + _diffMs);
        Application.Quit();
    }
}
