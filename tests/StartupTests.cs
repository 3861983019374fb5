/*
 * Covers the start of the game from the company logo scene. StartGame loads that scene and runs
 * one frame, after which tests read the PlayerPrefs it wrote. Cases cover first-run defaults, the
 * Update2.0 rewrite of stored level states, the logo's timed and tapped exits to the title, and
 * background music that stays across the scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartupTests : GameTest {

    static void StartGame () {
        Load ("UI01 Company");
        // One frame lets the loaded scene's start-up code run before the asserts.
        Engine.Frame ();
    }

    [Fact]
    public void LogoForcesSoundAndLoadsTheTitleAfterOneSecondOfRealTime () {
        AudioListener.pause = true;
        Load ("UI01 Company");
        // The time scale is set to 0 after the load, so the switch between 0.9 s and 1.1 s shows
        // that the logo counts real time.
        Time.timeScale = 0f;
        Engine.Run (0.9f);
        Assert.Equal ("UI01 Company", Scene);
        // Sound is forced to 1 and the listener is unpaused, even though the pause was set before
        // the load.
        Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
        Assert.False (AudioListener.pause);
        Engine.Run (0.2f);
        Assert.Equal ("UI02 Game Title", Scene);
    }

    [Fact]
    public void TapOnTheLogoLoadsTheTitleAtOnce () {
        StartGame ();
        Find<Company> ("Company").OnClicked (Find<Image> ("Company"));
        Engine.Frame ();
        Assert.Equal ("UI02 Game Title", Scene);
    }

    [Fact]
    public void FirstRunSavesTheDefaultsAndOpensLevelOne () {
        // A leftover CurrentLevel of 7 is reset to 1 on first run.
        PlayerPrefs.SetInt ("CurrentLevel", 7);
        StartGame ();
        foreach (string key in new[] { "effects", "music", "firstRunComplete", "LevelScreen", "Update1.3", "Update2.0", "CurrentLevel", "1" }) {
            Assert.Equal (1, PlayerPrefs.GetInt (key));
        }
        // TL is set to 129, the number of the last level used by the level tests.
        Assert.Equal (129, PlayerPrefs.GetInt ("TL"));
    }

    [Fact]
    public void Update20MarksOnlyFullySolvedStagesAndOpensTheLastLevel () {
        // firstRunComplete skips the first-run defaults, which is why effects stays 0 below.
        PlayerPrefs.SetInt ("firstRunComplete", 1);
        PlayerPrefs.SetInt ("DontAsk", 1);
        // Solving levels 1 to 20 marks Stage1 only. Solving 128 alone leaves Stage2 unmarked, and
        // level 129 is opened as 1.
        for (int level = 1; level <= 20; level++) {
            PlayerPrefs.SetInt (level.ToString (), 2);
        }
        PlayerPrefs.SetInt ("128", 2);
        StartGame ();
        Assert.Equal (1, PlayerPrefs.GetInt ("Stage1"));
        Assert.Equal (0, PlayerPrefs.GetInt ("Stage2"));
        Assert.Equal (0, PlayerPrefs.GetInt ("DontAsk"));
        Assert.Equal (1, PlayerPrefs.GetInt ("129"));
        Assert.Equal (1, PlayerPrefs.GetInt ("Update2.0"));
        Assert.Equal (0, PlayerPrefs.GetInt ("effects"));
    }

    [Fact]
    public void Update20WithEverythingUnlockedOpensGreyAndLockedLevels () {
        PlayerPrefs.SetInt ("firstRunComplete", 1);
        PlayerPrefs.SetInt ("GU", 1);
        PlayerPrefs.SetInt ("2", 2);
        // With GU 1 a solved level keeps 2, while a level stored as 9 and the unset level 4 both
        // become 1.
        PlayerPrefs.SetInt ("3", 9);
        StartGame ();
        Assert.Equal (2, PlayerPrefs.GetInt ("2"));
        Assert.Equal (1, PlayerPrefs.GetInt ("3"));
        Assert.Equal (1, PlayerPrefs.GetInt ("4"));
        Assert.Equal (1, PlayerPrefs.GetInt ("Update2.0"));
    }

    [Theory]
    [InlineData (1, "play: BackgroundMusic")]
    [InlineData (0, "pause: BackgroundMusic")]
    public void MusicFollowsItsSettingAndOutlivesTheSceneLoad (int music, string heard) {
        PlayerPrefs.SetInt ("firstRunComplete", 1);
        PlayerPrefs.SetInt ("music", music);
        StartGame ();
        Assert.Contains (heard, Printed);
        Engine.Run (1.1f);
        Assert.Equal ("UI02 Game Title", Scene);
        // The music object outlives the move to the title scene, but GameManager does not.
        Assert.NotNull (GameObject.Find ("BackgroundMusic"));
        Assert.Null (GameObject.Find ("GameManager"));
    }
}
