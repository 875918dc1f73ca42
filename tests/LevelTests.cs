/*
 * Runs level scenes frame by frame and reads the save back from disk to check what the level logic
 * records: the resume point, one flag per level, and the wipe on R. DenScene assembles the bear,
 * credits, newscast plane, black fade and soundtrack, so one test can follow a level's end from
 * the den through credits music and the newscast into the next scene. Tables then fix the newscast
 * choice and wait, the next-scene load, and the den's entry rule.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests {
    [Fact]
    public void LevelRecordsItsResumePointSavesEachFlagOnceAndRWipes() {
        Build.Fresh();
        polarBear bear = Build.Bear(2);
        PlayerLoop.Step();
        Assert.Equal(2, levelController.thisLevel);
        Assert.Equal(2, Build.OnDisk().currentLevel);

        // Eighteen seconds of swimming is enough for level 2 to write swamMuch to disk within one
        // step.
        bear.TimeSpentSwimming = 18;
        PlayerLoop.Step();
        Assert.True(Build.OnDisk().swamMuch);

        // Pressed in a rendered frame in which no fixed step falls.
        Input.Press(KeyCode.R);
        PlayerLoop.Step(false);
        PlayerLoop.Step();
        // After R the disk holds level 1 with swamMuch cleared, not the level 2 resume point.
        GameSave wiped = Build.OnDisk();
        Assert.Equal(1, wiped.currentLevel);
        Assert.False(wiped.swamMuch);
    }

    [Fact]
    public void ResumePointAndFlagsByLevel() {
        // Level 1 clears the flags of a level-1 save and keeps a higher saved level.
        foreach (float saved in new[] { 1f, 3f }) {
            Build.Fresh();
            new GameSave { currentLevel = saved, swamMuch = true }.Save();
            Build.Level(1);
            PlayerLoop.Step();
            Assert.Equal(saved, Build.OnDisk().currentLevel);
            // Traced: saved 1 gives level 1 and swamMuch false; saved 3 keeps level 3 and swamMuch
            // true.
            Assert.Equal(saved > 1, Build.OnDisk().swamMuch);
        }
        // Levels 3, 4 and 5 each set their own flag.
        Build.Fresh();
        polarBear bear = Build.Bear(3);
        PlayerLoop.Step();
        bear.hitBox.GetComponent<hitBoxScript>().damage = 5;
        PlayerLoop.Step();
        Assert.True(Build.OnDisk().diedToWolves);

        Build.Fresh();
        bear = Build.Bear(4);
        PlayerLoop.Step();
        bear.angryParent = true;
        PlayerLoop.Step();
        Assert.True(Build.OnDisk().ateBabies);

        Build.Fresh();
        bear = Build.Bear(5);
        PlayerLoop.Step();
        // Dropping the red channel to 0 marks death by oil within 0.04 s, and only level 5's flag
        // is written, so ateBabies stays false.
        bear.color.r = 0;
        PlayerLoop.Run(0.04f);
        Assert.True(Build.OnDisk().diedToOil);
        Assert.False(Build.OnDisk().ateBabies);
    }

    /// <summary>The den scene of a level: credits, newscast, black fade and soundtrack.</summary>
    static (polarBear bear, newscastPlane news, AudioSource soundtrack, creditsScript credits) DenScene(float level) {
        polarBear bear = Build.Bear(level);
        creditsScript credits = Build.Wired<creditsScript>(Build.Object("Credits"));
        credits.gameObject.AddComponent<SpriteRenderer>();
        credits.bear = bear.gameObject;
        GameObject plane = Build.Object("Newscast Plane");
        newscastPlane news = Build.Wired<newscastPlane>(plane);
        news.rend = plane.AddComponent<Renderer>();
        news.video1 = Build.Object("Video 1");
        news.video2 = Build.Object("Video 2");
        news.video1.SetActive(false);
        news.video2.SetActive(false);
        GameObject fade = Build.Object("Black Fade");
        blackFade black = fade.AddComponent<blackFade>();
        black.thisRectangle = fade.AddComponent<Image>();
        // The fade watches this plane; once its newscastPlane reports levelFadeOut, the fade loads
        // the next level.
        black.newscastPlane = plane;
        LevelSoundtrack soundtrack = Build.Wired<LevelSoundtrack>(Build.Object("Level Soundtrack"));
        return (bear, news, soundtrack.audioSource, credits);
    }

    [Fact]
    public void DenEndsTheLevelThroughCreditsAndNewscastIntoTheNextScene() {
        Build.Fresh();
        new GameSave { currentLevel = 2, swamMuch = true }.Save();
        var (bear, news, soundtrack, credits) = DenScene(2);
        Build.Begin();
        // The den accepts the bear only after about eight seconds in the level, so the run lasts 9
        // s; by then the soundtrack has played at least four clips.
        PlayerLoop.Run(9);
        Assert.True(soundtrack.playedClips.Count >= 4);
        bear.belly = 6;
        Build.Trigger(bear, "OnTriggerEnter2D", Build.Object("Den", "Den"));
        Assert.True(bear.canBlackOut);

        // At 2.1 s after the den, credits music is the only clip on the credits source and the
        // level soundtrack is silenced.
        PlayerLoop.Run(2.1f);
        Assert.Equal(new[] { "creditsMusic" }, Build.Played(credits.audioSource));
        Assert.Equal(0, soundtrack.volume);
        Assert.True(PlayerLoop.RunUntil(() => creditsScript.cueNewscast, 15));
        float cued = Time.time;
        PlayerLoop.Step();
        Assert.True(news.video2.activeSelf);
        Assert.False(news.video1.activeSelf);
        Assert.True(PlayerLoop.RunUntil(() => news.levelFadeOut, 50));
        // The newscast's wait runs from the cue frame until levelFadeOut, about 46 s here.
        Assert.InRange(Time.time - cued, 45.9f, 46.2f);
        Assert.True(PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == "Level3", 4));
    }

    [Fact]
    public void NewscastVideoAndWaitByLevelAndFlag() {
        // Level 1 always shows video 2 for 57 s; levels 2 to 5 show video 2 only with their own
        // flag, e.g. level 4 waits 44 s without ateBabies and 53 s with it, and only level 1 plays
        // news1.
        var cases = new (float level, bool flag, bool second, float wait)[] {
            (1, false, true, 57), (2, false, false, 49), (2, true, true, 48), (3, false, false, 52), (3, true, true, 53),
            (4, false, false, 44), (4, true, true, 53), (5, false, false, 46), (5, true, true, 46) };
        foreach (var c in cases) {
            Build.Fresh();
            new GameSave { swamMuch = c.flag && c.level == 2, diedToWolves = c.flag && c.level == 3, ateBabies = c.flag && c.level == 4, diedToOil = c.flag && c.level == 5 }.Save();
            var (_, news, _, _) = DenScene(c.level);
            PlayerLoop.Step();
            // cueNewscast is static, so setting it directly skips the credits.
            creditsScript.cueNewscast = true;
            PlayerLoop.Step();
            Assert.Equal(c.second, news.video2.activeSelf);
            Assert.Equal(!c.second, news.video1.activeSelf);
            Assert.Equal(c.wait, news.videoWaitTime);
            Assert.Equal(c.level == 1 ? new[] { "news1" } : new string[0], Build.Played(news.audioSource));
        }
    }

    [Fact]
    public void BlackFadeLoadsTheNextLevelButNotAfterLevel6() {
        for (int level = 1; level <= 6; level++) {
            Build.Fresh();
            levelController.thisLevel = level;
            GameObject plane = Build.Object("Newscast Plane");
            newscastPlane news = plane.AddComponent<newscastPlane>();
            // The newscast is disabled and levelFadeOut is set by hand, so only the fade's
            // reaction is tested.
            news.enabled = false;
            news.levelFadeOut = true;
            blackFade black = Build.Add<blackFade>("Black Fade");
            black.thisRectangle = black.gameObject.AddComponent<Image>();
            black.newscastPlane = plane;
            PlayerLoop.Run(0.1f);
            // Levels 1 to 5 load Level n+1; after level 6 the active scene name is expected to be
            // null.
            Assert.Equal(level < 6 ? "Level" + (level + 1) : null, SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void DenNeedsSixBellyOrOneOnLevel5AndEightSeconds() {
        // Level 1 fails with belly 5 or at 7 s and passes with belly 6 at 9 s; level 5 passes with
        // belly 1 and fails with 0.
        var cases = new (float level, float belly, float wait, bool ends)[] {
            (1, 5, 9, false), (1, 6, 7, false), (1, 6, 9, true), (5, 0, 9, false), (5, 1, 9, true) };
        foreach (var c in cases) {
            Build.Fresh();
            polarBear bear = Build.Bear(c.level);
            Build.Begin();
            PlayerLoop.Run(c.wait);
            bear.belly = c.belly;
            Build.Trigger(bear, "OnTriggerEnter2D", Build.Object("Den", "Den"));
            Assert.Equal(c.ends, bear.canBlackOut);
            Assert.Equal(c.ends, bear.atDen);
        }
    }
}
